using UnityEngine;
using UnityEngine.UI;	// using in Button condition

/// <summary>
/// Shows the new character button only when crystals cover the price and some character is still
/// locked.
/// </summary>
public class HowManySquares : MonoBehaviour {
	public Button NewCharButton;	// store button in ending of finish panel
	public Button NewCharButtonEndLevel;	// store button on game scene
	public Button Play;	// play button
	int iForWhile;	// for iteration count
	public int HowManyChars;	// how many chars in game
	int HowManyOpenedChars;	// all opened chars
	public int ShowSpendInt;	// how many crystals you need for new char right now
	// Use this for initialization
	void OnEnable () {
		SquaresCheck();
	}
	public void SquaresCheck(){
		// Character 0 is always open, as CharChooseSprite has it, even if the chooser was never
		// opened; NewChar only draws the others.
		PlayerPrefs.SetInt("character0", 1);
		iForWhile=0;
		HowManyOpenedChars=0;
		// Adds the 0/1 flags "character0" to "character{HowManyChars-1}"; a missing key reads as
		// 0.
		while (iForWhile<HowManyChars){
				HowManyOpenedChars+=PlayerPrefs.GetInt("character"+iForWhile);
				iForWhile++;
		}
		if(PlayerPrefs.GetInt("SquareCount")>=ShowSpendInt && HowManyOpenedChars<HowManyChars){		// if crystals remain shows if all chars are not open
			// The active state of the Play button tells the start screen apart from the
			// end-of-game screen.
			if(Play.gameObject.activeSelf){// store button "who you have" on start scene
				NewCharButton.gameObject.SetActive(true);
			}
			else{	// store button on end game scene
				NewCharButtonEndLevel.gameObject.SetActive(true);
			}
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
