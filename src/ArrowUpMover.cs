/*
 * Moves its object along y at Yspeed units per second, subtracting from y so a positive value
 * moves it downward. The private speed stays zero until startWait seconds have passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowUpMover : MonoBehaviour {

	public float Yspeed;
	public float startWait;

	private float YspeedPrivate;

	// Use this for initialization
	void Start () {
		StartCoroutine(SpeedInc());
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(transform.position.x, transform.position.y - Time.deltaTime * YspeedPrivate, transform.position.z);
	}

	IEnumerator SpeedInc()
    {
		yield return new WaitForSeconds(startWait);
		YspeedPrivate = Yspeed;
	}

}
