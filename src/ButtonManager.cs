/*
 * Handles menu and in-level buttons: reload and home with a smoke transition, opening external
 * pages, paging the level-menu camera, and ad requests through
 * PlatformControl.Instance.UnityCallAndroid. Ad results come back as flags on
 * PlatformControl.Instance, which Update polls, clears and routes to btnPowerAdCallBack or
 * nextAdCallBack. Paging works in two steps: btnRight or btnLeft stores a target and clears a
 * reached flag, and Update then steps the camera there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour
{
    public Vector3 rightPos;
    public Vector3 leftPos;
    /// <summary>
    /// reachedR and reachedL are false only while a pan toward rightPos or leftPos runs; btnRight
    /// and btnLeft each require both to be true, so only one pan runs at a time.
    /// </summary>
    public bool reachedR = true;
    public bool reachedL = true;

    public GameObject PowerPlane;
    bool Power;

    public bool IsLevelMenu = false;
    // Use this for initialization
    void Start ()
    {
        Power = true;
        gameMenuAd();
        gameAd();
    }

    public void gameMenuAd()
    {
        if (IsLevelMenu)
        {
            // Acts only when the stored counter is nonzero and even: it is then raised to the next
            // odd number and the GAMEMENU request is made, e.g. 2 becomes 3 with a request, while
            // 3 stays 3 with none.
            int loadNum = PlayerPrefs.GetInt("INTOLEVELMENU");
            if (loadNum != 0)
            {
                if (loadNum % 2 == 0)
                {
                    PlayerPrefs.SetInt("INTOLEVELMENU", ++loadNum);
                    PlatformControl.Instance.UnityCallAndroid(MSGTYPE.GAMEMENU, ADTYPE.INTER);
                }
            }
        }
    }

    public void gameAd()
    {
        // SELECTLEVEL holds the level number LevelSelection.OnMouseDown stored on the tap. Traced:
        // 3 is odd and gives INTER; 6 is even but below 8 and gives nothing; 8 and 12 give REWARD;
        // 10 fails the %4 test and gives nothing.
        if (PlayerPrefs.GetInt("SELECTLEVEL") != 0)
        {
            if (PlayerPrefs.GetInt("SELECTLEVEL") % 2 != 0)
            {
                PlatformControl.Instance.UnityCallAndroid(MSGTYPE.GAME, ADTYPE.INTER);
            }
            else
            {
                if (PlayerPrefs.GetInt("SELECTLEVEL") >= 8)
                {
                    if (PlayerPrefs.GetInt("SELECTLEVEL") % 4 == 0)
                    {
                        PlatformControl.Instance.UnityCallAndroid(MSGTYPE.GAME, ADTYPE.REWARD);
                    }
                }
            }

            // Resetting to 0 means a reload of the same scene with btnReload runs Start again
            // without repeating the request.
            PlayerPrefs.SetInt("SELECTLEVEL", 0);
        }
    }

    public void btnWatchVideo()
    {
        Debug.Log("Watch Video");
    }

    public void btnReload()
    {
        FindObjectOfType<AudioManager>().Swipe.Play();
        // The Smoky animator plays the transition, and Invoke delays the load by 0.2 s so the
        // trigger starts before the scene is replaced.
        GameObject.FindGameObjectWithTag("Smoky").GetComponentInChildren<Animator>().SetTrigger("SmokeInOut");
        Invoke("Rel", 0.2f);
    }

    void Rel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void btnHome()
    {
        FindObjectOfType<AudioManager>().Swipe.Play();
        GameObject.FindGameObjectWithTag("Smoky").GetComponentInChildren<Animator>().SetTrigger("SmokeInOut");
        Invoke("Hom", 0.2f);
    }

    void Hom()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void btnCreditsClose()
    {
        Time.timeScale = 1f;
        // GameObject.Find only returns active objects, so CreditsCanvas must be showing when this
        // is pressed.
        GameObject.Find("CreditsCanvas").SetActive(false);
    }
    public void btnMoreGames()
    {
        PlayerPrefs.SetInt("MoreGames", 1);
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
    }
    public void btnRateUs()
    {
        PlayerPrefs.SetInt("Rate Us", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    public void btnRight()
    {
        // Right paging is allowed while x is below 22.6: from 0 the camera steps through 5.625,
        // 11.25, 16.875 and 22.5, and from 22.5 it can still go to 28.125, after which the button
        // is refused. Left paging stops once x is 0.
        if (Camera.main.transform.position.x < 22.6f && reachedR && reachedL && !FindObjectOfType<LevelSelection>().moving)
        {
            FindObjectOfType<AudioManager>().Swipe.Play();
            rightPos = Camera.main.transform.position + new Vector3(5.625f, 0F, 0);
            reachedR = false;
        }
    }
    public void btnLeft()
    {
        if (Camera.main.transform.position.x > 0 && reachedL && reachedR && !FindObjectOfType<LevelSelection>().moving)
        {
            FindObjectOfType<AudioManager>().Swipe.Play();
            leftPos = Camera.main.transform.position + new Vector3(-5.625f, 0F, 0);
            reachedL = false;
        }
    }

    public void btnPower()
    {
        powerBtnAd();
    }

    /// <summary>
    /// Update calls this with no argument on the easy flag and with false on easy_noad; the false
    /// case does nothing.
    /// </summary>
    public void btnPowerAdCallBack(bool _powerUp = true)
    {
        if (_powerUp)
        {
            FindObjectOfType<AudioManager>().PowerUp.Play();
            Instantiate(PowerPlane, new Vector3(-8.5f, 2, -0.01f), Quaternion.Euler(new Vector3(0, 0, 8)));

            FindObjectOfType<PlayerScript>().PowerUp();
        }
    }

    public void powerBtnAd()
    {
        PlatformControl.Instance.UnityCallAndroid(MSGTYPE.EASY, ADTYPE.REWARD);
    }
    public void nextBtnAd()
    {
        PlatformControl.Instance.UnityCallAndroid(MSGTYPE.NEXT, ADTYPE.REWARD);
    }
    public void nextAdCallBack(bool _next)
    {
        if (_next)
        {
            FindObjectOfType<PlayerScript>().CompleteLevel();
            FindObjectOfType<AudioManager>().CompSound.Play();
            FindObjectOfType<AudioManager>().CompSound1.Play();
            FindObjectOfType<AudioManager>().Success.Play();
            // Writes the LOCK key for level number buildIndex − 1, which LockedLevels reads to
            // keep that unlocked level's ball tinted gray.
            PlayerPrefs.SetInt("LOCK" + (SceneManager.GetActiveScene().buildIndex - 1), 1);
        }
    }

    private void Update()
    {
        // Each flag is cleared before its callback, so one result is handled once; easy wins over
        // easy_noad in the same frame, while next is checked on its own.
        if (PlatformControl.Instance.easy)
        {
            PlatformControl.Instance.easy = false;
            btnPowerAdCallBack();
        }
        else if (PlatformControl.Instance.easy_noad)
        {
            PlatformControl.Instance.easy_noad = false;
            btnPowerAdCallBack(false);
        }

        if (PlatformControl.Instance.next)
        {
            PlatformControl.Instance.next = false;
            nextAdCallBack(true);
        }
        if (reachedR == false)
        {
            // MoveTowards steps 0.5 units per frame, not scaled by deltaTime, so a 5.625 pan takes
            // 12 frames; the last step returns rightPos exactly, which lets the equality test end
            // the pan.
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, rightPos, 0.5f);
            if (Camera.main.transform.position == rightPos)
            {
                reachedR = true;
            }
        }

        if (reachedL == false)
        {
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, leftPos, 0.5f);
            if (Camera.main.transform.position == leftPos)
            {
                reachedL = true;
            }
        }
    }
}
