using UnityEngine;

/// <summary>
/// Keeps a fixed world width by deriving the vertical orthographic size from the screen aspect.
/// </summary>
public class CameraWidth : MonoBehaviour {
	private float orthoWidth;
	// Use this for initialization
	void Start () {
		// Half the width a 16:9 screen shows at orthographic size 12, about 21.33: 1920x1080 gives
		// size 12, and 1440x1080 gives 16.
		orthoWidth = 12f * 16 /9;
		 Camera.main.orthographicSize = orthoWidth / Screen.width * Screen.height ;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
