using UnityEngine;
using UnityEngine.UI;

public class Quit : MonoBehaviour
{
  /// <summary>
  /// The Escape key triggers the first tagged back button when there is one, otherwise it quits.
  /// </summary>
  private GameObject[] BackButtons;  // array for back buttons on scene

  // Update is called once per frame
  void Update () {
    if (Input.GetKeyDown (KeyCode.Escape)) {
      BackButtons = GameObject.FindGameObjectsWithTag ("BackButton");
      if (BackButtons.Length > 0) {	// if scene include back buttons
        // for button simulate click
        BackButtons[0].GetComponent<Button>().onClick.Invoke();
      } else {
        Application.Quit ();
      }
    }
  }
}
