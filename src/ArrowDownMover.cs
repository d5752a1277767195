/*
 * Moves its object along y at Yspeed units per second, adding to y so a positive value moves it
 * upward. The private speed stays zero until startWait seconds have passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowDownMover : MonoBehaviour {

	public float Yspeed;
	public float startWait;

	private float YspeedPrivate;

	// Use this for initialization
	void Start () {
		StartCoroutine(SpeedInc());
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(transform.position.x, transform.position.y + Time.deltaTime * YspeedPrivate, transform.position.z);
	}

	IEnumerator SpeedInc()
    {
		yield return new WaitForSeconds(startWait);
		YspeedPrivate = Yspeed;
	}

}
