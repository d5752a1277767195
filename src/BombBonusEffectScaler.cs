/*
 * Plays the blast sound through the object tagged PlaySounds, then grows from scale 1 to 15 over
 * 0.8 seconds and destroys itself. While growing, it destroys any Enemy-tagged object that enters
 * its trigger.
 */
using UnityEngine;

public class BombBonusEffectScaler : MonoBehaviour
{

    public GameObject PlaySounds;

    public float ScaleSpeed;
    private float currentLerpTime;
    private float lerptime = 0.8f;

    // Use this for initialization
    void Start()
    {
        PlaySounds = GameObject.FindGameObjectWithTag("PlaySounds");
        PlaySounds.GetComponent<PlaySounds>().PlayBlast();
        transform.localScale = new Vector3(1f, 1f, 1f);

    }

    // Update is called once per frame
    void Update()
    {
        currentLerpTime += Time.deltaTime;
        if (currentLerpTime >= lerptime)
        {
            currentLerpTime = lerptime;
        }

        float perc = currentLerpTime / lerptime;
        // Sine easing starts fast and slows down: halfway through, perc is sin(π/4) ≈ 0.71, so the
        // scale is already about 10.9.
        perc = Mathf.Sin(perc * Mathf.PI * 0.5f);

        transform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(15f, 15f, 15f), perc);
        // Exact equality holds here because the time was clamped to lerptime above.
        if (currentLerpTime == lerptime)
        {
            Destroy(this.gameObject);
        }

    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            Destroy(other.gameObject);
        }
    }
}
