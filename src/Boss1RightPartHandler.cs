/*
 * Drives the right side part of the first boss, mirroring the left part across the screen: it
 * eases in from above at three quarters of the width, then loops between idling, gliding back to
 * its rest point and a swaying attack with paired shots. Its bob and sway use negated sine
 * arguments, so it moves opposite to the left part when both run in step. Timings alone changes
 * eCurState, which Update turns into movement; at zero lives it freezes, shows the dead sprite and
 * calls DeadPart on the BossMain object.
 */
using UnityEngine;
using System.Collections;

public class Boss1RightPartHandler : MonoBehaviour {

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
	/// Created once and restarted on each attack, so every burst continues the same enumerator and
	/// i is never reset.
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
	/// 0 resting, 1 attacking, 2 dead; at least three sprites are required.
	/// </summary>
	public Sprite[] States ; 
	public Material HitMat;
	public Material DefaultMat;
	// Use this for initialization
	void Start () {
		ShootCoroutine = Shoot ();

		// Above the top edge at 0.75 of the width, easing to 0.85 of the height; z is fixed at 2.5
		// for both.
		mPos = Camera.main.ViewportToWorldPoint (new Vector3 (0.75f, 1.15f, 1f));
		nPos = Camera.main.ViewportToWorldPoint (new Vector3 (0.75f, 0.85f, 1f));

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
				StopAllCoroutines();
				myTime = 0 ; 
				eCurState = BossActionType.Dead;
				gameObject.GetComponent<SpriteRenderer>().sprite = States[2];
				// StopAllCoroutines also cancels the hit flash started above, so the default
				// material is restored here.
				gameObject.GetComponent<SpriteRenderer>().material = DefaultMat;
				// Disabling the collider keeps later bullets from counting and from calling
				// DeadPart a second time.
				gameObject.GetComponent<Collider2D>().enabled = false;
				Boss1MainPart = GameObject.FindGameObjectWithTag("BossMain");
				Boss1MainPart.GetComponent<Boss1MainPartHandler>().DeadPart();
			}
		}
	}
	// Update is called once per frame
	void Update () {
		myTime +=  Time.deltaTime  ;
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
			// Negating the argument flips the bob: at myTime 1, sin(-1.5) ≈ -1, so the part sits
			// about 0.25 below StartYPos while the left part sits about 0.25 above.
			transform.position = new Vector3(transform.position.x , StartYPos + Mathf.Sin (myTime * Yspeed * -1) * 0.25f , transform.position.z );
			break ;
		case BossActionType.GettingHit:
			break ;
		case BossActionType.Attacking:
			// The sway also starts from StartXPos at myTime 0 but heads left first, where the left
			// part heads right.
			transform.position = new Vector3(StartXPos + Xdelta * Mathf.Sin (myTime * Xspeed *-1) , transform.position.y  , transform.position.z );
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
			// Normalised progress; with ReturnToStartTime 0.5, t reaches 1 after about half a
			// second, when the wait of the same length in Timings also ends.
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
			// Aimed shot after pairs 2, 6, 10 and so on, two pairs out of step with the left
			// part's multiples of four.
			if(i %4 == 2){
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
