using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same unlock and reveal as NewChar, without spending crystals.
/// </summary>
public class NewCharFree : MonoBehaviour {
	public GameObject NewCharWaitEffect;	// roll video
	public GameObject NewCharEffect;	// effect for new char
	public GameObject NewCharacter;		// new char
	public GameObject SetButtonNew;
	public GameObject BackButtonNew;
	public int HowManyChars;	// how many chars in game
	int NewCharacterInt;	// number of new char
	int CurrentCharacterInt;	// number of current char
	public AudioClip Reveal;	// clip for new char sound
	public AudioSource audioI;	// audio source
	// Use this for initialization
	void OnEnable () {
		
		// Draws from 1 to HowManyChars−1 and rerolls while that character is already open; it
		// loops forever if all are open.
		NewCharacterInt = Random.Range(1,HowManyChars);
		while(PlayerPrefs.GetInt("character" + NewCharacterInt) == 1){
			NewCharacterInt = Random.Range(1,HowManyChars);
		}
		CurrentCharacterInt = PlayerPrefs.GetInt("character");
		PlayerPrefs.SetInt("character" + NewCharacterInt, 1);
		PlayerPrefs.SetInt("character", NewCharacterInt);
		StartCoroutine(Roll());
	}
	IEnumerator Roll(){
		Instantiate(NewCharWaitEffect);
		yield return new WaitForSeconds(3);
		audioI.PlayOneShot(Reveal, 0.7f);
		Instantiate(NewCharEffect);
		SetButtonNew.gameObject.SetActive(true);
		BackButtonNew.gameObject.SetActive(true);
		NewCharacter.gameObject.SetActive(true);
	}

	/// <summary>
	/// Restores the earlier selection and keeps the new character unlocked.
	/// </summary>
	public void SetCurrentChar2(){
		PlayerPrefs.SetInt("character", CurrentCharacterInt);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
