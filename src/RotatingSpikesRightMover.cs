using UnityEngine;

public class RotatingSpikesRightMover : MonoBehaviour {
	public float Yspeed;	// speed of fall along the Y axis
	// Use this for initialization
	void Start () {
		// Fixed spawn three quarters across the view; it only falls.
		Vector3 worldPos = Camera.main.ViewportToWorldPoint(new Vector3(0.75f, 1f, 1f));
        worldPos.y+=2.5f;
        worldPos.z=2.5f;
		transform.position = worldPos;	// set start position
	}
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(transform.position.x, transform.position.y - Time.deltaTime * Yspeed, transform.position.z); ;
	}
	public void OnTriggerEnter2D(Collider2D other){
			if(other.gameObject.CompareTag("Player")){
				Destroy(gameObject);	// self destroy
			}
		}
}
