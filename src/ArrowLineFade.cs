/*
 * Fades its white-tinted sprite from transparent up to 0.4 alpha over about 0.4 seconds, then back
 * toward transparent over about 0.6 seconds, in a coroutine started in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowLineFade : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(Fade());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public IEnumerator Fade() {
        // Dividing deltaTime by the duration makes t run from 0 to 1 over that many seconds at any
        // frame rate.
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / 0.4f)
        {
            Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(0.0f, 0.4f, t));
            GetComponent<SpriteRenderer>().color = newColor;
            yield return null;
        }

        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / 0.6f)
        {
            Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(0.4f, 0.0f, t));
            GetComponent<SpriteRenderer>().color = newColor;
            yield return null;
        }
    }

}
