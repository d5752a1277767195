using UnityEngine;

public class Placer : MonoBehaviour {
public float xPlace; // x pos
public float yPlace; // y pos
public float zPlace; // z pos

	// Use this for initialization
	void OnEnable () {
		// Resets to a fixed position and no rotation each time the object is enabled.
		transform.position = new Vector3(xPlace, yPlace, zPlace); // set positions
		transform.rotation = Quaternion.identity; // set null rotation
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
