/*
 * Places the object above the top centre of the camera view, then each frame drops it steadily
 * while swinging it around its start X; a Player-tagged collider destroys it.
 */
using UnityEngine;

public class FinishLineMover : MonoBehaviour {
	public float Yspeed;
	float StartXPos;
	public float delta;
	public float Xspeed;
	// Use this for initialization
	void Start () {
		Vector3 worldPos = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 1f, 1f));
        worldPos.y+=2.5f;
        worldPos.z=2.5f;
		transform.position = worldPos;
		StartXPos = worldPos.x;
	}
	// Update is called once per frame
	void Update () {
		// X is rebuilt from StartXPos each frame, so the sway never drifts.
		transform.position = new Vector3(StartXPos + delta * Mathf.Sin(Time.time * Xspeed), transform.position.y - Time.deltaTime * Yspeed, transform.position.z); ;
	}
	
	public void OnTriggerEnter2D(Collider2D other){
			if(other.gameObject.CompareTag("Player")){
				Destroy(gameObject);
			}
		}
}
