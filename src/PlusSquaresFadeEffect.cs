/*
 * Drifts the sprite at a constant velocity, with a random extra 0 to 5 on X, then after 0.6 s
 * fades it out and destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlusSquaresFadeEffect : MonoBehaviour {
	public float Xspeed;
	public float Yspeed;

	// Use this for initialization
	void Start () {
		Xspeed+=Random.Range(0f, 5f);
		StartCoroutine(FadeIn());
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3 (transform.position.x + Time.deltaTime*Xspeed, transform.position.y + Time.deltaTime*Yspeed, transform.position.z);
	}
	public IEnumerator FadeIn(){
		yield return new WaitForSeconds(0.6f);
		// t advances by frame time, so the fade lasts about one second.
		for(float t = 0f; t < 1f; t+= Time.deltaTime){
			Color newColor = new Color (1f, 1f, 1f, Mathf.Lerp(1f, 0f, t));
			GetComponent<SpriteRenderer> ().color = newColor;
			yield return null;
		}
		Destroy(gameObject);
	}
}
