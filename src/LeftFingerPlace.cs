using UnityEngine;

/// <summary>
/// Places the left finger at the left screen edge, centred vertically, and keeps it within the play
/// area.
/// </summary>
public class LeftFingerPlace : MonoBehaviour {
	public GameObject FingerLeft;	// left finger
	HingeJoint2D HJ;	// joint for finger
	float xPosInit;
	// Use this for initialization
	void OnEnable () {
		Vector3 worldPoint = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height / 2f, 0));
        worldPoint.z=2.3f;
		// Shifts right by half the sprite width so the whole sprite stays on screen.
		worldPoint.x=worldPoint.x + gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2;
		FingerLeft.transform.position = worldPoint;
		HJ = FingerLeft.GetComponent<HingeJoint2D>();
		// Toggling on then off makes the joint capture its anchor at the new position and keep it
		// fixed.
		HJ.autoConfigureConnectedAnchor=true;
		HJ.autoConfigureConnectedAnchor=false;
		xPosInit = FingerLeft.transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		FingerLeft.transform.position = new Vector3 (xPosInit, FingerLeft.transform.position.y, FingerLeft.transform.position.z);	// locked X pos
		// Y is clamped to ±(orthographicSize − 2); with size 5 that is −3 to 3.
		if(transform.position.y > Camera.main.orthographicSize-2){transform.position = new Vector3 (transform.position.x, Camera.main.orthographicSize-2, transform.position.z);}	// locked top edge
		if(transform.position.y < (Camera.main.orthographicSize-2)*-1){transform.position = new Vector3 (transform.position.x, (Camera.main.orthographicSize-2)*-1, transform.position.z);}	// locked bottom edge
	}
}
