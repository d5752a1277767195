/*
 * Runs the core of the first boss, which waits above the screen until both side parts have
 * reported their deaths through DeadPart. It then eases in, turns the shooter objects, and loops
 * through idling, a burst of aimed shots and a randomly chosen laser followed by matching enemies.
 * Update moves it only for the entry and the death shake, while Timings sets state and sprite.
 * Killing it stores Boss0 in PlayerPrefs and PlayerWin clears the field before spawning the
 * finish.
 */
using UnityEngine;
using System.Collections;

public class Boss1MainPartHandler : MonoBehaviour {
	public enum BossActionType {
		Appear = 0,
		Idle, 
		GettingHit, 
		Attacking,
			Laser, 
		Hold, 
		Dead, 
	}
	
	/// <summary>
	/// Starts as Idle, not Appear, so Update leaves the core parked at mPos off screen until
	/// DeadPart switches it.
	/// </summary>
	private BossActionType eCurState = BossActionType.Idle; 
	public GameObject ShootAimObj;
	public GameObject[] LaserEffect;
	public GameObject[] LaserEnemies;
	private float myTime;
	private Vector3 CurrentPos;
	private IEnumerator ShootCoroutine;
	public int BossLifes;
	public int BulletHitDamage;
	public float WaitToShootTime;
	public float ShootTime;
	public float BetweenShotTime;
	public float WaitToLaserTime;
	public float LaserTime ;
	public float LaserEnemiesTime;
	
	private float lerptime = 3; 
	private float currentLerpTime ; 
	
	private Vector3 mPos ;
	private Vector3 nPos ;
	
	private int DeadPartInt ; 
	/// <summary>
	/// Index 0 idle, 1 attacking, 2 laser, 3 dead, so four sprites are needed.
	/// </summary>
	public Sprite[] States ; 
	public Material HitMat;
	public Material DefaultMat;

	private GameObject[] Shooter;
	private GameObject[] BossPart;
	
	public GameObject BossBlast;
	public GameObject Finish;

