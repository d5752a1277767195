/*
 * Starts its object at the horizontal centre of the main camera view, 2.5 units above the top
 * edge, and moves it down at Yspeed units per second. It destroys itself on touching a
 * Player-tagged object, but only while its own tag is Enemy.
 */
using UnityEngine;

public class BinLineMover : MonoBehaviour {

	public float Yspeed;
	
	// Use this for initialization
	void Start () {
		Vector3 mPos = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 1, 1));

		mPos.y +=2.5f;
		mPos.z = 2.5f;

		transform.position = mPos;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(transform.position.x, transform.position.y - Time.deltaTime * Yspeed, transform.position.z);
	}

	public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Player") && gameObject.CompareTag("Enemy"))
        {
            Destroy(this.gameObject);
        }
    }
}
