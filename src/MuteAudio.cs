using UnityEngine;

public class MuteAudio : MonoBehaviour {
	public GameObject SoundOnButton;	// sound on button
	public GameObject SoundOffButton;	// sound off button

	// Use this for initialization
	void OnEnable () {
	// A missing "mute" key reads as 0, so sound is on by default.
	if(PlayerPrefs.GetInt("mute")==0){	// if not mute show sound on button
		SoundOnButton.gameObject.SetActive(true);
		AudioListener.volume = 1; // unmute
	}
	if(PlayerPrefs.GetInt("mute")==1){	// if mute show sound off button
		SoundOffButton.gameObject.SetActive(true);
		AudioListener.volume = 0;	// mute
	}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Mute(){	// mute
		PlayerPrefs.SetInt("mute",1);
		AudioListener.volume = 0;
	}

	public void UnMute(){	// unmute
		PlayerPrefs.SetInt("mute",0);
		AudioListener.volume = 1;
	}
}
