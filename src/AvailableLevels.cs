/*
 * Unlocks level and boss buttons from the completed-level count stored in PlayerPrefs under
 * HowManyLevels. Complete_level adds one to that count and reapplies the unlocking.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvailableLevels : MonoBehaviour {
	public Button[] Levels;
	public Button[] Bosses;
	int levels_int;

	public Sprite Completed;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Level_access()
	{
		levels_int = PlayerPrefs.GetInt("HowManyLevels");
		// This is integer division, so a count of 13 gives 1 and only the first boss button is
		// enabled.
		int level = levels_int / 7;
		if (Levels.Length > 0)
        {
            for (int i = 0; i < Levels.Length; i++)
            {
				// The button whose index equals the count is the next level, enabled but without
				// the Completed sprite. With a count of 3, buttons 0 to 3 are enabled and 0 to 2
				// show Completed.
				if (i <= levels_int) {
					Levels[i].interactable=true;
				}
				if (i < levels_int) {
					Levels[i].GetComponent<Image>().sprite = Completed;
				}
            }
        }
		// Every seven finished levels open the next boss.
		for (int i = 0; i < Bosses.Length; i++)
		{
			if (i < level) {
				Bosses[i].interactable=true;
			}
		}
	}

	public void Complete_level() {
		levels_int = PlayerPrefs.GetInt("HowManyLevels");
		levels_int++;
		PlayerPrefs.SetInt("HowManyLevels", levels_int);
		Level_access();
	}

}
