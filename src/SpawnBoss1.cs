/*
 * Spawns every part in Boss1parts and stores the chosen boss number in PlayerPrefs, so that
 * RepeatBoss can respawn it later.
 */
using UnityEngine;

public class SpawnBoss1 : MonoBehaviour {

	public GameObject[] Boss1parts;

	void Start () {

	}

	void Update() {



	}

	public void RepeatBoss (){

		// GetInt returns 0 when the key is unset, so boss 0 is repeated by default.
		SpawnBossParts (PlayerPrefs.GetInt ("CurrentBoss"));

	}


	public void SpawnBossParts (int boss_int){

		// Numbers other than 0, 1 or 2 spawn nothing and leave the stored value as it was.
		if (boss_int == 0) {

			PlayerPrefs.SetInt ("CurrentBoss", 0);

			for (int k = 0; k < Boss1parts.Length; k++) {
				Instantiate (Boss1parts [k]);
			}

		}

		else if (boss_int == 1) {

			PlayerPrefs.SetInt ("CurrentBoss", 1);

			for (int k = 0; k < Boss1parts.Length; k++) {
				Instantiate (Boss1parts [k]);
			}

		}


		else if (boss_int == 2) {

			PlayerPrefs.SetInt ("CurrentBoss", 2);

			for (int k = 0; k < Boss1parts.Length; k++) {
				Instantiate (Boss1parts [k]);
			}

		}


	}

}
