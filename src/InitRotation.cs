using UnityEngine;

public class InitRotation : MonoBehaviour {
public float InitRot;	// rotation by start

	// Use this for initialization
	void Start () {
		// InitRot counts quarter turns: 1 gives 90 degrees, 2 gives 180.
		transform.Rotate(0, 0, InitRot * 90f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
