/*
 * Plays timed obstacle sequences for numbered levels 0 to 20 in one coroutine. The three public
 * methods all start StartSpawnLevel: one with an explicit number, one with the number saved under
 * the PlayerPrefs key "CurrentLevel", and one with that saved number plus one. After waiting
 * startWait, the coroutine takes the branch for the number and saves that number back to
 * "CurrentLevel". It then instantiates the inspector-assigned prefabs in a fixed order, with some
 * random choices, waiting between them for multiples of spawnWait. Each branch ends by
 * instantiating Finish, and a number outside 0 to 20 matches no branch, so nothing is spawned or
 * saved.
 */
using UnityEngine;
using System.Collections;

public class SpawnLevels : MonoBehaviour {

	public GameObject Tri;
	public GameObject Finish;
	/// <summary>
	/// Levels index this array in several ways: fixed 0, Range(1,3), Range(0,3), Range(1,4), from 4
	/// to the end, the first half, or any index. Level 7 needs at least four entries and level 8 at
	/// least five.
	/// </summary>
	public GameObject[] Circles;
	public GameObject MovLine;
	public GameObject[] RotSpikes;
	/// <summary>
	/// Levels 12 and 19 instantiate BlueHoles[k] together with BlueHoleCores[k] at the same k, so
	/// the two arrays are paired by index and each needs at least two entries.
	/// </summary>
	public GameObject[] BlueHoles;
	public GameObject[] BlueHoleCores;
	/// <summary>
	/// Level 9 uses entry 0 and level 10 uses entry 1.
	/// </summary>
	public GameObject[] SquareTrapStatic;
	/// <summary>
	/// Level 5 uses index 1 and level 6 uses index 2, so at least three entries are needed.
	/// </summary>
	public GameObject[] Winds;
	public GameObject SquareTrap;
	public GameObject ArrowSpawner;
	public GameObject SingleArrow;
	public GameObject BinLine;
	public GameObject Square;
	public GameObject RedLineDuo;
	public GameObject Bomb;
	/// <summary>
	/// Waited once at the start of every run, before the level number is saved, so two runs started
	/// within this window both read the same saved level.
	/// </summary>
	public float startWait;
	/// <summary>
	/// Base unit of every delay in the levels. A factor of 0.2 with spawnWait 1 means 0.2 seconds
	/// of scaled game time, because WaitForSeconds follows Time.timeScale.
	/// </summary>
	public float spawnWait;

	private int Count;
	private int TriWaveCount;
	/// <summary>
	/// Holds 0 or 1 from Random.Range(0,2) to choose which entry of a two-prefab pair goes first.
	/// It is a field, so every coroutine running on this component reads and writes the same value.
	/// </summary>
	private int Side;
	private int Pattern;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each call starts a separate coroutine, so calling again before a level finishes runs two
	/// sequences at once.
	/// </summary>
	public void SpawnLevel(int level_int)
	{	
		StartCoroutine (StartSpawnLevel(level_int));
	}

	public void SpawnCurrentLevel()
	{	
		// GetInt returns 0 when the key has never been set, so a fresh install replays level 0.
		StartCoroutine (StartSpawnLevel(PlayerPrefs.GetInt("CurrentLevel")));
	}

	public void SpawnNextLevel()
	{	
		// Each branch saves its own number, so after level n has started this starts n+1. From 20
		// it asks for 21, which matches no branch.
		StartCoroutine (StartSpawnLevel(PlayerPrefs.GetInt("CurrentLevel") + 1));
	}

