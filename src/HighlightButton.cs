/*
 * Pulses the Image's alpha while enabled, keeping its colour white.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HighlightButton : MonoBehaviour {
	Image image;
	public float speed;
	// Use this for initialization
	void OnEnable () {
		image = this.GetComponent<Image>();
		StartCoroutine(Highlight());

	}
	IEnumerator Highlight(){
		while (true){
			// (sin + 1) / 4 spans 0 to 0.5, so alpha spans 0.5 to 1.
			Color newColor = new Color (1f, 1f, 1f, ((Mathf.Sin(Time.time * speed)+1)/4) + 0.5f);
			image.color = newColor;
			yield return null;
		}
	}

}
