using UnityEngine;

public class RedLineDuoMover : MonoBehaviour {
	public float Yspeed;	// speed of fall along the Y axis
	float StartXPos; // start X axis position
	public float delta;	// Amplitude of the hinge to the top and bottom wall
	public float Xspeed;	// Speed of the hinge to the top and bottom wall
	// Use this for initialization
	void Start () {
		// Random spawn across 15% to 85% of the view width, 2.5 units above the top.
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
			if(other.gameObject.CompareTag("Player")){
				Destroy(gameObject);
			}
		}
}
