using UnityEngine;

/// <summary>
/// Mirrors the sprite to face the direction of motion.
/// </summary>
public class CharTurner : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        CurPos = transform.position.x;
        PrevPos = transform.position.x;
    }

    private float CurPos;
    private float PrevPos;

    // Update is called once per frame
    void Update()
    {
        CurPos = transform.position.x;

        // The 0.1 threshold ignores tiny jitter so the sprite does not flicker. PrevPos stays
        // where the threshold was last passed, so a slow drift adds up and still turns it.
        if (CurPos - PrevPos > 0.1f)
        {
            if (transform.localScale.x < 0)
            {
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
            }
        }
        if (CurPos - PrevPos < -0.1f)
        {
            if (transform.localScale.x > 0)
            {
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
            }
        }

        if (Mathf.Abs(CurPos - PrevPos) > 0.1f)
        {
            PrevPos = CurPos;
        }
    }
}
