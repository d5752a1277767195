using UnityEngine;

public class Rotator : MonoBehaviour {
	public float speed;
	public float random;
	public bool randDir;
	float dir = 1f;
	// Use this for initialization
	void Start () {
		// Adds a random 0 to random to the speed for each instance.
		speed+=Random.Range(0f, random);
		if (randDir){
			// Float Range 1 to 10 above 5 gives clockwise about 5/9 of the time.
			if(Random.Range(1f, 10f) > 5f){
				dir = 1f;
			}
			else{
				dir = -1f;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is in degrees per second, independent of frame rate.
		transform.Rotate(0, 0, Time.deltaTime * speed * dir);
	}
}
