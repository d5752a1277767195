using UnityEngine;

public class DisableDefaultInput : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Turns off the standalone input module on this object, so that event system stops routing UI
	/// input.
	/// </summary>
	public void Disable(){
		GetComponent <UnityEngine.EventSystems.StandaloneInputModule>().enabled = false;
	}
}
