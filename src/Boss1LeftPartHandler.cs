/*
 * Drives the left side part of the first boss: it eases in from above the screen, then loops
 * between idling, gliding back to its rest point and a swaying attack that fires paired shots.
 * Update turns eCurState into movement each frame, while only the Timings coroutine changes that
 * state on a timer. When its lives run out it stops all its coroutines, shows the dead sprite and
 * reports once to the object tagged BossMain through DeadPart.
 */
using UnityEngine;
using System.Collections;

public class Boss1LeftPartHandler : MonoBehaviour {

	public enum BossActionType {
		Appear = 0,
		Idle, 
		GettingHit, 
		Attacking,
		Hold, 
		Dead, 
	}

	private BossActionType eCurState; 
	
	public GameObject ShootObj;
	public GameObject ShootObjEffect;
	public GameObject ShootAimObj;
	private float ShootXDelta = 1;
	private float ShootYDelta = 1;
	private float StartXPos;
	private float StartYPos;
	private float myTime;
	private float Xspeed = 4; 
	private float Yspeed = 1.5f;
	private float Xdelta = 2;
	private Vector3 CurrentPos;
	/// <summary>
	/// Built once in Start and passed to StartCoroutine on every attack, so each burst continues
	/// this same enumerator instead of a fresh one, and its counter i keeps counting across bursts.
	/// </summary>
	private IEnumerator ShootCoroutine;
	public int BossLifes;
	public int BulletHitDamage;
	public float WaitToShootTime;
	public float ShootTime;
	public float ReturnToStartTime;
	public float BetweenShotTime;

	private float lerptime = 1; 
	private float currentLerpTime ; 

	private Vector3 mPos ;
	private Vector3 nPos ;

	private GameObject Boss1MainPart;

	/// <summary>
	/// Index 0 is the resting sprite, 1 the attacking one and 2 the dead one, so at least three
	/// entries are needed.
	/// </summary>
	public Sprite[] States ; 
	public Material HitMat;
	public Material DefaultMat;
	// Use this for initialization
	void Start () {
		ShootCoroutine = Shoot ();

		// mPos sits a quarter of the way across and above the top edge, nPos is the on-screen rest
		// point it eases down to; both get z 2.5.
		mPos = Camera.main.ViewportToWorldPoint (new Vector3 (0.25f, 1.15f, 1f));
		nPos = Camera.main.ViewportToWorldPoint (new Vector3 (0.25f, 0.85f, 1f));

		mPos.z = 2.5f;
		nPos.z = 2.5f;

		transform.position = mPos;

		StartXPos = nPos.x;
		StartYPos = nPos.y;

		StartCoroutine (Timings ());
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Bullet") {
			BossLifes -= BulletHitDamage;
			StartCoroutine(HitMatApply());
			if(BossLifes <= 0){
				// Stopping every coroutine also ends the hit flash just started, which is why the
				// default material is set back by hand a few lines below.
				StopAllCoroutines();
				myTime = 0 ; 
				eCurState = BossActionType.Dead;
				gameObject.GetComponent<SpriteRenderer>().sprite = States[2];
				gameObject.GetComponent<SpriteRenderer>().material = DefaultMat;
				// With the collider off no further bullet can land, so DeadPart is called only
				// once for this part.
				gameObject.GetComponent<Collider2D>().enabled = false;
				Boss1MainPart = GameObject.FindGameObjectWithTag("BossMain");
				Boss1MainPart.GetComponent<Boss1MainPartHandler>().DeadPart();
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
			
			// Sine ease-out: halfway through the second, perc 0.5 becomes sin(π/4) ≈ 0.71, so the
			// part covers most of the distance early and slows as it arrives.
			float perc = currentLerpTime / lerptime;
			perc = Mathf.Sin(perc * Mathf.PI * 0.5f);
			
			transform.position = Vector3.Lerp(mPos , nPos , perc);
			break ;
		case BossActionType.Idle:
			transform.position = new Vector3(transform.position.x , StartYPos + Mathf.Sin (myTime * Yspeed) * 0.25f , transform.position.z );
			break ;
		case BossActionType.GettingHit:
			break ;
		case BossActionType.Attacking:
			// Sways 2 units either side of StartXPos; ReturnToStart has just brought the part
			// there and myTime was zeroed, so sin 0 keeps the start of the sway without a jump.
			transform.position = new Vector3(StartXPos + Xdelta * Mathf.Sin (myTime * Xspeed) , transform.position.y  , transform.position.z );
			break ;
		case BossActionType.Hold:
		
			break ;
		case BossActionType.Dead:
		
			break ;
		}
	}
	IEnumerator Timings(){
		yield return new WaitForSeconds(lerptime);
		while (true) {
			myTime = 0 ; 
			eCurState = BossActionType.Idle;
			yield return new WaitForSeconds (WaitToShootTime);
			eCurState = BossActionType.Hold;
			StartCoroutine(ReturnToStart());
			yield return new WaitForSeconds (ReturnToStartTime);
			myTime = 0 ; 
			eCurState = BossActionType.Attacking;
			this.gameObject.GetComponent<SpriteRenderer>().sprite = States[1];
			StartCoroutine (ShootCoroutine);
			yield return new WaitForSeconds (ShootTime);
			StopCoroutine (ShootCoroutine);
			this.gameObject.GetComponent<SpriteRenderer>().sprite = States[0];
			eCurState = BossActionType.Hold;
			StartCoroutine(ReturnToStart());
			yield return new WaitForSeconds (ReturnToStartTime);
		}
	}
	IEnumerator ReturnToStart(){
		CurrentPos = transform.position;
		float t = 0f;
		while (t < 1f)
		{
			// With ReturnToStartTime 0.5 each frame adds twice its delta, so the glide lasts about
			// 0.5 s, matching the wait in Timings; the target keeps the current z.
			t += Time.deltaTime   / ReturnToStartTime;
			transform.position = Vector3.Lerp (CurrentPos, new Vector3 (StartXPos , StartYPos, transform.position.z), t);
			yield return null;
		}
	}
	IEnumerator Shoot(){
		int i = 0 ; 
		while (true) {
			Instantiate (ShootObj, new Vector3 (transform.position.x + ShootXDelta, transform.position.y - ShootYDelta, transform.position.z), Quaternion.identity);
			Instantiate (ShootObjEffect, new Vector3 (transform.position.x + ShootXDelta, transform.position.y - ShootYDelta*3, transform.position.z + 0.1f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
			yield return new WaitForSeconds (BetweenShotTime);
			Instantiate (ShootObj, new Vector3 (transform.position.x - ShootXDelta, transform.position.y - ShootYDelta, transform.position.z), Quaternion.identity);
			Instantiate (ShootObjEffect, new Vector3 (transform.position.x - ShootXDelta, transform.position.y - ShootYDelta*3, transform.position.z + 0.1f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
			yield return new WaitForSeconds (BetweenShotTime);
			i++;
			// One aimed shot to the right after every fourth pair of shots, that is pairs 4, 8,
			// 12; the right part uses remainder 2 instead.
			if(i %4 == 0){
				Instantiate (ShootAimObj, new Vector3 (transform.position.x + ShootXDelta, transform.position.y , transform.position.z), Quaternion.identity);
			}
		
		}
	}
	IEnumerator HitMatApply(){
		gameObject.GetComponent<SpriteRenderer>().material = HitMat;
		yield return new WaitForSeconds (0.1f);
		gameObject.GetComponent<SpriteRenderer>().material = DefaultMat;
	}
}
