/*
 * Each frame slides every mount, flare and glow layer's X back toward 0, keeping Y and Z, so
 * layers offset by parallax drift back to centre. Expects at least four mounts and two flares.
 */
using UnityEngine;

public class ParallaxReturner : MonoBehaviour {
	/// <summary>
	/// Units per second; step turns it into this frame's distance.
	/// </summary>
	public float speed; // speed of return
	public GameObject[] Mounts; // mounts
	public GameObject[] Flares; // lights
	public GameObject Glows;// glows
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// counting
		var step = speed * Time.deltaTime;

		// return movement
		Mounts[0].gameObject.transform.position = Vector3.MoveTowards(Mounts[0].gameObject.transform.position, new Vector3(0, Mounts[0].gameObject.transform.position.y, Mounts[0].gameObject.transform.position.z), step);
		// MoveTowards never overshoots: a layer at x = 0.3 with a step of 0.5 lands exactly on 0
		// and then stays put.
		Mounts[1].gameObject.transform.position = Vector3.MoveTowards(Mounts[1].gameObject.transform.position, new Vector3(0, Mounts[1].gameObject.transform.position.y, Mounts[1].gameObject.transform.position.z), step);
		Mounts[2].gameObject.transform.position = Vector3.MoveTowards(Mounts[2].gameObject.transform.position, new Vector3(0, Mounts[2].gameObject.transform.position.y, Mounts[2].gameObject.transform.position.z), step);
		Mounts[3].gameObject.transform.position = Vector3.MoveTowards(Mounts[3].gameObject.transform.position, new Vector3(0, Mounts[3].gameObject.transform.position.y, Mounts[3].gameObject.transform.position.z), step);

		Flares[0].gameObject.transform.position = Vector3.MoveTowards(Flares[0].gameObject.transform.position, new Vector3(0, Flares[0].gameObject.transform.position.y, Flares[0].gameObject.transform.position.z), step);
		Flares[1].gameObject.transform.position = Vector3.MoveTowards(Flares[1].gameObject.transform.position, new Vector3(0, Flares[1].gameObject.transform.position.y, Flares[1].gameObject.transform.position.z), step);

		// All layers share one step, so a layer further from 0 takes longer to return.
		Glows.gameObject.transform.position = Vector3.MoveTowards(Glows.gameObject.transform.position, new Vector3(0, Glows.gameObject.transform.position.y, Glows.gameObject.transform.position.z), step);
	}
}
