using UnityEngine;

/// <summary>
/// Counts games on each enable and offers the ad and rating windows on set counts.
/// </summary>
public class HowManyGames : MonoBehaviour {
	public GameObject RateWindow;	// window for rate
	public GameObject RateButton;	// button for rate
	public GameObject CloseWindowButton;	// button for close rate window
	public GameObject FadeBg;	// fade background for rate window
	int GamesCount;	// games count
	public GameObject WatchAdButton;	// watch ad button
	// Use this for initialization
	void OnEnable () {
		GamesCount = PlayerPrefs.GetInt("GamesCount");	// get games count value
		GamesCount+=1;	// plus one
		PlayerPrefs.SetInt("GamesCount", GamesCount);	// set games count value
		// The ad button shows on every 5th game (5, 10, 15, ...) only if a rewarded video is
		// ready.
		if(GamesCount % 5 == 0 && UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo")){ 
			WatchAdButton.gameObject.SetActive(true);
		}
		// The rating window appears once at game 20; "RateShow" set to 1 stops it from showing
		// again.
		if(GamesCount==20 && PlayerPrefs.GetInt("RateShow")==0){		// with 20 game count show rate window
			PlayerPrefs.SetInt("RateShow", 1);
			FadeBg.gameObject.SetActive(true);
			RateWindow.gameObject.SetActive(true);
			RateButton.gameObject.SetActive(true);
			CloseWindowButton.gameObject.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
