/*
 * Spawns a row of Enemy copies one at a time just below the bottom edge of the main camera view.
 * Left picks whether the row starts at the bottom-left or bottom-right corner. It waits
 * BetweenEnemiesTime between spawns and destroys its own object after the last wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AfterLaserEnemySpawner : MonoBehaviour {

	public bool Left;
	public GameObject Enemy;
	public int EnemyCount;
	public float BetweenEnemiesTime;

	// Use this for initialization
	void Start () {
		if (Left) {
			StartCoroutine(EnemySpawnLeft());
		} else {
			StartCoroutine(EnemySpawnRight());
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator EnemySpawnLeft()
    {
        // With EnemyCount at zero or below no enemy spawns and the spawner destroys itself at
        // once.
        for (int j = 0; j < EnemyCount; j++)
        {
			
            Vector3 mPos = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 1));

			mPos.z = 2.5f;
			// Lowering by half the sprite height puts the enemy's top edge on the bottom edge of
			// the view.
			mPos.y -= Enemy.gameObject.GetComponent<SpriteRenderer>().bounds.size.y/2;
			// The factor 4j+1 puts centres two sprite widths apart: j=0 sits half a width in from
			// the corner, j=1 at 2.5 widths, j=2 at 4.5.
			mPos.x += Enemy.gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 * (j*4 + 1);

			Instantiate(Enemy, mPos, Quaternion.identity);
			yield return new WaitForSeconds(BetweenEnemiesTime);
        }
		Destroy (this.gameObject);
	}

	IEnumerator EnemySpawnRight()
    {
        for (int j = 0; j < EnemyCount; j++)
        {
			
            Vector3 mPos = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 1));

			mPos.z = 2.5f;
			mPos.y -= Enemy.gameObject.GetComponent<SpriteRenderer>().bounds.size.y/2;
			// Mirrors the left-hand offset, stepping inward from the bottom-right corner.
			mPos.x -= Enemy.gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2 * (j*4 + 1);

			Instantiate(Enemy, mPos, Quaternion.identity);
			yield return new WaitForSeconds(BetweenEnemiesTime);
        }
		Destroy (this.gameObject);
	}

}
