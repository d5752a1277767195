using UnityEngine;

public class CharChooseSpriteGame : MonoBehaviour {
	private int CharacterInt;
	public Sprite[] Chars;
	// Use this for initialization
	void OnEnable () {

		// This reads the index saved by SetChar, which defaults to 0. It must be a valid index
		// into this Chars array.
		CharacterInt = PlayerPrefs.GetInt ("character");
		this.gameObject.GetComponent<SpriteRenderer>().sprite = Chars[CharacterInt];
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}

}
