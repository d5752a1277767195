/*
 * Moves a spawned circle: it starts just past the top edge, or the bottom edge when Reverse is
 * set, at a random horizontal spot. It then moves vertically at Yspeed while swaying and pulsing
 * in size, and bursts when it meets the player or a bomb effect.
 */
using UnityEngine;

public class CircleMover : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        if (Reverse)
        {
            TopOrBottomPos = 0;
            TopOrBottom = -1;
        }
        else
        {
            TopOrBottomPos = 1;
            TopOrBottom = 1;
        }

        // Viewport x from 0.15 to 0.85 keeps it away from the sides; the 2.5 units added next
        // place it outside the chosen edge.
        Vector3 CharCirclePosition = Camera.main.ViewportToWorldPoint(new Vector3(Random.Range(0.15f, 0.85f), TopOrBottomPos, 1));
        CharCirclePosition.y += 2.5f * TopOrBottom;
        CharCirclePosition.z = 2.5f;
        transform.position = CharCirclePosition;
        StartXPos = CharCirclePosition.x;
    }

    public float Yspeed;
    private float StartXPos;

    public float delta;
    public float Xspeed;

    public float ScaleSpeed;

    public bool Reverse;
    private int TopOrBottomPos;
    private int TopOrBottom;

    public GameObject BlastEffect;

    // Update is called once per frame
    void Update()
    {

        transform.position = new Vector3(StartXPos + delta * Mathf.Sin(Time.time * Xspeed), transform.position.y - Time.deltaTime * Yspeed, transform.position.z);

        // The scale swings between 0.85 and 4.35 (2.6 ± 1.75).
        transform.localScale = new Vector3(2.6f + Mathf.Sin(Time.time * ScaleSpeed) * 1.75f, 2.6f + Mathf.Sin(Time.time * ScaleSpeed) * 1.75f, 1f);
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("BombBonusEffect"))
        {
            Instantiate(BlastEffect, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);

            Destroy(gameObject);
        }
    }
}
