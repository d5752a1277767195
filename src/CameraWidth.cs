using UnityEngine;

/// <summary>
/// Keeps a fixed world width by deriving the vertical orthographic size from the screen aspect.
/// </summary>
public class CameraWidth : MonoBehaviour {
	private float orthoWidth;
	// Use this for initialization
	void Start () {
		// 12*16/9 is computed as integers first, so 192/9 gives 21, not 21.33. At 1080x1920 this
		// gives 21/1080*1920 ≈ 37.3.
		orthoWidth = 12f * 16 /9;
		 Camera.main.orthographicSize = orthoWidth / Screen.width * Screen.height ;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
