/*
 * Handles the player character's collisions in the endless mode. Pickups play a sound and switch
 * on a bonus flag and its countdown UI, triangles add score, squares add to a saved count, and
 * touching an enemy without protection ends the run through Loss. The timed flags x2, shield,
 * invulnerability and magnifier share one timer in Update, so those still on are cleared together
 * once that timer passes 15 s. Loss tears down the play field, writes score, best and square count
 * to PlayerPrefs, shows the end-of-run UI and deactivates this object, and OnEnable resets the run
 * state when it is switched on again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharContactSome : MonoBehaviour
{
    public GameObject Spawner;
    public GameObject Line;
    public GameObject FingerLeft;
    public GameObject FingerRight;
    public GameObject ParallaxReturner;
    public GameObject CharBlast;
    public GameObject TriCatcher;
    public GameObject ScoreGameTextObj;

    public GameObject[] Errors;
    public GameObject[] UIButtons;
    public GameObject[] UITexts;
    public GameObject[] Scripts;
    public GameObject[] BonusTimers;

    public GameObject BlastSound;

    public Text SquareCountText;
    public Text ScoreGameText;

    public AudioClip Tri;
    public AudioClip Square;
    public AudioClip EnemyBlast;
    public AudioSource audioI;

    /// <summary>
    /// Filled only by the tag searches in Loss; they carry nothing between runs.
    /// </summary>
    private GameObject[] Tris;
    private GameObject[] Enemies;
    private GameObject[] Effects;
    private GameObject[] Squares;
    private GameObject[] SlowMo;
    private GameObject[] x2;
    private GameObject[] Shield;
    private GameObject[] Invul;
    private GameObject[] BombBonus;
    private GameObject[] Magnifier;

    /// <summary>
    /// Score of the current run; PlayerPrefs "Score" gets 0 at the start and this final value in
    /// Loss.
    /// </summary>
    private int ScoreInt;
    /// <summary>
    /// Square total carried across runs: loaded in OnEnable, incremented on pickups and written
    /// back only in Loss.
    /// </summary>
    private int SquareInt;

    public Rigidbody2D rb;

    /// <summary>
    /// Either 0 or 1, added on top of each triangle's point, so x2 makes a triangle worth 2.
    /// </summary>
    private int DoubleScoreInt;

    /// <summary>
    /// Seconds the one shared countdown has run; it advances while the x2, shield, invulnerability
    /// or magnifier flag is on, and passing BonusAllowed clears them all at once.
    /// </summary>
    private float BonusTimer;
    private float BonusAllowed = 15f;

    /// <summary>
    /// ShieldInt, InvulInt and MagnifierInt are 0/1 flags set by pickups and cleared by the shared
    /// timer.
    /// </summary>
    private int ShieldInt;
    private int InvulInt;

    private int MagnifierInt;

    /// <summary>
    /// Its connectedAnchor moves with the magnifier scale: 0.463 at normal size, 0.301 while
    /// shrunk.
    /// </summary>
    public SliderJoint2D SJ;



    /// <summary>
    /// Runs on every activation, so each run starts from the normal scale and anchor with score,
    /// x2, shield, magnifier and timer at zero.
    /// </summary>
    void OnEnable()
    {
        SJ.connectedAnchor = new Vector2(0f, 0.463f);
        transform.localScale = new Vector3(2.0f, 2.0f, 1.0f);

        DoubleScoreInt = 0;
        BonusTimer = 0f;

        ScoreInt = 0;

        ShieldInt = 0;

        MagnifierInt = 0;


        // Stores 0 at once, so "Score" in PlayerPrefs holds 0 until Loss writes the final value.
        PlayerPrefs.SetInt("Score", ScoreInt);
        ScoreGameText.text = ScoreInt.ToString();

        // Picks up the total saved by the last Loss; the square text is only refreshed on the next
        // square pickup.
        SquareInt = PlayerPrefs.GetInt("SquareCount");
    }

    void Update()
    {
        // The else-if chain adds deltaTime at most once per frame however many bonuses are on.
        // Picking a bonus up does not reset the timer, so with x2 taken at 0 s and invulnerability
        // at 10 s, both end just after 15 s.
        if (DoubleScoreInt == 1)
        {
            BonusTimer += Time.deltaTime;
        }
        else if (ShieldInt == 1)
        {
            BonusTimer += Time.deltaTime;
        }
        else if (InvulInt == 1)
        {
            BonusTimer += Time.deltaTime;
        }
        else if (MagnifierInt == 1)
        {
            BonusTimer += Time.deltaTime;
        }

        // At expiry every flag is cleared, not only the one that started the count. Slow motion is
        // not part of this timer; this class restores the time scale only in Loss.
        if (BonusTimer > BonusAllowed)
        {
            BonusTimer = 0f;
            DoubleScoreInt = 0;
            ShieldInt = 0;
            InvulInt = 0;
            if (MagnifierInt == 1)
            {
                MagnifierInt = 0;
                // Dividing by 0.65 undoes the pickup's multiply and keeps the sign CharTurner set:
                // -1.3 becomes -2.
                transform.localScale = new Vector3(transform.localScale.x / 0.65f, transform.localScale.y / 0.65f, transform.localScale.z);
                SJ.connectedAnchor = new Vector2(0f, 0.463f);
            }
        }
    }

    /// <summary>
    /// The checks are separate ifs, so one contact can match several; an enemy hit while both
    /// shield and invulnerability are on plays the blast twice and still uses up the shield.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        // Only an enemy hit with neither shield nor invulnerability ends the run.
        if (other.gameObject.CompareTag("Enemy") && ShieldInt == 0 && InvulInt == 0)
        {
            Loss();
        }

        if (other.gameObject.CompareTag("Enemy") && InvulInt == 1)
        {
            audioI.PlayOneShot(EnemyBlast, 0.55f);
        }

        if (other.gameObject.CompareTag("Enemy") && ShieldInt == 1)
        {
            audioI.PlayOneShot(EnemyBlast, 0.55f);
            // Using the shield also resets the shared timer, which gives any other bonus that was
            // sharing it a fresh 15 s.
            BonusTimer = 0;
            ShieldInt = 0;
            BonusTimers[2].gameObject.SetActive(false);
        }

        if (other.gameObject.CompareTag("Square"))
        {
            audioI.PlayOneShot(Square, 0.7f);
            // The new total is persisted only when Loss runs.
            SquareInt++;
            SquareCountText.text = SquareInt.ToString();
        }

        if (other.gameObject.CompareTag("SlowMo"))
        {
            audioI.PlayOneShot(Square, 0.7f);
            BonusTimers[0].gameObject.SetActive(true);
            // Halving timeScale slows the game; fixedDeltaTime is scaled with it (0.02 × 0.5 =
            // 0.01), so physics still steps 50 times per real second. Gravity on rb is raised to
            // 15.
            rb.gravityScale = 15;
            Time.timeScale = 0.5f;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
        }

        if (other.gameObject.CompareTag("x2"))
        {
            audioI.PlayOneShot(Square, 0.7f);
            BonusTimers[1].gameObject.SetActive(true);
            // Taking x2 again while it is on leaves the running timer as it is, so it does not
            // lengthen the bonus.
            DoubleScoreInt = 1;
        }
        if (other.gameObject.CompareTag("Shield"))
        {
            audioI.PlayOneShot(Square, 0.7f);
            BonusTimers[2].gameObject.SetActive(true);
            ShieldInt = 1;
        }

        if (other.gameObject.CompareTag("Invul"))
        {
            audioI.PlayOneShot(Square, 0.7f);
            BonusTimers[3].gameObject.SetActive(true);
            InvulInt = 1;
        }

        if (other.gameObject.CompareTag("Magnifier"))
        {
            audioI.PlayOneShot(Square, 0.7f);
            BonusTimers[4].gameObject.SetActive(true);
            // Scale is multiplied, not set, so the facing CharTurner gave it stays. A second
            // magnifier while one is active does not shrink again, as expiry divides only once.
            if (MagnifierInt == 0)
            {
                transform.localScale = new Vector3(transform.localScale.x * 0.65f, transform.localScale.y * 0.65f, transform.localScale.z);
            }
            // The anchor follows the smaller scale; it goes back to 0.463 on expiry and in
            // OnEnable.
            SJ.connectedAnchor = new Vector2(0f, 0.301f);
            MagnifierInt = 1;
        }

        if (other.gameObject.CompareTag("Tri"))
        {
            audioI.PlayOneShot(Tri, 0.7f);
            ScoreInt++;
            // With DoubleScoreInt at 0 or 1, each triangle gives 1 point, or 2 under x2.
            ScoreInt += DoubleScoreInt;
            ScoreGameText.text = ScoreInt.ToString();
        }
    }


    /// <summary>
    /// Ends the run. The effect is spawned at the character's position first, then play objects are
    /// switched off and spawned objects are destroyed by tag. Results are saved, the end-of-run UI
    /// is shown and time is restored before the object deactivates itself.
    /// </summary>
    public void Loss()
    {
        Instantiate(CharBlast, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);

        Spawner.gameObject.SetActive(false);
        Line.gameObject.SetActive(false);
        FingerLeft.gameObject.SetActive(false);
        FingerRight.gameObject.SetActive(false);
        TriCatcher.gameObject.SetActive(false);
        ScoreGameTextObj.gameObject.SetActive(false);
        if (Errors.Length > 0)
        {
            for (int ii = 0; ii < Errors.Length; ii++)
            {
                Errors[ii].gameObject.SetActive(false);
            }
        }
        if (BonusTimers.Length > 0)
        {
            for (int ii = 0; ii < BonusTimers.Length; ii++)
            {
                BonusTimers[ii].gameObject.SetActive(false);
            }
        }
        // FindGameObjectsWithTag returns only active objects, so inactive tagged objects are not
        // destroyed by these loops.
        Tris = GameObject.FindGameObjectsWithTag("Tri");
        if (Tris.Length > 0)
        {
            for (int ii = 0; ii < Tris.Length; ii++)
            {
                Destroy(Tris[ii]);
            }
        }
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");
        if (Enemies.Length > 0)
        {
            for (int ii = 0; ii < Enemies.Length; ii++)
            {
                Destroy(Enemies[ii]);
            }
        }
        Effects = GameObject.FindGameObjectsWithTag("Effect");
        if (Effects.Length > 0)
        {
            for (int ii = 0; ii < Effects.Length; ii++)
            {
                Destroy(Effects[ii]);
            }
        }
        Squares = GameObject.FindGameObjectsWithTag("Square");
        if (Squares.Length > 0)
        {
            for (int ii = 0; ii < Squares.Length; ii++)
            {
                Destroy(Squares[ii]);
            }
        }
        SlowMo = GameObject.FindGameObjectsWithTag("SlowMo");
        if (SlowMo.Length > 0)
        {
            for (int ii = 0; ii < SlowMo.Length; ii++)
            {
                Destroy(SlowMo[ii]);
            }
        }
        x2 = GameObject.FindGameObjectsWithTag("x2");
        if (x2.Length > 0)
        {
            for (int ii = 0; ii < x2.Length; ii++)
            {
                Destroy(x2[ii]);
            }
        }
        Shield = GameObject.FindGameObjectsWithTag("Shield");
        if (Shield.Length > 0)
        {
            for (int ii = 0; ii < Shield.Length; ii++)
            {
                Destroy(Shield[ii]);
            }
        }
        Invul = GameObject.FindGameObjectsWithTag("Invul");
        if (Invul.Length > 0)
        {
            for (int ii = 0; ii < Invul.Length; ii++)
            {
                Destroy(Invul[ii]);
            }
        }
        BombBonus = GameObject.FindGameObjectsWithTag("BombBonus");
        if (BombBonus.Length > 0)
        {
            for (int ii = 0; ii < BombBonus.Length; ii++)
            {
                Destroy(BombBonus[ii]);
            }
        }
        Magnifier = GameObject.FindGameObjectsWithTag("Magnifier");
        if (Magnifier.Length > 0)
        {
            for (int ii = 0; ii < Magnifier.Length; ii++)
            {
                Destroy(Magnifier[ii]);
            }
        }
        // Final score for the run. Best is raised only when beaten, so afterwards it holds the
        // larger of the two.
        PlayerPrefs.SetInt("Score", ScoreInt);

        if(ScoreInt > PlayerPrefs.GetInt("Best"))
        {
            PlayerPrefs.SetInt("Best", ScoreInt);
        }

        // Reports the stored best, not this run's score; the callback does nothing with the
        // result.
        Social.ReportScore(PlayerPrefs.GetInt("Best"), "LEADERBOARD_ID_PLACEHOLDER", success =>
        {
            return;
        });

        PlayerPrefs.SetInt("SquareCount", SquareInt);

        ParallaxReturner.gameObject.SetActive(true);
        BlastSound.gameObject.SetActive(true);
        if (UIButtons.Length > 0)
        {
            for (int ii = 0; ii < UIButtons.Length; ii++)
            {
                UIButtons[ii].gameObject.SetActive(true);
            }
        }
        if (UITexts.Length > 0)
        {
            for (int ii = 0; ii < UITexts.Length; ii++)
            {
                UITexts[ii].gameObject.SetActive(true);
            }
        }
        if (Scripts.Length > 0)
        {
            for (int ii = 0; ii < Scripts.Length; ii++)
            {
                Scripts[ii].gameObject.SetActive(true);
            }
        }
        // Restores normal speed and physics step in case slow motion was active.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;
        // Deactivating also disables the collider, so no more triggers arrive, and the next
        // activation runs OnEnable to reset the run.
        gameObject.SetActive(false);
    }
}
