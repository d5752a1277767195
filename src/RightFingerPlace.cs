using UnityEngine;

/// <summary>
/// Mirror of LeftFingerPlace for the right screen edge.
/// </summary>
public class RightFingerPlace : MonoBehaviour {
	public GameObject FingerRight;	// right finger
	HingeJoint2D HJ;// joint for finger
	float xPosInit;
	// Use this for initialization
	void OnEnable () {
		Vector3 worldPoint = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height / 2f, 0));
        worldPoint.z=2.3f;
		// Moves left by half the sprite width so the sprite stays inside the right edge.
		worldPoint.x=worldPoint.x - (gameObject.GetComponent<SpriteRenderer>().bounds.size.x/2);
		FingerRight.transform.position = worldPoint;
		HJ = FingerRight.GetComponent<HingeJoint2D>();
		HJ.autoConfigureConnectedAnchor=true;
		HJ.autoConfigureConnectedAnchor=false;	// fix on start position
		xPosInit = FingerRight.transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		FingerRight.transform.position = new Vector3 (xPosInit, FingerRight.transform.position.y, FingerRight.transform.position.z); // locked X pos
		// Same ±(orthographicSize − 2) vertical clamp as the left finger.
		if(transform.position.y > Camera.main.orthographicSize-2){transform.position = new Vector3 (transform.position.x, Camera.main.orthographicSize-2, transform.position.z);}	// locked top edge
		if(transform.position.y < (Camera.main.orthographicSize-2)*-1){transform.position = new Vector3 (transform.position.x, (Camera.main.orthographicSize-2)*-1, transform.position.z);}	// locked bottom edge
	}
}
