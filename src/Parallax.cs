/*
 * Each frame sets the X of each mount, flare and glow layer to a fixed fraction of this object's
 * X, leaving Y and Z alone, so layers with smaller fractions appear to move less. The arrays need
 * at least four mounts and two flares.
 */
using UnityEngine;
// class for start scene and "you died" window scene mountains parallax

public class Parallax : MonoBehaviour {
	public GameObject[] Mounts; // mounts
	public GameObject[] Flares; // lights
	public GameObject Glows; // glows

	void Start () {
		
	}
	
	void Update () {
		// changing positions
		Mounts[0].gameObject.transform.position = new Vector3(gameObject.transform.position.x * 0.25f, Mounts[0].gameObject.transform.position.y, Mounts[0].gameObject.transform.position.z);
		// Fractions drop by 0.0625 per mount: with this object at x = 8, the mounts sit at 2, 1.5,
		// 1 and 0.5.
		Mounts[1].gameObject.transform.position = new Vector3(gameObject.transform.position.x * 0.1875f, Mounts[1].gameObject.transform.position.y, Mounts[1].gameObject.transform.position.z);
		Mounts[2].gameObject.transform.position = new Vector3(gameObject.transform.position.x * 0.125f, Mounts[2].gameObject.transform.position.y, Mounts[2].gameObject.transform.position.z);
		Mounts[3].gameObject.transform.position = new Vector3(gameObject.transform.position.x * 0.0625f, Mounts[3].gameObject.transform.position.y, Mounts[3].gameObject.transform.position.z);

		// Flare 0 follows at 0.375, further than any mount.
		Flares[0].gameObject.transform.position = new Vector3(gameObject.transform.position.x * 0.375f, Flares[0].gameObject.transform.position.y, Flares[0].gameObject.transform.position.z);
		Flares[1].gameObject.transform.position = new Vector3(gameObject.transform.position.x * 0.125f, Flares[1].gameObject.transform.position.y, Flares[1].gameObject.transform.position.z);

		Glows.gameObject.transform.position = new Vector3(gameObject.transform.position.x * 0.125f, Glows.gameObject.transform.position.y, Glows.gameObject.transform.position.z);

	}
}
