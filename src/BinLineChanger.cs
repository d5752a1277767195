/*
 * Switches its object forever between the blue sprite with its 2D collider off and the red sprite
 * with the collider on, each state lasting timeout + rand seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BinLineChanger : MonoBehaviour {
	
	public float timeout;
	public Sprite red;
	public Sprite blue;

	private float rand;

	// Use this for initialization
	void Start () {
		// rand is drawn once per instance from -1 to 1, so copies sharing a timeout switch out of
		// step with one another.
		rand = Random.Range(-1.0f,1.0f);
		StartCoroutine(Change());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator Change()
    {
        while (true)
        {
            yield return new WaitForSeconds(timeout + rand);
            gameObject.GetComponent<SpriteRenderer>().sprite = blue;
			gameObject.GetComponent<Collider2D>().enabled = false;
            yield return new WaitForSeconds(timeout + rand);
			gameObject.GetComponent<SpriteRenderer>().sprite = red;
			gameObject.GetComponent<Collider2D>().enabled = true;
        }
		
	}

}
