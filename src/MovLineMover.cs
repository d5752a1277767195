using UnityEngine;

public class MovLineMover : MonoBehaviour {
	public float Yspeed;
	public float Xspeed;
	float StartXPos;
	public float delta;
	public GameObject BlastEffect; // blast effect while destroy by square ball
	// Use this for initialization
	void Start () {
		// Spawn X is random between 15% and 85% of the view width, so the swing stays mostly on
		// screen.
		Vector3 worldPos = Camera.main.ViewportToWorldPoint(new Vector3(Random.Range(0.15f, 0.85f), 1f, 1f));
        worldPos.y+=2.5f;
        worldPos.z=2.5f;
		transform.position = worldPos;
		StartXPos = worldPos.x;
	}
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(StartXPos + delta * Mathf.Sin(Time.time * Xspeed), transform.position.y - Time.deltaTime * Yspeed, transform.position.z); ;
	}


	public void OnTriggerEnter2D(Collider2D other){
			if(other.gameObject.CompareTag("Player")){		// when collide with square ball
				// Plays a blast at the hit point before removing itself.
				Instantiate(BlastEffect,new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);	// create blast effect
				Destroy(gameObject);		// self destroy
			}
		}
}
