/*
 * Spawns obstacle prefabs in timed waves from a coroutine, using the step counter Count to choose
 * which mix of prefabs each loop pass creates. OnEnable zeroes the counters and starts
 * SpawnBeginNew, which waits startWait and then loops forever, creating the fast prefab variants
 * in bands of 18 steps. SpawnBegin follows a longer schedule over the same Count and adds scripted
 * patterns and triangle waves at multiples of 6 and 12. Every delay is a multiple of spawnWait, so
 * that one field scales the pace of all waves.
 */
using UnityEngine;
using System.Collections;

public class Spawn : MonoBehaviour {

	public GameObject Tri;
	public GameObject TriFast;
	/// <summary>
	/// SpawnBegin reads index 4 directly, so this array needs at least five entries. SpawnBeginNew
	/// also uses this array's length to bound its indices into CirclesFast.
	/// </summary>
	public GameObject[] Circles;
	/// <summary>
	/// From Count 18, Random.Range(1,4) picks index 1 to 3, so at least four entries are needed.
	/// </summary>
	public GameObject[] CirclesFast;
	public GameObject MovLine;
	public GameObject MovLineFast;
	/// <summary>
	/// Indexed by Side and 1 - Side, so at least two entries are needed.
	/// </summary>
	public GameObject[] RotSpikes;
	public GameObject[] BlueHoles;
	public GameObject[] BlueHoleCores;
	/// <summary>
	/// Indexed by Side, which is 0 or 1.
	/// </summary>
	public GameObject[] SquareTrapStatic;
	/// <summary>
	/// Indexed by Side, which is 0 or 1.
	/// </summary>
	public GameObject[] Winds;
	public GameObject[] Bonuses;
	public GameObject SquareTrap;
	public GameObject ArrowSpawner;
	public GameObject SingleArrow;
	public GameObject BinLine;
	public GameObject Square;
	public GameObject SquareFast;
	public GameObject RedLineDuo;
	public GameObject Bomb;
	public float startWait;
	/// <summary>
	/// Base delay unit that every wait in both coroutines is multiplied from.
	/// </summary>
	public float spawnWait;
	/// <summary>
	/// Schedule step, raised once per loop pass; its value picks the band, pattern and bonus
	/// timing.
	/// </summary>
	private int Count;
	/// <summary>
	/// Number of finished triangle waves in SpawnBegin, used to add arrows to later waves.
	/// </summary>
	private int TriWaveCount;
	private int Side;
	private int Pattern;


    /// <summary>
    /// Resetting both counters here makes every enable start the schedule again from step 0.
    /// </summary>
    void OnEnable () {
		Count = 0;
		TriWaveCount = 0;
		StartCoroutine (SpawnBeginNew ());

	}
	
	void Update() {



	}

