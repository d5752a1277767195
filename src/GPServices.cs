using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;


/// <summary>
/// Activates Play Games as the Social platform, then signs in silently at start.
/// </summary>
public class GPServices : MonoBehaviour {

	public bool loginSuccessful = false;

	// Use this for initialization
	void Start () {
		PlayGamesPlatform.Activate();
		ConnectToGPServices();
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	/// <summary>
	/// Only this sign-in path sets loginSuccessful; the connect path ignores the result.
	/// </summary>
	public void AuthenticateUser(){
		Social.localUser.Authenticate((bool success) => {
			if(success){
				loginSuccessful = true;
			}
		});

	}
	public void ConnectToGPServices(){
		Social.localUser.Authenticate((bool success) => {});
	}

	/// <summary>
	/// When not signed in, the UI is requested once a sign-in started here has succeeded.
	/// </summary>
	public void Leaderboard(){
		if(Social.localUser.authenticated){
				Social.ShowLeaderboardUI();
			}
		else{
				Social.localUser.Authenticate((bool success) => {
					if(success){
						Social.ShowLeaderboardUI();
					}
				});

		}
	}
	public void Achievements(){
		if(Social.localUser.authenticated){
				Social.ShowAchievementsUI();
			}
		else{
				Social.localUser.Authenticate((bool success) => {
					if(success){
						Social.ShowAchievementsUI();
					}
				});
		}
	}


}
