/*
 * Moves its object along x at Xspeed units per second, adding to x so a positive value moves it
 * right. The private speed stays zero until startWait seconds have passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowLeftMover : MonoBehaviour {

	public float Xspeed;
	public float startWait;

	private float XspeedPrivate;

	// Use this for initialization
	void Start () {
		StartCoroutine(SpeedInc());
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(transform.position.x + Time.deltaTime * XspeedPrivate, transform.position.y, transform.position.z);
	}

	IEnumerator SpeedInc()
    {
		yield return new WaitForSeconds(startWait);
		XspeedPrivate = Xspeed;
	}

}
