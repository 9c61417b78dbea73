using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of shared/JOBS.md, from the start.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void LaunchAsksForTheAdsHoldsLevelMenuAndAnimatesTheMenu()
    {
        string printed = Launch("wait 2");

        // One Contains over the joined text, so these four lines must appear adjacent and in this
        // order.
        Assert.Contains("ad request: HIDELOGO NONE\nad request: HIDELOGO INTER\nsound: Music\nad request: GAMEHALL BANNER\n", printed);
        Assert.Equal("MainMenu", Scene);
        Assert.NotNull(Get<SpriteRenderer>("BG").sprite);
        Assert.Equal(new Vector3(2, 3, 0), Find("PowerPlane").transform.position);
        // The last argument of Assert.Equal is the number of decimal places compared, so 5 only
        // has to match to one place.
        Assert.Equal(5, Find("CourtP").transform.eulerAngles.z, 1);
        Assert.Equal(0.6f, Find("Title").transform.localScale.x, 3);
    }

    [Fact]
    public void MenuBallDropsItsHandsAndOpensLevelMenuAtTheGoal()
    {
        Launch("wait 1");

        Assert.Contains("sound: BallFall\nsound: ButtonTap\n", Do("tap Ball", "wait 0.5"));
        foreach (GameObject hand in Get<MainMenuScript>("Ball").hand)
        {
            Assert.Equal(RigidbodyType2D.Dynamic, hand.GetComponent<Rigidbody2D>().bodyType);
            Assert.True(hand.GetComponent<SpriteRenderer>().color.a < 0.5f);
        }
        // Touching the goal starts the smoke, but the scene is still MainMenu after 0.5 s; the
        // load follows in the next 0.1 s.
        Assert.Contains("sound: CompSound1\nsound: Spring\nanimation: Smoke SmokeIn\n", Do("touch Ball Goal", "wait 0.5"));
        Assert.True(GameObject.Find("Effects"));
        Assert.Equal("MainMenu", Scene);
        Assert.Contains("animation: Smoke SmokeOut\nscene loaded: LevelMenu\n", Do("wait 0.1"));
        // Found by path after the load, so the music object under PlatformControl outlives the
        // scene change.
        Assert.True(Find("PlatformControl/Music"));
    }

    [Fact]
    public void CreditsPauseTheMenuAndTheLinksOpenTheirAddresses()
    {
        Launch("tap btnCredits");
        Assert.True(Find("CreditsCanvas").activeSelf);
        Assert.Equal(0, Time.timeScale);
        // While credits are open the privacy link does nothing; after closing, the same tap opens
        // it.
        Assert.DoesNotContain("open URL", Do("tap btnPrivacyPolicy"));

        Do("click ButtonManager btnCreditsClose");
        Assert.False(Find("CreditsCanvas").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("open URL: https://privacy.example/policy/\n", Do("tap btnPrivacyPolicy"));
        Assert.Contains("open URL: https://play.google.com/store/apps/dev?id=", Do("click ButtonManager btnMoreGames"));
        Assert.Contains("open URL: https://play.google.com/store/apps/details?id=" + Application.identifier, Do("click ButtonManager btnRateUs"));
        // The two store clicks each leave a flag set to 1 in PlayerPrefs.
        Assert.Equal(1, PlayerPrefs.GetInt("MoreGames"));
        Assert.Equal(1, PlayerPrefs.GetInt("Rate Us"));
    }

    [Fact]
    public void LevelMenuShowsEachLevelAndPagesToTheFurthestGroup()
    {
        // Level 11 is opened but also has LOCK11 set, so it shows dimmed yet clickable, while
        // level 12, never opened, has its collider off and its lock shown.
        PlayerPrefs.SetInt("Level 11", 1);
        PlayerPrefs.SetInt("LOCK11", 1);
        PlayerPrefs.SetInt("INTOLEVELMENU", 2);
        Assert.Contains("ad request: GAMEMENU INTER", LevelMenu() + Do("wait 1"));

        Assert.Equal(new Color(1, 1, 1, 1), Get<SpriteRenderer>("1/ball").color);
        Assert.True(Get<CircleCollider2D>("1/ball").enabled);
        Assert.Equal(new Color(0.6f, 0.6f, 0.6f, 0.8f), Get<SpriteRenderer>("11/ball").color);
        Assert.True(Get<CircleCollider2D>("11/ball").enabled);
        Assert.False(Get<CircleCollider2D>("12/ball").enabled);
        Assert.True(Find("12/ball/Lock").activeSelf);
        Assert.Equal("12", Get<TextMesh>("12/ball/Number").text);
        Assert.Equal(5.625f, CameraX, 3);

        Do("click ButtonManager btnRight", "wait 1");
        // One btnRight moves the camera 5.625 further; the three btnLeft clicks below start at
        // 11.25, where two steps of that size already reach 0, so the third has to leave the
        // camera at 0.
        Assert.Equal(11.25f, CameraX, 3);
        Do("click ButtonManager btnLeft", "wait 1", "click ButtonManager btnLeft", "wait 1", "click ButtonManager btnLeft", "wait 1");
        Assert.Equal(0, CameraX, 3);
    }

    [Fact]
    public void TappingAnOpenLevelBallLoadsItsLevel()
    {
        PlayerPrefs.SetInt("Level 3", 1);
        LevelMenu();

        // Level 4 is not opened, so tapping it prints no sound at all.
        Assert.DoesNotContain("sound", Do("tap 4/ball"));
        Do("tap 3/ball");
        Assert.Equal(3, PlayerPrefs.GetInt("SELECTLEVEL"));
        Assert.Contains("animation: Smoke SmokeIn\nanimation: Smoke SmokeOut\nscene loaded: Level 3\nad request: GAME INTER\n", Do("wait 2"));
        // SELECTLEVEL holds the tapped level only until that level has loaded, then reads 0 again.
        Assert.Equal(0, PlayerPrefs.GetInt("SELECTLEVEL"));
    }

    [Fact]
    public void ALevelStartsPansInAndFollowsTheBall()
    {
        EnterLevel(1);

        Assert.True(Find("GameManager"));
        Assert.True(Find("SmokyTran"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level 1"));
        Assert.Equal("1", Get<TextMesh>("BGText").text);
        // A fresh save starts with 20 power-ups.
        Assert.Equal(20, PlayerPrefs.GetInt("PowerUps"));
        Assert.True(Get<Button>("btnPower").interactable);
        Assert.Equal(new Vector3(4, -4, -10), Camera.main.transform.position);

        // Tapping the ball pans the camera from its start at (4, -4) to (0, 3) and hides the hand.
        Do("tap Circle512X512", "wait 2");
        Assert.Equal(new Vector3(0, 3, -10), Camera.main.transform.position);
        Assert.False(Find("Ball/hand").activeSelf);
    }

    [Fact]
    public void TheGoalCompletesTheLevelAndLoadsTheNext()
    {
        PlayerPrefs.SetInt("LOCK1", 1);
        EnterLevel(1);

        Assert.Contains("sound: CompSound\nsound: CompSound1\nsound: Success\n", Do("touch Circle512X512 Goal", "wait 1"));
        // Completing by the goal clears LOCK1, the opposite of the skip ad below, which sets it to
        // 1.
        Assert.Equal(0, PlayerPrefs.GetInt("LOCK1"));
        Assert.True(Get<SpriteRenderer>("BG").color.r < 0.5f);
        Assert.Equal("Level 1", Scene);
        // A second goal touch after completion prints nothing, so completion runs once per level.
        Assert.Equal("", Do("touch Circle512X512 Goal"));
        Assert.Contains("scene loaded: Level 2\n", Do("wait 2"));
    }

    [Fact]
    public void ThePowerAdFliesInAPlaneWhosePowerBallCompletesTheLevel()
    {
        EnterLevel(1);

        Assert.Contains("ad request: EASY REWARD\nsound: PowerUp\n", Do("click ButtonManager btnPower", "wait 0.5"));
        Do("touch PowerBall Goal");
        Assert.True(Get<PlayerScript>("Circle512X512").PowerComp);
        Assert.Contains("scene loaded: Level 2\n", Do("wait 0.8"));
    }

    [Fact]
    public void TheSkipAdCompletesTheLevelAndMarksItSkipped()
    {
        EnterLevel(1);

        Assert.Contains("ad request: NEXT REWARD\n", Do("click ButtonManager nextBtnAd"));
        Assert.Equal(1, PlayerPrefs.GetInt("LOCK1"));
        Assert.Contains("scene loaded: Level 2\n", Do("wait 3"));
    }

    [Fact]
    public void LevelButtonsReplayGoHomeAndLog()
    {
        EnterLevel(1);

        Assert.Contains("Watch Video\n", Do("click ButtonManager btnWatchVideo"));
        Assert.Contains("sound: Swipe\nanimation: Smoke SmokeInOut\nscene loaded: Level 1\n", Do("click ButtonManager btnReload", "wait 0.2"));
        string printed = Do("click ButtonManager btnHome", "wait 0.2");
        Assert.Contains("scene loaded: MainMenu\n", printed);
        // Returning home loads MainMenu without repeating the launch ad requests, and only one
        // PlatformControl exists afterwards.
        Assert.DoesNotContain("HIDELOGO", printed);
        Assert.Single(Object.FindObjectsOfType<PlatformControl>());
    }

    [Fact]
    public void DialogsPauseResumeClearAndQuit()
    {
        // Escape opens the exit dialog and pauses time; a second Escape or btnExitNo closes it and
        // restores the time scale to 1.
        Launch("key Escape");
        Assert.True(Find("GameManager/ExitCanvas").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Do("key Escape");
        Assert.False(Find("GameManager/ExitCanvas").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Do("key Escape", "click GameManager btnExitNo");
        Assert.False(Find("GameManager/ExitCanvas").activeSelf);
        Assert.Equal(1, Time.timeScale);

        // With the offer dialog open, Escape does not open the exit dialog.
        Do("click GameManager offerCanvasDisplay", "key Escape");
        Assert.True(Find("GameManager/OfferCanvas").activeSelf);
        Assert.False(Find("GameManager/ExitCanvas").activeSelf);
        Do("click GameManager btnOfferCanvasNo");
        Assert.False(Find("GameManager/OfferCanvas").activeSelf);

        // Delete wipes every saved value.
        Do("key Delete");
        Assert.Empty(PlayerPrefs.values);
        Assert.Contains("quit\n", Do("click GameManager btnExitYes"));
        Assert.True(Application.quitting);
    }

    [Fact]
    public void TheLovePlayingPromptShowsAtLevel8UntilItsNo()
    {
        EnterLevel(8);
        Assert.True(Find("GameManager/LovePlayingCanvas").activeSelf);

        Do("click GameManager btnLovedPlayingCanvasNo");
        Assert.False(Find("GameManager/LovePlayingCanvas").activeSelf);
        // Answering No sets Closed to 1, and the prompt stays hidden when the next level loads.
        Assert.Equal(1, PlayerPrefs.GetInt("Closed"));
        Do("touch Circle512X512 Goal", "wait 3.1");
        Assert.Equal("Level 9", Scene);
        Assert.False(Find("GameManager/LovePlayingCanvas").activeSelf);
    }
}
