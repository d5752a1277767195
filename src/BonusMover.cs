/*
 * Sends its object across the main camera view from a randomly chosen side, at a height between
 * 15% and 85% of the view, while pulsing its scale. On touching a Player-tagged object it spawns
 * each PickEffect prefab at its position and destroys itself.
 */
using UnityEngine;

public class BonusMover : MonoBehaviour {

	public float Xspeed;

	public GameObject[] PickEffect;

	private int LeftOrRight;
	private int LeftOrRightPos;
	
	// Use this for initialization
	void Start () {

		int LeftOrRightRand = Random.Range(0, 2);
		// LeftOrRight is the direction sign and LeftOrRightPos the starting viewport edge: 1
		// starts at the left edge moving right, and -1 starts at the right edge moving left.
		if (LeftOrRightRand == 1) {
			LeftOrRight = 1;
			LeftOrRightPos = 0;
		} else {
			LeftOrRight = -1;
			LeftOrRightPos = 1;
		}

		Vector3 mPos = Camera.main.ViewportToWorldPoint(new Vector3(LeftOrRightPos, Random.Range(0.15f, 0.85f), 1));

		// Pushes the start 2.5 units further outside the chosen edge.
		mPos.x-=2.5f*LeftOrRight;
		mPos.z = 2.5f;
		transform.position = mPos;
	}

	public float ScaleSpeed;
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(transform.position.x + Time.deltaTime * Xspeed*LeftOrRight, transform.position.y, transform.position.z);
		// The scale swings between 2.9 and 3.1 on x and y at a rate set by ScaleSpeed.
		transform.localScale = new Vector3(3f + Mathf.Sin(Time.time * ScaleSpeed)*0.1f, 3f + Mathf.Sin(Time.time * ScaleSpeed)*0.1f, 1f);
	}

	public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
			for(int i = 0; i < PickEffect.Length; i++){
				Instantiate(PickEffect[i], new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			}
            Destroy(this.gameObject);
        }
    }
}
