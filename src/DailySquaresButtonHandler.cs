using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Daily bonus button: each click spawns a puff and crystal squares, and after 15 clicks on one
/// calendar day it locks until the stored "Day" string differs from today.
/// </summary>
public class DailySquaresButtonHandler : MonoBehaviour {
	public GameObject Puff;
	public GameObject Squares;
	public float Speed;
	public float delta;
	int clickCount;

	string Today;
	public Button thisButton;

	Vector3 StartPos;
	// Use this for initialization
	void OnEnable () {
		// Dates are compared as culture-formatted strings, so "Day" only matches a value written
		// by this same ToString call.
		Today = System.DateTime.Today.ToString();
		if(Today!=PlayerPrefs.GetString("Day")){
			// The click count resumes from storage, so a partly used day carries over between
			// scene loads; clicks stored on another day do not count.
			clickCount = PlayerPrefs.GetString("DailyClicksDay") == Today ? PlayerPrefs.GetInt("DailyClicks") : 0;
			thisButton.interactable=true;
		}
		else{
			thisButton.interactable=false;
			// Already claimed today: the button hides itself, so Update never runs.
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Both axes get the same sine offset added every frame, so the drift is diagonal and
		// depends on frame rate.
		transform.position = new Vector3(transform.position.x + delta * Mathf.Sin(Time.time * Speed), transform.position.y + delta * Mathf.Sin(Time.time * Speed), transform.position.z);
	}

	public void Click(){
		clickCount++;
		PlayerPrefs.SetInt("DailyClicks", clickCount);
		PlayerPrefs.SetString("DailyClicksDay", System.DateTime.Today.ToString());
		// Reaching 15 stores today's date and resets the counter to 0, so the next day starts
		// fresh.
		if(clickCount>=15){PlayerPrefs.SetString("Day", System.DateTime.Today.ToString()); PlayerPrefs.SetInt("DailyClicks", 0); thisButton.interactable=false;}
		Instantiate(Puff, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		Instantiate(Squares, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);

	}
}
