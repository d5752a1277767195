using UnityEngine;

public class OpenMarket : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Opens the store page in the external browser or store app.
	/// </summary>
	public void Open(){								// "more games" button
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.SelraVel.JustSlide");
	}
}
