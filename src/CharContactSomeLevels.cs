/*
 * Handles the player character's collisions in level mode and ends the level in one of five ways.
 * OnTriggerEnter2D picks one outcome by tag: enemy hits go to Loss, the finish to Win or, on the
 * final level, WinLast, boss objects to BossLoss and the boss finish to BossWin. Each ending
 * spawns an effect where the character is, switches off play objects, destroys some leftover
 * tagged objects, reactivates ParallaxReturner and a sound object, shows its own UI and
 * deactivates this object. Win and WinLast also advance the saved level progress and, on every
 * third level, may offer a new character.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class CharContactSomeLevels : MonoBehaviour
{
    public GameObject Spawner;
    public GameObject Line;
    public GameObject FingerLeft;
    public GameObject FingerRight;
    public GameObject ParallaxReturner;
    public GameObject CharBlast;
    public GameObject CharBlastFinish;
    public GameObject TriCatcher;

    /// <summary>
    /// Total level count, compared with the saved CurrentLevel to detect the last level. It is a
    /// separate value from the PlayerPrefs key "HowManyLevels".
    /// </summary>
    public int HowManyLevels;
    /// <summary>
    /// Number of characters, read as keys character0 up to character(HowManyChars - 1).
    /// </summary>
    public int HowManyChars;

    /// <summary>
    /// Scratch values for the character count in Win and WinLast, reset before each use.
    /// </summary>
    private int iForWhile;
    private int HowManyOpenedChars;

    public GameObject[] Errors;
    public GameObject[] Rate;

    public GameObject[] UIButtonsWin;
    public GameObject[] UIButtonsLoss;
    /// <summary>
    /// Index 0 is the main button for its ending; index 1 is an extra button shown only when that
    /// ending's condition holds.
    /// </summary>
    public GameObject[] UIButtonsWinLast;

    public GameObject UIButtonsLossBoss;
    public GameObject UIButtonsWinBoss;

    public GameObject BlastSound;
    public GameObject FinishSound;

    public AudioClip Tri;
    public AudioClip EnemyBlast;
    public AudioSource audioI;

    /// <summary>
    /// Filled by the tag searches in the ending methods; they carry nothing between calls.
    /// </summary>
    private GameObject[] Tris;
    private GameObject[] Enemies;
    private GameObject[] BossPart;
    private GameObject[] BossMain;
    private GameObject[] BossShooter;
    private GameObject[] Bullet;
    private GameObject[] BossHazard;
    private GameObject[] Effects;
    private GameObject[] Finish;
    private GameObject[] FinishBoss;



    /// <summary>
    /// The else-if chain handles one tag per contact, in this order. A Tri contact only plays a
    /// sound here.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            Loss();
        }
        else if (other.gameObject.CompareTag("Finish"))
        {
            // With HowManyLevels 10, reaching the finish on CurrentLevel 9 goes to WinLast, and on
            // 8 it goes to Win.
            if (HowManyLevels == PlayerPrefs.GetInt("CurrentLevel") + 1)
            {
                WinLast();
            }
            else
            {
                Win();
            }
        }
        else if (other.gameObject.CompareTag("Tri"))
        {
            audioI.PlayOneShot(Tri, 0.7f);
        }
        else if (other.gameObject.CompareTag("BossPart") || other.gameObject.CompareTag("BossMain") 
            || other.gameObject.CompareTag("BossHazard"))
        {
            // Touching a boss part, the boss itself or a boss hazard ends a boss fight as a loss.
            BossLoss();
        }
        else if (other.gameObject.CompareTag("FinishBoss"))
        {
            BossWin();
        }
    }

    /// <summary>
    /// Win on a level that is not the last: it clears the field, shows the win UI, records progress
    /// and may show the rate prompt.
    /// </summary>
    public void Win()
    {
        Instantiate(CharBlastFinish, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);

        Spawner.gameObject.SetActive(false);
        Line.gameObject.SetActive(false);
        FingerLeft.gameObject.SetActive(false);
        FingerRight.gameObject.SetActive(false);
        TriCatcher.gameObject.SetActive(false);

        if (Errors.Length > 0)
        {
            for (int ii = 0; ii < Errors.Length; ii++)
            {
                Errors[ii].gameObject.SetActive(false);
            }
        }
        // Leftover triangles, enemies, effects and finish markers are destroyed, so none of the
        // active ones remain when the win UI shows.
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
        Finish = GameObject.FindGameObjectsWithTag("Finish");
        if (Finish.Length > 0)
        {
            for (int ii = 0; ii < Finish.Length; ii++)
            {
                Destroy(Finish[ii]);
            }
        }
        ParallaxReturner.gameObject.SetActive(true);
        FinishSound.gameObject.SetActive(true);

        UIButtonsWin[0].gameObject.SetActive(true);

        // Progress moves only when the level just won is the furthest one reached. A stored 4 with
        // CurrentLevel 4 becomes 5, while replaying level 2 changes nothing.
        if (PlayerPrefs.GetInt("HowManyLevels") == PlayerPrefs.GetInt("CurrentLevel"))
        {
            var curVal = PlayerPrefs.GetInt("HowManyLevels");
            curVal++;
            PlayerPrefs.SetInt("HowManyLevels", curVal);

            // Every third level by index, 0 included, checks whether any character is still
            // closed.
            if(PlayerPrefs.GetInt("CurrentLevel") % 3 == 0)
            {
                // Character 0 is always open, as CharChooseSprite has it; NewCharFree only draws
                // the others.
                PlayerPrefs.SetInt("character0", 1);
                iForWhile = 0;
                HowManyOpenedChars = 0;
                // Sums the 0/1 flags character0 to character(HowManyChars - 1). With HowManyChars
                // 6 and four open, the sum is 4, so UIButtonsWin[1] is shown.
                while (iForWhile < HowManyChars)
                {
                    HowManyOpenedChars += PlayerPrefs.GetInt("character" + iForWhile);
                    iForWhile++;
                }
                if (HowManyOpenedChars < HowManyChars)
                {
                    UIButtonsWin[1].gameObject.SetActive(true);
                }
            }
        }

        // Shown once only: RateShow is set to 1 before the Rate objects appear, so later wins on
        // level 5 skip it.
        if(PlayerPrefs.GetInt("CurrentLevel") == 5 && PlayerPrefs.GetInt("RateShow") == 0)
        {
            PlayerPrefs.SetInt("RateShow", 1);
            if (Rate.Length > 0)
            {
                for (int ii = 0; ii < Rate.Length; ii++)
                {
                    Rate[ii].gameObject.SetActive(true);
                }
            }
        }
        // Deactivating the character also disables its collider, so no further trigger ends the
        // level a second time.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Same clean-up and progress step as Win, but it shows the UIButtonsWinLast set and has no
    /// rate prompt.
    /// </summary>
    public void WinLast()
    {
        Instantiate(CharBlastFinish, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);

        Spawner.gameObject.SetActive(false);
        Line.gameObject.SetActive(false);
        FingerLeft.gameObject.SetActive(false);
        FingerRight.gameObject.SetActive(false);
        TriCatcher.gameObject.SetActive(false);

        if (Errors.Length > 0)
        {
            for (int ii = 0; ii < Errors.Length; ii++)
            {
                Errors[ii].gameObject.SetActive(false);
            }
        }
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
        Finish = GameObject.FindGameObjectsWithTag("Finish");
        if (Finish.Length > 0)
        {
            for (int ii = 0; ii < Finish.Length; ii++)
            {
                Destroy(Finish[ii]);
            }
        }
        ParallaxReturner.gameObject.SetActive(true);
        FinishSound.gameObject.SetActive(true);

        UIButtonsWinLast[0].gameObject.SetActive(true);
        
        // Same progress rule as Win. Here the stored value is CurrentLevel, which equals
        // HowManyLevels - 1, so the bump takes it to HowManyLevels.
        if (PlayerPrefs.GetInt("HowManyLevels") == PlayerPrefs.GetInt("CurrentLevel"))
        {
            var curVal = PlayerPrefs.GetInt("HowManyLevels");
            curVal++;
            PlayerPrefs.SetInt("HowManyLevels", curVal);

            if (PlayerPrefs.GetInt("CurrentLevel") % 3 == 0)
            {
                PlayerPrefs.SetInt("character0", 1);
                iForWhile = 0;
                HowManyOpenedChars = 0;
                while (iForWhile < HowManyChars)
                {
                    HowManyOpenedChars += PlayerPrefs.GetInt("character" + iForWhile);
                    iForWhile++;
                }
                if (HowManyOpenedChars < HowManyChars)
                {
                    // Shown only if the flag sum leaves at least one character closed.
                    UIButtonsWinLast[1].gameObject.SetActive(true);
                }
            }
        }
        
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Loss on a regular level: the same clean-up as Win, but with the blast effect and sound and
    /// no PlayerPrefs change.
    /// </summary>
    public void Loss()
    {
        Instantiate(CharBlast, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);

        Spawner.gameObject.SetActive(false);
        Line.gameObject.SetActive(false);
        FingerLeft.gameObject.SetActive(false);
        FingerRight.gameObject.SetActive(false);
        TriCatcher.gameObject.SetActive(false);

        if (Errors.Length > 0)
        {
            for (int ii = 0; ii < Errors.Length; ii++)
            {
                Errors[ii].gameObject.SetActive(false);
            }
        }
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
        Finish = GameObject.FindGameObjectsWithTag("Finish");
        if (Finish.Length > 0)
        {
            for (int ii = 0; ii < Finish.Length; ii++)
            {
                Destroy(Finish[ii]);
            }
        }
        ParallaxReturner.gameObject.SetActive(true);
        BlastSound.gameObject.SetActive(true);

        UIButtonsLoss[0].gameObject.SetActive(true);

        // The second loss button needs a ready rewarded video ad. Otherwise it is switched off
        // explicitly, so one left active from an earlier call does not stay visible.
        if(Advertisement.IsReady("rewardedVideo"))
        {
            UIButtonsLoss[1].gameObject.SetActive(true);
        }
        else
        {
            UIButtonsLoss[1].gameObject.SetActive(false);
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Loss in a boss fight: destroys only boss objects, bullets and effects. It leaves Spawner and
    /// the Errors objects as they are and shows a single boss-loss UI object.
    /// </summary>
    public void BossLoss()
    {
        Instantiate(CharBlast, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);

        Line.gameObject.SetActive(false);
        FingerLeft.gameObject.SetActive(false);
        FingerRight.gameObject.SetActive(false);
        TriCatcher.gameObject.SetActive(false);

        BossPart = GameObject.FindGameObjectsWithTag("BossPart");
        if (BossPart.Length > 0)
        {
            for (int ii = 0; ii < BossPart.Length; ii++)
            {
                Destroy(BossPart[ii]);
            }
        }
        BossMain = GameObject.FindGameObjectsWithTag("BossMain");
        if (BossMain.Length > 0)
        {
            for (int ii = 0; ii < BossMain.Length; ii++)
            {
                Destroy(BossMain[ii]);
            }
        }
        BossShooter = GameObject.FindGameObjectsWithTag("BossShooter");
        if (BossShooter.Length > 0)
        {
            for (int ii = 0; ii < BossShooter.Length; ii++)
            {
                Destroy(BossShooter[ii]);
            }
        }
        Bullet = GameObject.FindGameObjectsWithTag("Bullet");
        if (Bullet.Length > 0)
        {
            for (int ii = 0; ii < Bullet.Length; ii++)
            {
                Destroy(Bullet[ii]);
            }
        }
        BossHazard = GameObject.FindGameObjectsWithTag("BossHazard");
        if (BossHazard.Length > 0)
        {
            for (int ii = 0; ii < BossHazard.Length; ii++)
            {
                Destroy(BossHazard[ii]);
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
        ParallaxReturner.gameObject.SetActive(true);
        BlastSound.gameObject.SetActive(true);

        UIButtonsLossBoss.gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Win in a boss fight: destroys only effects and the boss finish marker, changes no saved
    /// progress and shows the boss-win UI.
    /// </summary>
    public void BossWin()
    {
        Instantiate(CharBlastFinish, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);

        Spawner.gameObject.SetActive(false);
        Line.gameObject.SetActive(false);
        FingerLeft.gameObject.SetActive(false);
        FingerRight.gameObject.SetActive(false);
        TriCatcher.gameObject.SetActive(false);


        Effects = GameObject.FindGameObjectsWithTag("Effect");
        if (Effects.Length > 0)
        {
            for (int ii = 0; ii < Effects.Length; ii++)
            {
                Destroy(Effects[ii]);
            }
        }
        FinishBoss = GameObject.FindGameObjectsWithTag("FinishBoss");
        if (FinishBoss.Length > 0)
        {
            for (int ii = 0; ii < FinishBoss.Length; ii++)
            {
                Destroy(FinishBoss[ii]);
            }
        }
        ParallaxReturner.gameObject.SetActive(true);
        FinishSound.gameObject.SetActive(true);
        
        UIButtonsWinBoss.gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
