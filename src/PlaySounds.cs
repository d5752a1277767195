using UnityEngine;

public class PlaySounds : MonoBehaviour {

public AudioClip Blast;		// blast effect audioclip
public AudioClip EnemyBlast;	// enemy blast effect audioclip
public AudioSource audioI;	// audioSource

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void PlayBlast(){
		// Both blasts play at 55% volume as one-shots, so overlapping sounds do not cut each other
		// off.
		audioI.PlayOneShot(Blast, 0.55f);
	}

	public void PlayEnemyBlast(){
		audioI.PlayOneShot(EnemyBlast, 0.55f);
	}
}
