/*
 * Turns its object from InitRotation to FinishRotation over 1.4 seconds with sine easing, then
 * destroys it. Meanwhile a coroutine changes the alpha of the Image object's sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss1LaserEffectHandler : MonoBehaviour {
  
  	public GameObject Image;

	private float currentLerpTime;

	public Vector3 InitRotation;
	public Vector3 FinishRotation;
	Vector3 currentAngle;

	private float lerptime = 1.4f;

	// Use this for initialization
	void Start () {
		StartCoroutine(Fade());
	}
	
	// Update is called once per frame
	void Update () {
		
		currentLerpTime += Time.deltaTime;
        if (currentLerpTime >= lerptime)
        {
            currentLerpTime = lerptime;
			Destroy(this.gameObject);
        }

        float perc = currentLerpTime / lerptime;
        perc = Mathf.Sin(perc * Mathf.PI * 0.5f);

		// LerpAngle takes the shorter way round on each axis, so a z turn from 350 to 10 passes
		// through 0 rather than through 180.
		currentAngle = new Vector3(
			Mathf.LerpAngle(InitRotation.x, FinishRotation.x, perc),
			Mathf.LerpAngle(InitRotation.y, FinishRotation.y, perc),
			Mathf.LerpAngle(InitRotation.z, FinishRotation.z, perc)
			);

		transform.eulerAngles = currentAngle;
        
	}

	public IEnumerator Fade() {
		// Here t counts plain seconds up to 0.4, so alpha rises from 0.3 to about 0.58. The next
		// loop then starts at full alpha and eases back to 0.3 over about one second.
		for (float t = 0.0f; t < 0.4f; t += Time.deltaTime)
        {
            Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(0.3f, 1f, t));
            Image.GetComponent<SpriteRenderer>().color = newColor;
            yield return null;
        }

        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime)
        {
            Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(1.0f, 0.3f, t));
            Image.GetComponent<SpriteRenderer>().color = newColor;
            yield return null;
        }
    }

}
