using UnityEngine;

public class OpenEarthChan : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Unlocks character index 34 every time this starts.
		PlayerPrefs.SetInt("character34", 1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