	private IEnumerator StartSpawnLevel(int level_int_for_rout){


		// Nothing is spawned or saved until this first delay has passed.
		yield return new WaitForSeconds (startWait);

		//LEVEL ------------ 0000 -----------
		if (level_int_for_rout == 0) {			

			// Saving happens inside each branch, so only numbers 0 to 20 are ever written.
			PlayerPrefs.SetInt("CurrentLevel", 0);

			//first tag

			for (int i = 0; i < 6; i++) { 

				// Each pass spawns a Tri and two Circles[0] 0.2 apart and takes 2.2 spawnWait. Six
				// passes plus the final 2 put Finish 15.2 spawnWait after startWait, e.g. 15.2 s
				// with spawnWait 1.
				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);
				Instantiate (Circles [0]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [0]);
				yield return new WaitForSeconds (spawnWait);

			}

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);
		}

		//LEVEL ------------ 0001 -----------
		//first waves
		else if (level_int_for_rout == 1) {				

			PlayerPrefs.SetInt("CurrentLevel", 1);

			for (int i = 0; i < 6; i++) { 

				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);
				Instantiate (Circles [0]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [0]);
				yield return new WaitForSeconds (spawnWait);
				// Range(1,10) returns 1 to 9, so values 4 to 9 add a MovLine in 6 of 9 passes on
				// average. The extra wait comes only with it, so pass length varies.
				if (Random.Range (1, 10) > 3) {
					Instantiate (MovLine);
					yield return new WaitForSeconds (spawnWait);
				}
			}

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0002 -----------
		//Double speed lvl
		else if (level_int_for_rout == 2) {				

			PlayerPrefs.SetInt("CurrentLevel", 2);

			for (int i = 0; i < 6; i++) { 

				Instantiate (Tri); // -- : 0,5 sec
				// Alternating 0.4 and 0.6 factors space the Tris unevenly. Each pass spawns six
				// Tris in 3 spawnWait, so the loop lasts 18 spawnWait.
				yield return new WaitForSeconds (spawnWait*0.4f);
				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait*0.6f);
				Instantiate (Tri);
				yield return new WaitForSeconds (spawnWait*0.4f);
				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait*0.6f);
				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait*0.4f);
				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait*0.6f);
			}


			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0003 -----------
		//Tri and bin lvl
		else if (level_int_for_rout == 3) {				

			PlayerPrefs.SetInt("CurrentLevel", 3);

			for (int i = 0; i < 6; i++) { 

				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);
				Instantiate (Circles [0]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [0]);
				yield return new WaitForSeconds (spawnWait);
			}

			for (int i = 0; i < 6; i++) { 

				// Second phase: a BinLine, then two Tris in the same frame one spawnWait later.
				Instantiate (BinLine); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);
				Instantiate (Tri); // -- : 0,5 sec
				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);

			}

			// Together with the next wait this gives 3 spawnWait before Finish.
			yield return new WaitForSeconds (spawnWait);

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0004 -----------
		//random circles and mov lines
		else if (level_int_for_rout == 4) {				

			PlayerPrefs.SetInt("CurrentLevel", 4);

			for (int i = 0; i < 7; i++) { 

				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);
				// Range(1,3) gives index 1 or 2 only.
				Instantiate (Circles [Random.Range(1,3)]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [Random.Range(1,3)]);
				yield return new WaitForSeconds (spawnWait);
				// Values 6 to 9 pass, so a MovLine appears in 4 of 9 passes on average.
				if (Random.Range (1, 10) > 5) {
					Instantiate (MovLine);
					yield return new WaitForSeconds (spawnWait);
				}
			}

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0005 -----------
		//Wind
		else if (level_int_for_rout == 5) {				

			PlayerPrefs.SetInt("CurrentLevel", 5);

			// The wind is instantiated once, before the first obstacle, rather than in each pass.
			Instantiate (Winds[1]);

			for (int i = 0; i < 8; i++) { 

				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);
				Instantiate (Circles [0]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [0]);
				yield return new WaitForSeconds (spawnWait);
			}

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0006 -----------
		//wind
		else if (level_int_for_rout == 6) {				

			PlayerPrefs.SetInt("CurrentLevel", 6);

			// As in level 5, a single wind is spawned up front, here from index 2.
			Instantiate (Winds[2]);

			for (int i = 0; i < 6; i++) { 

				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);
				Instantiate (Circles [0]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [0]);
				yield return new WaitForSeconds (spawnWait);
				Instantiate (MovLine);
				yield return new WaitForSeconds (spawnWait);
			}

			// Range(0,2) gives 0 or 1, so Side and 1-Side always name the two different spike prefabs,
			// and RotSpikes must hold at least two.
			Side = Random.Range (0, 2);

			// The first pair starts with Side and the second pair starts with the other entry, so
			// each side leads once. The waits of 3 and 1.5 between the pairs add to 4.5 spawnWait.
			yield return new WaitForSeconds (spawnWait * 1.5f);
			Instantiate (RotSpikes [Side]);
			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (RotSpikes [1-Side]);

			yield return new WaitForSeconds (spawnWait * 3);

			yield return new WaitForSeconds (spawnWait * 1.5f);
			Instantiate (RotSpikes [1-Side]);
			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (RotSpikes [Side]);

			yield return new WaitForSeconds (spawnWait * 3);

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0007 -----------
		else if (level_int_for_rout == 7) {				

			PlayerPrefs.SetInt("CurrentLevel", 7);

			for (int i = 0; i < 10; i++) { 

				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);
				// Range(1,4) gives indices 1, 2 or 3.
				Instantiate (Circles [Random.Range(1,4)]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [Random.Range(1,4)]);
				yield return new WaitForSeconds (spawnWait);
				if (Random.Range (1, 10) > 3) {
					Instantiate (MovLine);
					yield return new WaitForSeconds (spawnWait);
				}
			}

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0008 -----------
		//type 2 circles
		else if (level_int_for_rout == 8) {				

			PlayerPrefs.SetInt("CurrentLevel", 8);

			for (int i = 0; i < 10; i++) { 

				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);
				// Range(4, Circles.Length) draws from index 4 to the last. Three circles come per
				// pass, 0.2 spawnWait apart.
				Instantiate (Circles [Random.Range(4,Circles.Length)]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [Random.Range(4,Circles.Length)]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [Random.Range(4,Circles.Length)]);
				yield return new WaitForSeconds (spawnWait);			
			}

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0009 -----------
		else if (level_int_for_rout == 9) {				

			PlayerPrefs.SetInt("CurrentLevel", 9);

			for (int i = 0; i < 12; i++) { 

				// The two waits that follow add to 2 spawnWait between the trap and the circles,
				// and Range(0,3) picks among the first three circles.
				Instantiate (SquareTrapStatic[0]);
				yield return new WaitForSeconds (spawnWait);
				yield return new WaitForSeconds (spawnWait);
				Instantiate (Circles [Random.Range(0,3)]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [Random.Range(0,3)]);
				yield return new WaitForSeconds (spawnWait);
			}

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0010 -----------
		// 0010 - squares run
		else if (level_int_for_rout == 10) {				

			PlayerPrefs.SetInt("CurrentLevel", 10);

			for (int i = 0; i < 10; i++) { 

				// The wait comes first in each pass, so the first trap appears one spawnWait after
				// startWait. Each pass takes 4.2 spawnWait.
				yield return new WaitForSeconds (spawnWait);
				Instantiate (SquareTrapStatic[1]);
				yield return new WaitForSeconds (spawnWait*2);
				Instantiate (Circles [Random.Range(0,3)]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [Random.Range(0,3)]);
				yield return new WaitForSeconds (spawnWait);
			}

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0011 -----------
		//type 3 circles
		else if (level_int_for_rout == 11) {				

			PlayerPrefs.SetInt("CurrentLevel", 11);

			for (int i = 0; i < 10; i++) { 

				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);
				// Range(0, Circles.Length) can pick any entry.
				Instantiate (Circles [Random.Range(0,Circles.Length)]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [Random.Range(0,Circles.Length)]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [Random.Range(0,Circles.Length)]);
				yield return new WaitForSeconds (spawnWait);

			}

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0012 -----------
		else if (level_int_for_rout == 12) {				

			PlayerPrefs.SetInt("CurrentLevel", 12);

			for (int i = 0; i < 6; i++) { 

				// Factors 0.1 and 0.4 put the Tris in tight pairs. Each pass spawns eight Tris in
				// 2 spawnWait, then a SingleArrow in the same frame as the next pass's first Tri.
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.1f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.4f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.1f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.4f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.1f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.4f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.1f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.4f);
				Instantiate (SingleArrow);
			}

			// A fresh draw decides which hole leads this sequence.
			Side = Random.Range (0, 2);

			yield return new WaitForSeconds (spawnWait);
			// Hole and core with the same index spawn in the same frame. With Side 0 the order is
			// 0, 1, 0, 1, 0, 1, each 1.8 spawnWait after the previous, so the six pairs span 9
			// spawnWait.
			Instantiate (BlueHoles[Side]);
			Instantiate (BlueHoleCores[Side]);
			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (BlueHoles[1-Side]);
			Instantiate (BlueHoleCores[1-Side]);

			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (BlueHoles[Side]);
			Instantiate (BlueHoleCores[Side]);
			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (BlueHoles[1 - Side]);
			Instantiate (BlueHoleCores[1 - Side]);

			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (BlueHoles[Side]);
			Instantiate (BlueHoleCores[Side]);
			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (BlueHoles[1 - Side]);
			Instantiate (BlueHoleCores[1 - Side]);

			yield return new WaitForSeconds (spawnWait*2);

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}
		//LEVEL ------------ 0013 -----------
		// bombs and aroows in one line
		else if (level_int_for_rout == 13) {				

			PlayerPrefs.SetInt("CurrentLevel", 13);

			for (int i = 0; i < 12; i++) { 

				// Two bombs 0.25 apart, then two arrows in the same frame. A pass takes 1.25
				// spawnWait, so 12 passes take 15.
				Instantiate (Bomb);
				yield return new WaitForSeconds (spawnWait*0.25f);
				Instantiate (Bomb);
				yield return new WaitForSeconds (spawnWait);
				Instantiate (SingleArrow);
				Instantiate (SingleArrow);
			}

			// Finish follows only one spawnWait after the last arrows, a shorter tail than the 2
			// used in most levels.
			yield return new WaitForSeconds (spawnWait);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0014 -----------
		//arrow spawner
		else if (level_int_for_rout == 14) {				

			PlayerPrefs.SetInt("CurrentLevel", 14);

			// The spawner object produces the arrows itself, and this coroutine only waits a fixed
			// 13 spawnWait before Finish.
			Instantiate (ArrowSpawner);

			yield return new WaitForSeconds (spawnWait*13);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0015 -----------
		else if (level_int_for_rout == 15) {				

			PlayerPrefs.SetInt("CurrentLevel", 15);

			for (int i = 0; i < 7; i++) { 

				yield return new WaitForSeconds (spawnWait*0.4f);
				Instantiate (SquareTrap);
				yield return new WaitForSeconds (spawnWait);
				yield return new WaitForSeconds (spawnWait);
				// Length/2 is integer division: with 7 circles it is 3, so indices 0 to 2 are
				// drawn.
				Instantiate (Circles [Random.Range(0,Circles.Length/2)]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [Random.Range(0,Circles.Length/2)]);
				yield return new WaitForSeconds (spawnWait);
			}

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0016 -----------
		else if (level_int_for_rout == 16) {				

			PlayerPrefs.SetInt("CurrentLevel", 16);

			// A RedLineDuo and a Tri alternate one spawnWait apart, so eight passes take 16
			// spawnWait.
			for (int j = 0; j < 8; j++) { 
				Instantiate (RedLineDuo);
				yield return new WaitForSeconds (spawnWait);
				Instantiate (Tri);
				yield return new WaitForSeconds (spawnWait);
			}

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0017 -----------
		else if (level_int_for_rout == 17) {				

			PlayerPrefs.SetInt("CurrentLevel", 17);

			for (int i = 0; i < 10; i++) { 

				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);
				Instantiate (Circles [Random.Range(0,Circles.Length)]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [Random.Range(0,Circles.Length)]);
				yield return new WaitForSeconds (spawnWait*0.2f);
				Instantiate (Circles [Random.Range(0,Circles.Length)]);
				yield return new WaitForSeconds (spawnWait);
				// No wait follows the arrow, so it appears in the same frame as the next pass's
				// Tri.
				Instantiate (SingleArrow);
			}

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		//LEVEL ------------ 0018 -----------
		//TRIWAVE!!
		else if (level_int_for_rout == 18) {				

			PlayerPrefs.SetInt("CurrentLevel", 18);

			for (int i = 0; i < 6; i++) { 

				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.1f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.4f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.1f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.4f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.1f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.4f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.1f);
				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*0.4f);
				// Two arrows per pass here, in the same frame as the next pass's first Tri.
				Instantiate (SingleArrow);
				Instantiate (SingleArrow);
			}



			yield return new WaitForSeconds (spawnWait*3);

			// Each burst spawns eight SingleArrows and a Tri in one frame, then waits 2 spawnWait.
			// Six bursts take 12 spawnWait, and Finish follows the last wait directly.
			for (int j = 0; j < 6; j++) {

				for (int a = 0; a < 8; a++) { 
				
					Instantiate (SingleArrow);

				}

				Instantiate (Tri); 

				yield return new WaitForSeconds (spawnWait*2);
			}

			Instantiate (Finish);

		}

		//LEVEL ------------ 0019 -----------
		else if (level_int_for_rout == 19) {				

			// Side is drawn here for the spikes and drawn again before the holes, so the two
			// sequences get independent orders.
			Side = Random.Range (0, 2);

			PlayerPrefs.SetInt("CurrentLevel", 19);

			yield return new WaitForSeconds (spawnWait * 1.5f);
			Instantiate (RotSpikes [Side]);
			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (RotSpikes [1-Side]);

			yield return new WaitForSeconds (spawnWait * 3);

			yield return new WaitForSeconds (spawnWait * 1.5f);
			Instantiate (RotSpikes [1-Side]);
			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (RotSpikes [Side]);

			yield return new WaitForSeconds (spawnWait * 4);

			Side = Random.Range (0, 2);

			yield return new WaitForSeconds (spawnWait);
			Instantiate (BlueHoles[Side]);
			Instantiate (BlueHoleCores[Side]);
			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (BlueHoles[1-Side]);
			Instantiate (BlueHoleCores[1-Side]);

			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (BlueHoles[Side]);
			Instantiate (BlueHoleCores[Side]);
			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (BlueHoles[1 - Side]);
			Instantiate (BlueHoleCores[1 - Side]);

			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (BlueHoles[Side]);
			Instantiate (BlueHoleCores[Side]);
			yield return new WaitForSeconds (spawnWait * 1.8f);
			Instantiate (BlueHoles[1 - Side]);
			Instantiate (BlueHoleCores[1 - Side]);

			yield return new WaitForSeconds (spawnWait * 2);

			// Same red-line and Tri alternation as level 16, adding 16 spawnWait before the final
			// wait.
			for (int j = 0; j < 8; j++) { 
				Instantiate (RedLineDuo);
				yield return new WaitForSeconds (spawnWait);
				Instantiate (Tri);
				yield return new WaitForSeconds (spawnWait);
			}

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}
		//LEVEL ------------ 0020 -----------
		//Bin lines + Bombs + Arrows + Arrow spawner
		else if (level_int_for_rout == 20) {				

			PlayerPrefs.SetInt("CurrentLevel", 20);

			// Four phases run back to back: ten bin-line passes, the level 13 bomb pattern, the
			// level 18 arrow bursts, then the arrow spawner.
			for (int i = 0; i < 10; i++) { 

				Instantiate (BinLine); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);
				Instantiate (Tri); // -- : 0,5 sec
				Instantiate (Tri); // -- : 0,5 sec
				yield return new WaitForSeconds (spawnWait);

			}

			yield return new WaitForSeconds (spawnWait*2);

			for (int i = 0; i < 12; i++) { 

				Instantiate (Bomb);
				yield return new WaitForSeconds (spawnWait*0.25f);
				Instantiate (Bomb);
				yield return new WaitForSeconds (spawnWait);
				Instantiate (SingleArrow);
				Instantiate (SingleArrow);
			}

			yield return new WaitForSeconds (spawnWait*2);

			for (int j = 0; j < 6; j++) {

				for (int b = 0; b < 8; b++) { 

					Instantiate (SingleArrow);

				}

				Instantiate (Tri); 
				yield return new WaitForSeconds (spawnWait*2);
			}

			yield return new WaitForSeconds (spawnWait);

			Instantiate (ArrowSpawner);

			// The spawner's 13 spawnWait plus 2 more give 15 spawnWait before Finish.
			yield return new WaitForSeconds (spawnWait*13);

			yield return new WaitForSeconds (spawnWait*2);

			Instantiate (Finish);

		}

		// Every path reaches this line, including numbers with no branch, and waits one frame
		// before the coroutine ends.
		yield return null;
	}

}