	/// <summary>
	/// Endless schedule: each pass may add a bonus, may run a scripted pattern, and then runs
	/// exactly one counted step, either a triangle wave or one step of the current band.
	/// </summary>
	IEnumerator SpawnBegin(){

		yield return new WaitForSeconds (startWait);

		while (true) {

			// Gives a bonus at Count 2, 8, 14 and so on, on top of that step's normal spawns.
			if (Count % 6 == 2) {
				Instantiate (Bonuses [Random.Range (0, Bonuses.Length)]);

			}

			// Multiples of 12 are tested before multiples of 6, so Count 24 runs the arrow pattern
			// and not the 6-step pattern. The first three run in a fixed order: 12 gives Pattern 0,
			// 24 gives 1, 36 gives 2. From 48 on the choice is random.
			if (Count % 12 == 0 && Count!= 0) {

				if (Count == 12) {
					Pattern = 0;
				}
				else if (Count == 24) {
					Pattern = 1;
				}
				else if (Count == 36) {
					Pattern = 2;
				}
				else { 

					// Int bounds exclude the maximum, so this yields 0, 1 or 2.
					Pattern = Random.Range (0, 3);
				}

				if (Pattern == 0) {

					// Each of the six passes takes 2 spawnWait, so this pattern lasts 12
					// spawnWait.
					for (int i = 0; i < 6; i++) {
						Instantiate (BinLine);

						yield return new WaitForSeconds (spawnWait);

						Instantiate (Tri);
						Instantiate (Tri);

						yield return new WaitForSeconds (spawnWait);

					}
		
				}

				else if (Pattern == 1){


					yield return new WaitForSeconds (spawnWait*4);

					// Six volleys of eight arrows each, 2 spawnWait apart.
					for (int i = 0; i < 6; i++) {


						for (int a = 0; a < 8; a++) {
							Instantiate (SingleArrow);
						}

						yield return new WaitForSeconds (spawnWait*2);

					}

				}

				else if (Pattern == 2) {

					yield return new WaitForSeconds (spawnWait*4);

					Instantiate (ArrowSpawner);

					// The long wait leaves time for the spawner's arrows before the triangle wave
					// below starts.
					yield return new WaitForSeconds (spawnWait*13);

				}

			}

			else if (Count % 6 == 0 && Count!= 0) {

				// Reached only for multiples of 6 that are not multiples of 12 (6, 18, 30 …). This
				// branch does not raise Count, so a normal band step for the same Count still runs
				// after the pattern.
				if (Count == 6) {
					Pattern = 0;
				}
				else if (Count == 18) {
					Pattern = 1;
				}
				else if (Count == 30) {
					Pattern = 2;
				}
				else if (Count == 42) {
					Pattern = 3;
				}
				else { 

					// Yields 0 to 3.
					Pattern = Random.Range (0, 4);
				}

				if (Pattern == 0) {

					// Side picks which side comes first, and 1 - Side picks the other side.
					// The BlueHoles and BlueHoleCores arrays therefore need at least two entries,
					// and they must be paired by index.
					Side = Random.Range (0, 2);

					// The four holes alternate sides, starting from Side: for example, Side 1
					// gives 1, 0, 1, 0.
					yield return new WaitForSeconds (spawnWait);

					Instantiate (BlueHoles[Side]);
					Instantiate (BlueHoleCores[Side]);

					yield return new WaitForSeconds (spawnWait*1.8f);

					Instantiate (BlueHoles[1 - Side]);
					Instantiate (BlueHoleCores[1 - Side]);

					yield return new WaitForSeconds (spawnWait*1.8f);

					Instantiate (BlueHoles[Side]);
					Instantiate (BlueHoleCores[Side]);

					yield return new WaitForSeconds (spawnWait*1.8f);

					Instantiate (BlueHoles[1 - Side]);
					Instantiate (BlueHoleCores[1 - Side]);


					yield return new WaitForSeconds (spawnWait*2);

				}

				else if (Pattern == 1){

					Side = Random.Range (0, 2);

					yield return new WaitForSeconds (spawnWait*1.5f);

					Instantiate (RotSpikes [Side]);

					yield return new WaitForSeconds (spawnWait*1.8f);

					Instantiate (RotSpikes [1 - Side]);

					yield return new WaitForSeconds (spawnWait*3);
				
				}

				else if (Pattern == 2) {

					yield return new WaitForSeconds (spawnWait * 1.5f);

					// Eight passes of 2 spawnWait each: a red line pair, then one triangle.
					for (int i = 0; i < 8; i++) {
						Instantiate (RedLineDuo);

						yield return new WaitForSeconds (spawnWait);

						Instantiate (Tri);

						yield return new WaitForSeconds (spawnWait);
					}



				} else if (Pattern == 3) {

					yield return new WaitForSeconds (spawnWait * 2);

					// Ten pairs of bombs, 0.25 spawnWait apart within a pair; each pass takes 1.25
					// spawnWait.
					for (int i = 0; i < 10; i++) {
						Instantiate (Bomb);

						yield return new WaitForSeconds (spawnWait*0.25f);

						Instantiate (Bomb);


						yield return new WaitForSeconds (spawnWait);
					}



				}

			}

			// Runs after the multiple-of-12 pattern above has finished. It raises Count itself, so
			// the else-if chain below is skipped for that step.
			if (Count % 12 == 0 && Count != 0) {

				// Each pass drops four pairs of triangles 0.1 spawnWait apart and takes 2
				// spawnWait, so the wave lasts 12 spawnWait plus the final wait.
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

					// The first wave (TriWaveCount 0) has no arrows, the second adds one on passes
					// 0, 2 and 4, and every later wave adds one on all six passes.
					if (TriWaveCount == 1) {
						if (i % 2 == 0) {
							Instantiate (SingleArrow);

						}
					} else if (TriWaveCount > 1) {
						Instantiate (SingleArrow);

					}

				}

				yield return new WaitForSeconds (spawnWait);

				TriWaveCount += 1;
				Count += 1;
			}

			else if (Count < 12) {

				// The float overload can return anything from 1 to 10, so a value above 7 comes up
				// about one time in three.
				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (Square);

				}

				Instantiate (Tri);

				yield return new WaitForSeconds (spawnWait);

				// Two of the first circle 0.2 spawnWait apart.
				Instantiate (Circles [0]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (Circles [0]);

				yield return new WaitForSeconds (spawnWait);

				Count += 1;

			}

			else if (Count >= 12 && Count < 24) {

				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (Square);

				}

				Instantiate (Tri);

				yield return new WaitForSeconds (spawnWait);

				Instantiate (Circles [0]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (Circles [0]);

				yield return new WaitForSeconds (spawnWait);

				if (Random.Range (1, 10) > 5) {
					Instantiate (MovLine);

					yield return new WaitForSeconds (spawnWait);

				}

				Count += 1;

			}

			else if (Count >= 24 && Count < 30) {

				// Count 24 is taken by the triangle wave, so this band runs for Counts 25 to 29
				// and its wind is created once, at its first step.
				if (Count == 25) {
					Side = Random.Range (0, 2);
					Instantiate (Winds [Side]);

				}

				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (Square);

				}

				Instantiate (Tri);

				yield return new WaitForSeconds (spawnWait);

				Instantiate (Circles [0]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (Circles [0]);

				yield return new WaitForSeconds (spawnWait);

				Count += 1;

			}

			else if (Count >= 30 && Count < 48) {

				// Count 36 in this range is taken by the triangle wave, while 30 and 42 first run
				// a 6-step pattern.
				Instantiate (Tri);

				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (Square);

				}

				yield return new WaitForSeconds (spawnWait);

				// The first circle is always index 4; the second is drawn from index 4 up to the
				// last.
				Instantiate (Circles [4]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (Circles [Random.Range (4, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait);

				if (Random.Range (1, 10) > 5) {
					Instantiate (MovLine);

					yield return new WaitForSeconds (spawnWait);

				}

				Count += 1;

			}
				
			else if (Count >= 48 && Count < 54) {

				// Count 48 is taken by the triangle wave, so the wind is created at 49, the first
				// step this band runs.
				if (Count == 49) {
					Side = Random.Range (0, 2);
					Instantiate (Winds [Side]);

				}

				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (Square);

				}

				Instantiate (Tri);

				yield return new WaitForSeconds (spawnWait);

				Instantiate (Circles [4]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (Circles [4]);

				yield return new WaitForSeconds (spawnWait);

				Count += 1;

			}

			else if (Count >= 54 && Count < 72) {

				// Two separate rolls: a triangle with chance 4/9; otherwise the moving trap only
				// if the second roll is 9, which is 5/81 overall; otherwise a static trap, 40/81.
				if (Random.Range (1, 10) > 5) {
					Instantiate (Tri);

				} else if (Random.Range (1, 10) > 8) {

					yield return new WaitForSeconds (spawnWait*0.4f);

					Instantiate (SquareTrap);

					yield return new WaitForSeconds (spawnWait);

				} else {

					Side = Random.Range (0, 2);

					// Side is 0 or 1, so the static trap at index 1 waits one extra spawnWait first.
					yield return new WaitForSeconds (spawnWait*Side);

					Instantiate (SquareTrapStatic[Side]);

					yield return new WaitForSeconds (spawnWait);

				}




				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (Square);

				}

				yield return new WaitForSeconds (spawnWait);

				// Integer division halves the range, so with eight circles this picks index 0 to
				// 3.
				Instantiate (Circles [Random.Range (0, Circles.Length / 2)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (Circles [Random.Range (0, Circles.Length / 2)]);

				yield return new WaitForSeconds (spawnWait);

				if (Random.Range (1, 10) > 5) {
					Instantiate (MovLine);

					yield return new WaitForSeconds (spawnWait);

				}

				Count += 1;

			}

			else if (Count >= 72 && Count < 90) {

				// Same step as the band before, plus one arrow at its end.
				if (Random.Range (1, 10) > 5) {
					Instantiate (Tri);

				} else if (Random.Range (1, 10) > 8) {

					yield return new WaitForSeconds (spawnWait*0.4f);

					Instantiate (SquareTrap);

					yield return new WaitForSeconds (spawnWait);

				} else {

					Side = Random.Range (0, 2);

					yield return new WaitForSeconds (spawnWait*Side);

					Instantiate (SquareTrapStatic[Side]);

					yield return new WaitForSeconds (spawnWait);

				}




				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (Square);

				}

				yield return new WaitForSeconds (spawnWait);

				Instantiate (Circles [Random.Range (0, Circles.Length / 2)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (Circles [Random.Range (0, Circles.Length / 2)]);

				yield return new WaitForSeconds (spawnWait);

				if (Random.Range (1, 10) > 5) {
					Instantiate (MovLine);

					yield return new WaitForSeconds (spawnWait);

				}
				Instantiate(SingleArrow);


				Count += 1;

			}

			else if (Count >= 90) {

				if (Random.Range (1, 10) > 5) {
					Instantiate (Tri);

				} else if (Random.Range (1, 10) > 8) {

					yield return new WaitForSeconds (spawnWait*0.4f);

					Instantiate (SquareTrap);

					yield return new WaitForSeconds (spawnWait);

				} else {

					Side = Random.Range (0, 2);

					yield return new WaitForSeconds (spawnWait*Side);

					Instantiate (SquareTrapStatic[Side]);

					yield return new WaitForSeconds (spawnWait);

				}




				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (Square);

				}

				yield return new WaitForSeconds (spawnWait);

				// From Count 90 on, three circles come from the whole array instead of two from
				// its first half.
				Instantiate (Circles [Random.Range (0, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (Circles [Random.Range (0, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (Circles [Random.Range (0, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait);

				if (Random.Range (1, 10) > 5) {
					Instantiate (MovLine);

					yield return new WaitForSeconds (spawnWait);

				}

				// Every step from here on ends with one arrow.
				Instantiate(SingleArrow);



				Count += 1;

			}

		}
	}






	/// <summary>
	/// Active schedule started by OnEnable: it has fast prefabs only, with no scripted patterns or
	/// triangle waves. A step takes 1.6 spawnWait, or 2.1 when a moving line is added.
	/// </summary>
	IEnumerator SpawnBeginNew(){

		yield return new WaitForSeconds (startWait);

		while (true) {

			// Bonus at Count 2, 8, 14 and so on.
			if (Count % 6 == 2) {
				Instantiate (Bonuses [Random.Range (0, Bonuses.Length)]);

			}

			// Four copies of the first fast circle, 0.2 spawnWait apart.
			if (Count < 18) {

				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (SquareFast);

				}

				Instantiate (TriFast);

				yield return new WaitForSeconds (spawnWait*0.5f);

				Instantiate (CirclesFast [0]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [0]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [0]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [0]);

				yield return new WaitForSeconds (spawnWait*0.5f);

				if (Random.Range (1, 10) > 5) {
					Instantiate (MovLineFast);

					yield return new WaitForSeconds (spawnWait*0.5f);

				}

				Count += 1;

			}

			else if (Count >= 18 && Count < 36) {

				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (SquareFast);

				}
				Instantiate (TriFast);

				yield return new WaitForSeconds (spawnWait*0.5f);

				Instantiate (CirclesFast [0]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				// The middle two circles come from index 1 to 3, and the outer two are index 0.
				Instantiate (CirclesFast [Random.Range(1,4)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [Random.Range(1,4)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [0]);

				yield return new WaitForSeconds (spawnWait*0.5f);

				if (Random.Range (1, 10) > 5) {
					Instantiate (MovLineFast);

					yield return new WaitForSeconds (spawnWait*0.5f);

				}

				Count += 1;

			}

			else if (Count >= 36 && Count < 54) {

				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (SquareFast);

				}

				Instantiate (TriFast);

				yield return new WaitForSeconds (spawnWait*0.5f);

				// The bound comes from Circles.Length; with eight entries this picks index 0 to 3.
				Instantiate (CirclesFast [Random.Range (0, Circles.Length / 2)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [Random.Range (0, Circles.Length / 2)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [Random.Range (0, Circles.Length / 2)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [Random.Range (0, Circles.Length / 2)]);

				yield return new WaitForSeconds (spawnWait*0.5f);

				if (Random.Range (1, 10) > 5) {
					Instantiate (MovLineFast);

					yield return new WaitForSeconds (spawnWait*0.5f);

				}

				Count += 1;

			}

			else if (Count >= 54 && Count < 72) {

				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (SquareFast);

				}

				Instantiate (TriFast);

				yield return new WaitForSeconds (spawnWait*0.5f);

				Instantiate (CirclesFast [Random.Range (0, Circles.Length / 2)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				// The outer circles stay in the lower half, and the middle two may come from the
				// whole range.
				Instantiate (CirclesFast [Random.Range (0, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [Random.Range (0, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [Random.Range (0, Circles.Length / 2)]);

				yield return new WaitForSeconds (spawnWait*0.5f);

				if (Random.Range (1, 10) > 5) {
					Instantiate (MovLineFast);

					yield return new WaitForSeconds (spawnWait*0.5f);

				}

				Count += 1;

			}

			else if (Count >= 72 && Count < 90) {

				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (SquareFast);

				}

				Instantiate (TriFast);

				yield return new WaitForSeconds (spawnWait*0.5f);

				// All four circles use the full Circles.Length range.
				Instantiate (CirclesFast [Random.Range (0, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [Random.Range (0, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [Random.Range (0, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [Random.Range (0, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait*0.5f);

				if (Random.Range (1, 10) > 5) {
					Instantiate (MovLineFast);

					yield return new WaitForSeconds (spawnWait*0.5f);

				}

				Count += 1;

			}

			else if (Count >= 90) {

				if (Random.Range (1f, 10f) > 7f) {
					Instantiate (SquareFast);

				}

				Instantiate (TriFast);

				yield return new WaitForSeconds (spawnWait*0.5f);

				Instantiate (CirclesFast [Random.Range (0, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [Random.Range (0, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [Random.Range (0, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait*0.2f);

				Instantiate (CirclesFast [Random.Range (0, Circles.Length)]);

				yield return new WaitForSeconds (spawnWait*0.5f);

				if (Random.Range (1, 10) > 5) {
					Instantiate (MovLineFast);

					yield return new WaitForSeconds (spawnWait*0.5f);

				}

				// Adds one arrow on every even step, so every second step.
				if (Count % 2 == 0) {
					Instantiate (SingleArrow);
				}

				Count += 1;

			}

		}
	}




}
