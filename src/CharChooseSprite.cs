/*
 * Shows one character at a time on a selection screen, using PlayerPrefs both for the chosen index
 * under "character" and for an unlock flag per index under "character" plus the index.
 */
using UnityEngine;
using UnityEngine.UI;
public class CharChooseSprite : MonoBehaviour {
	public Sprite[] Chars;
	private int CharacterInt;
	public Sprite Locked;
	public Button SetButton;
	public Text CharNumber ;

	// Use this for initialization
	void OnEnable () {
		// Character 0 is unlocked every time the screen opens; a missing "character" key reads as
		// 0.
		PlayerPrefs.SetInt ("character0", 1);
		CharacterInt = PlayerPrefs.GetInt ("character");
		this.gameObject.GetComponent<SpriteRenderer>().sprite = Chars[CharacterInt];
		SetButton.interactable = true;
		CharNumber.text = "#" + (CharacterInt + 1).ToString();
	}
	
	// Update is called once per frame
	void Update () {
		

	}
	public void NextChar(){
		CharacterInt ++;
		// Wraps around: with three characters, NextChar from index 2 goes to 0, and PrevChar from
		// 0 goes to 2.
		if (CharacterInt == Chars.Length) {
			CharacterInt = 0;
		}
		// A flag of 0, which an unset key also returns, shows the Locked sprite and blocks
		// choosing it.
		if (PlayerPrefs.GetInt ("character" + CharacterInt.ToString ()) == 0) {
			SetButton.interactable = false;
			this.gameObject.GetComponent<SpriteRenderer>().sprite = Locked;
			CharNumber.text = "#" + (CharacterInt + 1).ToString();
		} else {
			SetButton.interactable = true;
			this.gameObject.GetComponent<SpriteRenderer>().sprite = Chars[CharacterInt];
			CharNumber.text = "#" + (CharacterInt + 1).ToString();
		}
	}
	public void PrevChar(){
		CharacterInt = CharacterInt - 1;
		if (CharacterInt < 0) {
			CharacterInt =Chars.Length -1;
		}
		if (PlayerPrefs.GetInt ("character" + CharacterInt.ToString ()) == 0) {
			SetButton.interactable = false;
			this.gameObject.GetComponent<SpriteRenderer>().sprite =  Locked;
			CharNumber.text = "#" + (CharacterInt + 1).ToString();
		} else {
			SetButton.interactable = true;
			this.gameObject.GetComponent<SpriteRenderer>().sprite = Chars[CharacterInt];
			CharNumber.text = "#" + (CharacterInt + 1).ToString();
		}
	}
	public void SetChar(){
		PlayerPrefs.SetInt ("character" , CharacterInt);
	}
	public void ResetChar(){
	
			// Only the stored flag changes; sprite and button stay as they are until the next
			// NextChar, PrevChar or OnEnable.
			PlayerPrefs.SetInt ("character" + CharacterInt.ToString (), 0);
		}
	

	public void OpenChar(){
		PlayerPrefs.SetInt ("character" + CharacterInt.ToString (), 1);
	}
}
