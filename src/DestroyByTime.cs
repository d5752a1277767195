using UnityEngine;

public class DestroyByTime : MonoBehaviour {
	public float lifetime;
	// Use this for initialization
	void Start () {
		// Destroy with a delay schedules removal; a lifetime of 0 removes the object at the end of
		// this frame.
		Destroy(gameObject, lifetime);	// object will destroy itself after some time
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
