/*
 * Each time its object is enabled, it moves to a random point 15–85% across and 25–75% up the main
 * camera view. The sprite then fades in over 0.4 seconds and out over 1.6 seconds. Next the
 * collider turns on, a sound plays and BlastEffect spawns at z 0, and the collider turns off 0.5
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BombPlacer : MonoBehaviour {

	public GameObject BlastEffect;
	public AudioClip BlastSound;

	public AudioSource audioI;

	/// <summary>
	/// Because this runs in OnEnable, re-enabling the object repeats the placement and the blast.
	/// </summary>
	void OnEnable()
	{
		Vector3 mPos = Camera.main.ViewportToWorldPoint (new Vector3 (Random.Range(0.15f, 0.85f), Random.Range(0.25f, 0.75f), 1));
		mPos.z = 2.5f;
		transform.position = mPos;
		StartCoroutine(Blast());
	}

	// Update is called once per frame
  	void Update () {
		
    }

	public IEnumerator Blast()
    {
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / 0.4f)
        {
            Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(0.0f, 1f, t));
            GetComponent<SpriteRenderer>().color = newColor;
            yield return null;
        }
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / 1.6f)
        {
            Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(1f, 0.0f, t));
            GetComponent<SpriteRenderer>().color = newColor;
            yield return null;
        }
		gameObject.GetComponent<Collider2D>().enabled = true;
		audioI.PlayOneShot(BlastSound, 0.6f);
        Instantiate(BlastEffect, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity);
		yield return new WaitForSeconds(0.5f);
		gameObject.GetComponent<Collider2D>().enabled = false;
	}	

}
