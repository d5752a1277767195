using UnityEngine;
using System.Collections;

/// <summary>
/// The player's turret in the boss fight, tagged BossShooter. It fires Bullet along its facing
/// every BetweenShotTime, first straight up at the side part above it; the core calls Rotate once
/// it has come in, and from then on the turret aims at it.
/// </summary>
public class ShootAtBossHandler : MonoBehaviour {

	public GameObject Bullet;
	public float BulletSpeed;
	public float BetweenShotTime;

	// Use this for initialization
	void Start () {
		transform.rotation = Quaternion.identity;
		StartCoroutine (Shoot ());
	}

	/// <summary>
	/// Turns the turret to face the object tagged BossMain; sprites face up, hence the -90.
	/// </summary>
	public void Rotate () {
		Vector3 toBoss = GameObject.FindGameObjectWithTag ("BossMain").transform.position - transform.position;
		transform.rotation = Quaternion.Euler (new Vector3 (0, 0, Mathf.Atan2 (toBoss.y, toBoss.x) * Mathf.Rad2Deg - 90));
	}

	IEnumerator Shoot () {
		while (true) {
			GameObject bullet = Instantiate (Bullet, transform.position, transform.rotation);
			bullet.GetComponent<Rigidbody2D> ().velocity = transform.up * BulletSpeed;
			yield return new WaitForSeconds (BetweenShotTime);
		}
	}
}
