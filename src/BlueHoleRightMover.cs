/*
 * Starts its object 70% across the main camera view and 12 units above the top edge, then moves it
 * down at Yspeed units per second. It destroys itself on touching a Player-tagged object only when
 * PlayerContactFlag is set.
 */
using UnityEngine;

public class BlueHoleRightMover : MonoBehaviour {

	public float Yspeed;
	
	// Use this for initialization
	void Start () {
		Vector3 mPos = Camera.main.ViewportToWorldPoint(new Vector3(0.7f, 1, 1));

		mPos.y +=12f;
		mPos.z = 2.0f;

		transform.position = mPos;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(transform.position.x, transform.position.y - Time.deltaTime * Yspeed, transform.position.z);
	}

	public bool PlayerContactFlag;

	public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Player") && PlayerContactFlag)
        {
            Destroy(this.gameObject);
        }
    }
}
