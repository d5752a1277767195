using UnityEngine;

public class CharHandler : MonoBehaviour {
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Clamps the character horizontally to x in [-17, 17] after movement each frame.
        if (transform.position.x > 17)
        {
            transform.position = new Vector3(17, transform.position.y, transform.position.z);
        }
        if(transform.position.x < -17)
        {
            transform.position = new Vector3(-17, transform.position.y, transform.position.z);
        }
    }
}
