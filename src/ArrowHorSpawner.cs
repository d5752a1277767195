/*
 * Runs timed waves of arrow sprites that enter from the four sides of the main camera view, each
 * paired with an ArrowLine sprite through its row or column. The coroutine started in Start does
 * all the work. Each wave places a column of horizontal arrows, a row of vertical arrows, another
 * column and another row, going round the screen, and pauses StartWait/1.8 seconds after each
 * group. LeftOrRight is chosen once and fixes the starting corner for every wave, and the spawner
 * destroys its own object after the last wave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowHorSpawner : MonoBehaviour {

	public GameObject[] ArrowsHor;
	public GameObject[] ArrowsVert;
	public GameObject ArrowLine;
	public int ArrowCount;
	public float StartWait;
	private int LeftOrRight;

	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the upper bound, so this is 0 or 1 with equal chance.
		LeftOrRight = Random.Range(0,2);	
		StartCoroutine(Spawn());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator Spawn()
	{
		// j starts at 2, so an ArrowCount of 2 or less gives no waves, and ArrowCount 5 gives
		// waves j = 2, 3, 4. Each wave puts j+1 arrows in a column and j+3 in a row, for example 3
		// and 5 when j is 2.
		for (int j = 2; j < ArrowCount; j++)
        {
			if (LeftOrRight == 0) {

				for (int i = 0; i < j + 1; i++) {
					Vector3 mPos = Camera.main.ViewportToWorldPoint (new Vector3 (0, 1, 1));
					mPos.z = 2.5f;
					// Stepping by (2i+1) half-heights stacks the arrows edge to edge down from the
					// top-left corner. The x shift puts them just outside the left edge.
					mPos.y -= ArrowsHor [0].gameObject.GetComponent<SpriteRenderer> ().bounds.size.y / 2 * (i * 2 + 1);
					mPos.x -= ArrowsHor [0].gameObject.GetComponent<SpriteRenderer> ().bounds.size.x / 2;
					Instantiate (ArrowsHor [0], mPos, Quaternion.identity);
					// The line takes only the arrow's y; its x and z are 0, so it is centred on
					// world x = 0.
					Instantiate (ArrowLine, new Vector3 (0, mPos.y, 0), Quaternion.identity);
				}

				yield return new WaitForSeconds(StartWait/1.8f);
				for (int i = 0; i < j + 3; i++) {
					Vector3 mPos = Camera.main.ViewportToWorldPoint (new Vector3 (1, 1, 1));
					mPos.z = 2.5f;
					mPos.x -= ArrowsVert [0].gameObject.GetComponent<SpriteRenderer> ().bounds.size.x / 2 * (i * 2 + 1);
					// Raising by half a height puts this row just above the top edge, stepping
					// leftward from the top-right corner.
					mPos.y += ArrowsVert [0].gameObject.GetComponent<SpriteRenderer> ().bounds.size.y / 2;
					// Vertical lines are rotated 90 degrees and centred on world y = 0 at the
					// arrow's x.
					Instantiate (ArrowLine, new Vector3 (mPos.x, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 90)));
					Instantiate (ArrowsVert [0], mPos, Quaternion.Euler (new Vector3 (0, 0, 270)));
				}

				yield return new WaitForSeconds(StartWait/1.8f);
				for (int i = 0; i < j + 1; i++) {
					Vector3 mPos = Camera.main.ViewportToWorldPoint (new Vector3 (1, 0, 1));
					mPos.z = 2.5f;
					mPos.y += ArrowsHor [1].gameObject.GetComponent<SpriteRenderer> ().bounds.size.y / 2 * (i * 2 + 1);
					mPos.x += ArrowsHor [1].gameObject.GetComponent<SpriteRenderer> ().bounds.size.x / 2;
					Instantiate (ArrowsHor [1], mPos, Quaternion.identity);
					Instantiate (ArrowLine, new Vector3 (0, mPos.y, 0), Quaternion.identity);
				}

				yield return new WaitForSeconds(StartWait/1.8f);
				for (int i = 0; i < j + 3; i++) {
					Vector3 mPos = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, 1));
					mPos.z = 2.5f;
					mPos.y -= ArrowsVert [1].gameObject.GetComponent<SpriteRenderer> ().bounds.size.y / 2;
					mPos.x += ArrowsVert [1].gameObject.GetComponent<SpriteRenderer> ().bounds.size.x / 2 * (i * 2 + 1);
					Instantiate (ArrowLine, new Vector3 (mPos.x, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 90)));
					Instantiate (ArrowsVert [1], mPos, Quaternion.Euler (new Vector3 (0, 0, 90)));
				}

			} else {

				// Mirrors the other branch, going round from the top-right corner: right column,
				// top row, left column, bottom row.
				for (int i = 0; i < j + 1; i++) {
					Vector3 mPos = Camera.main.ViewportToWorldPoint (new Vector3 (1, 1, 1));
					mPos.z = 2.5f;
					mPos.y -= ArrowsHor [1].gameObject.GetComponent<SpriteRenderer> ().bounds.size.y / 2 * (i * 2 + 1);
					mPos.x += ArrowsHor [1].gameObject.GetComponent<SpriteRenderer> ().bounds.size.x / 2;
					Instantiate (ArrowsHor [1], mPos, Quaternion.identity);
					Instantiate (ArrowLine, new Vector3 (0, mPos.y, 0), Quaternion.identity);
				}

				yield return new WaitForSeconds(StartWait/1.8f);
				for (int i = 0; i < j + 3; i++) {
					Vector3 mPos = Camera.main.ViewportToWorldPoint (new Vector3 (0, 1, 1));
					mPos.z = 2.5f;
					mPos.y += ArrowsVert [0].gameObject.GetComponent<SpriteRenderer> ().bounds.size.y / 2;
					mPos.x += ArrowsVert [0].gameObject.GetComponent<SpriteRenderer> ().bounds.size.x / 2 * (i * 2 + 1);
					Instantiate (ArrowLine, new Vector3 (mPos.x, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 90)));
					Instantiate (ArrowsVert [0], mPos, Quaternion.Euler (new Vector3 (0, 0, 270)));
				}

				yield return new WaitForSeconds(StartWait/1.8f);
				for (int i = 0; i < j + 1; i++) {
					Vector3 mPos = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, 1));
					mPos.z = 2.5f;
					mPos.y += ArrowsHor [0].gameObject.GetComponent<SpriteRenderer> ().bounds.size.y / 2 * (i * 2 + 1);
					mPos.x -= ArrowsHor [0].gameObject.GetComponent<SpriteRenderer> ().bounds.size.x / 2;
					Instantiate (ArrowsHor [0], mPos, Quaternion.identity);
					Instantiate (ArrowLine, new Vector3 (0, mPos.y, 0), Quaternion.identity);
				}

				yield return new WaitForSeconds(StartWait/1.8f);
				for (int i = 0; i < j + 3; i++) {
					Vector3 mPos = Camera.main.ViewportToWorldPoint (new Vector3 (1, 0, 1));
					mPos.z = 2.5f;
					mPos.y -= ArrowsVert [1].gameObject.GetComponent<SpriteRenderer> ().bounds.size.y / 2;
					mPos.x -= ArrowsVert [1].gameObject.GetComponent<SpriteRenderer> ().bounds.size.x / 2 * (i * 2 + 1);
					Instantiate (ArrowLine, new Vector3 (mPos.x, 0, 0), Quaternion.Euler (new Vector3 (0, 0, 90)));
					Instantiate (ArrowsVert [1], mPos, Quaternion.Euler (new Vector3 (0, 0, 90)));
				}

			}

			// This extra pause after the fourth group makes each wave last four StartWait/1.8
			// intervals.
			yield return new WaitForSeconds(StartWait/1.8f);
		}
		Destroy (this.gameObject);
	}

}