	// Use this for initialization
	void Start () {
		ShootCoroutine = Shoot ();
		
		mPos = Camera.main.ViewportToWorldPoint (new Vector3 (0.5f, 1.25f, 1f));
		nPos = Camera.main.ViewportToWorldPoint (new Vector3 (0.5f, 0.8f, 1f));
		
		mPos.z = 2.5f;
		nPos.z = 2.5f;
		
		transform.position = mPos;

	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Bullet") {
			BossLifes -= BulletHitDamage;
			StartCoroutine(HitMatApply());
			if(BossLifes <= 0){
				StopAllCoroutines();
				myTime = 0 ; 
				eCurState = BossActionType.Dead;
				// Stored in PlayerPrefs, so the value outlives this scene and session.
				PlayerPrefs.SetInt("Boss0", 1);
				this.gameObject.GetComponent<SpriteRenderer>().sprite = States[3];
				gameObject.GetComponent<SpriteRenderer>().material = DefaultMat;
				gameObject.GetComponent<Collider2D>().enabled = false;
				StartCoroutine(PlayerWin());
			}
		}
	}
	// Update is called once per frame
	void Update () {
		myTime +=  Time.deltaTime ;
		switch (eCurState) {
		case BossActionType.Appear:
			currentLerpTime += Time.deltaTime;
			
			if (currentLerpTime >= lerptime) {
				currentLerpTime = lerptime;
			}
			
			float perc = currentLerpTime / lerptime;
			perc = Mathf.Sin(perc * Mathf.PI * 0.5f);
			
			transform.position = Vector3.Lerp(mPos , nPos , perc);
			break ;
		case BossActionType.Idle:
	
			break ;
		case BossActionType.GettingHit:
			break ;
		case BossActionType.Attacking:

			break ;
		case BossActionType.Laser:

			break ;
		case BossActionType.Hold:
			break ;
		case BossActionType.Dead:
			// Shakes around nPos by up to 0.1 units, twice as fast in x as in y; myTime was zeroed
			// at death.
			transform.position = new Vector3(nPos.x + Mathf.Sin(myTime *40) * 0.1f, nPos.y + Mathf.Sin(myTime *20) * 0.1f, transform.position.z);
			break ;
		}
	}
	public void DeadPart(){
		DeadPartInt ++ ; 
		// Only the exact value 2 starts the core, so any later call changes nothing.
		if (DeadPartInt == 2) {
			eCurState = BossActionType.Appear ;
			StartCoroutine(Timings());
		}
	}
	IEnumerator Timings(){
		yield return new WaitForSeconds (lerptime );
		// The shooters are turned once the core has come in. PlayerWin finds them again, as the
		// core can die before Timings reaches this line.
		Shooter = GameObject.FindGameObjectsWithTag ("BossShooter");
		if (Shooter.Length > 0) {
			for (int i = 0; i < Shooter.Length; i++) {
				Shooter [i].GetComponent<ShootAtBossHandler> ().Rotate ();
			}
		}
		while (true) {
			myTime = 0 ;
			eCurState = BossActionType.Idle ; 
			this.gameObject.GetComponent<SpriteRenderer>().sprite = States[0];
			yield return new WaitForSeconds (WaitToShootTime);
			myTime = 0 ; 
			eCurState = BossActionType.Attacking ;
			this.gameObject.GetComponent<SpriteRenderer>().sprite = States[1];
			// The same enumerator is used every cycle, so the shot rhythm continues after the
			// earlier burst's last yield instead of restarting.
			StartCoroutine (ShootCoroutine);
			yield return new WaitForSeconds (ShootTime );
			StopCoroutine (ShootCoroutine);
	
			// The core stays in Attacking, with the attack sprite, through this pause before the
			// laser.
			yield return new WaitForSeconds (WaitToLaserTime );
			myTime = 0 ; 
			eCurState = BossActionType.Laser ;
			this.gameObject.GetComponent<SpriteRenderer>().sprite = States[2];
			// The int overload of Random.Range excludes the upper bound, giving an index from 0 to
			// LaserEffect.Length - 1; the same index picks from LaserEnemies, so that array must
			// be at least as long.
			int laserint = Random.Range (0, LaserEffect.Length);
			Instantiate (LaserEffect[laserint],new Vector3 (transform.position.x, transform.position.y, transform.position.z + 0.1f), Quaternion.identity);
			yield return new WaitForSeconds (LaserTime );
			// Spawned at the prefab's own position, LaserTime seconds after the matching laser
			// effect.
			Instantiate (LaserEnemies[laserint]);
			yield return new WaitForSeconds (LaserEnemiesTime);
		}
	}
	IEnumerator Shoot(){
	
		while (true) {
			// One aimed shot every BetweenShotTime, placed 0.1 further back in z than the core.
			Instantiate (ShootAimObj, new Vector3 (transform.position.x, transform.position.y , transform.position.z + 0.1f), Quaternion.identity);
			yield return new WaitForSeconds (BetweenShotTime);
			
		}
	}
	IEnumerator HitMatApply(){
		gameObject.GetComponent<SpriteRenderer>().material = HitMat;
		yield return new WaitForSeconds (0.1f);
		gameObject.GetComponent<SpriteRenderer>().material = DefaultMat;
	}
	IEnumerator PlayerWin(){
		// Shooters and side parts still tagged BossPart are removed at once. The blast and the
		// Finish object come after a 2 s shake.
		BossPart = GameObject.FindGameObjectsWithTag ("BossPart");
		Shooter = GameObject.FindGameObjectsWithTag ("BossShooter");
		for (int i = 0; i < Shooter.Length; i++) {
			Destroy (Shooter [i].gameObject);
		}
		for (int i = 0; i < BossPart.Length; i++) {
	
			Destroy (BossPart [i].gameObject);
		}
		yield return new WaitForSeconds (2);
		Instantiate (BossBlast, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		Instantiate (Finish);
		Destroy (this.gameObject);
	}
}
