using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spends crystals and unlocks a random locked character, then reveals it after 3 seconds.
/// </summary>
public class NewChar : MonoBehaviour
{
  public GameObject NewCharWaitEffect; // roll video
  public GameObject NewCharEffect; // effect for new char
  public GameObject NewCharacter; // new char
  public GameObject SetButtonNew; 
  public GameObject BackButtonNew;
  public int HowManyChars; // how many chars in game
  int NewCharacterInt; // number of new char
  int CurrentCharacterInt; // number of current char
  public Text SquareCountText; // ui text with crystal count
  int SquareInt; // crystal count
  public int ShowSpendInt; // how many crystals you need
  public AudioClip Reveal; // clip for new char sound
  public AudioSource audioI; // audio source

  void OnEnable () {
    SquareInt = PlayerPrefs.GetInt ("SquareCount"); // get current count of crystals
    // The price is taken before any check, so the count can go negative if this is enabled without
    // enough crystals.
    SquareInt -= ShowSpendInt;
    SquareCountText.text = SquareInt.ToString ();
    PlayerPrefs.SetInt ("SquareCount", SquareInt); // set new crystal count
    // The upper bound of the integer Range is excluded, so indices run 1 to HowManyChars−1 and
    // index 0 is never drawn.
    NewCharacterInt = Random.Range (1, HowManyChars);	// get new random char
    // Rerolls until it finds a locked character; with none left in range this loop never ends.
    while (PlayerPrefs.GetInt ("character" + NewCharacterInt.ToString ()) == 1) { // while new char open
      NewCharacterInt = Random.Range (1, HowManyChars);		// get new char
    }
    // Keeps the previous selection so SetCurrentChar2 can restore it.
    CurrentCharacterInt = PlayerPrefs.GetInt ("character");		// get current char
    PlayerPrefs.SetInt ("character" + NewCharacterInt.ToString (), 1); // open new char
    PlayerPrefs.SetInt ("character", NewCharacterInt); // set new char to current
    StartCoroutine (Roll ());
  }
  IEnumerator Roll () {
    Instantiate (NewCharWaitEffect);
    yield return new WaitForSeconds (3);
    audioI.PlayOneShot (Reveal, 0.7f); // sound
    Instantiate (NewCharEffect);
    SetButtonNew.gameObject.SetActive (true);
    BackButtonNew.gameObject.SetActive (true);
    NewCharacter.gameObject.SetActive (true);
  }

  /// <summary>
  /// Reverts the selection to the character chosen before the roll; the unlock stays.
  /// </summary>
  public void SetCurrentChar2 () { // null new char selection
    PlayerPrefs.SetInt ("character", CurrentCharacterInt);
  }

  // Update is called once per frame
  void Update () {

  }
}
