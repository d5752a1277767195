using UnityEngine;

public class CircleBonusTimer : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }


    private float Timer;
    public Transform Bar;
    void OnEnable()
    {
        // 15 s matches BonusAllowed in CharContactSome, so the ring empties as the bonus ends.
        Timer = 15f;
    }

    // Update is called once per frame
    void Update()
    {
        Timer -= Time.deltaTime;

        if (Timer > 0)
        {
            // Fill goes from 1 down to 0; at 7.5 s left it shows 0.5.
            Bar.GetComponent<UnityEngine.UI.Image>().fillAmount = Timer / 15;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
