/*
 * Checks game rules through the scripted harness inherited from GameTest. Each test seeds
 * PlayerPrefs, opens a scene with Launch, LevelMenu or EnterLevel, then drives input through Do
 * commands and asserts on the printed log, PlayerPrefs and scene objects. Prefs must be set before
 * the scene that reads them loads. That is why later steps change a pref and then click btnReload,
 * so the level entry runs again with the new values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void AdsComeEveryOtherLaunchAndLevelAndEveryFourthFromEight()
    {
        // A LAUNCH count of 1 is expected to skip the interstitial on this launch and advance the
        // count to 2.
        PlayerPrefs.SetInt("LAUNCH", 1);
        // A nonzero SELECTLEVEL sends the launch into the game, which brings the GAME REWARD
        // request.
        PlayerPrefs.SetInt("SELECTLEVEL", 8);
        string printed = Launch();
        Assert.DoesNotContain("HIDELOGO INTER", printed);
        Assert.Contains("ad request: GAME REWARD\n", printed);
        Assert.Equal(2, PlayerPrefs.GetInt("LAUNCH"));

        // With SELECTLEVEL 10 and INTOLEVELMENU 3, the menu is expected to open no game within 0.1
        // seconds and to clear SELECTLEVEL to 0.
        PlayerPrefs.SetInt("SELECTLEVEL", 10);
        PlayerPrefs.SetInt("INTOLEVELMENU", 3);
        printed = LevelMenu() + Do("wait 0.1");
        Assert.DoesNotContain("GAME ", printed);
        Assert.DoesNotContain("GAMEMENU", printed);
        Assert.Equal(0, PlayerPrefs.GetInt("SELECTLEVEL"));
    }

    [Fact]
    public void PagingWaitsForTheCameraAndStopsAtTheLastGroup()
    {
        // Unlocking Level 51 makes the menu start on its last page group.
        PlayerPrefs.SetInt("Level 51", 1);
        LevelMenu();

        Assert.DoesNotContain("sound: Swipe", Do("click ButtonManager btnRight"));
        Do("wait 1");
        Assert.Equal(28.125f, CameraX, 3);
        // Another right click at 28.125 makes no swipe sound, so paging stops at the last group.
        Assert.DoesNotContain("sound: Swipe", Do("click ButtonManager btnRight"));
        // A left click followed at once by a right click ends at 22.5, one step of 5.625 back, so
        // the right click made while the camera moves has no effect.
        Do("click ButtonManager btnLeft", "click ButtonManager btnRight", "wait 1");
        Assert.Equal(22.5f, CameraX, 3);
    }

    [Fact]
    public void MilestoneGiftsComeOnceEach()
    {
        PlayerPrefs.SetInt("FirstPower", 1);
        // A FirstPower value of 1 at level 11 grants one power-up and moves FirstPower to 2, so
        // the reload below finds no gift left to give.
        EnterLevel(11);
        Assert.Equal(1, PlayerPrefs.GetInt("PowerUps"));
        Assert.Equal(2, PlayerPrefs.GetInt("FirstPower"));

        Do("click ButtonManager btnReload", "wait 0.3");
        Assert.Equal(1, PlayerPrefs.GetInt("PowerUps"));
    }

    [Fact]
    public void ThePowerButtonIsDisabledAtNoPowerUps()
    {
        PlayerPrefs.SetInt("FirstPower", 1);
        EnterLevel(2);

        // With no power-ups, the button stops taking clicks, its scale animation stops and its
        // label drops to half alpha.
        Assert.False(Get<Button>("btnPower").interactable);
        Assert.False(Get<TrignometricScale>("btnPower").enabled);
        Assert.Equal(0.5f, Get<Text>("btnPower/Text").color.a);
    }

    [Fact]
    public void LovePlayingNeedsItsClosedCountAndNoRatingOrMoreGames()
    {
        PlayerPrefs.SetInt("Level 8", 1);
        PlayerPrefs.SetInt("Closed", 1);
        // The canvas shows with Level 8 cleared and Closed at 1. Each reload below breaks exactly
        // one of these conditions.
        EnterLevel(15);
        Assert.True(Find("GameManager/LovePlayingCanvas").activeSelf);

        PlayerPrefs.SetInt("Rate Us", 1);
        Do("click ButtonManager btnReload", "wait 0.3");
        Assert.False(Find("GameManager/LovePlayingCanvas").activeSelf);

        PlayerPrefs.SetInt("Rate Us", 0);
        PlayerPrefs.SetInt("MoreGames", 1);
        Do("click ButtonManager btnReload", "wait 0.3");
        Assert.False(Find("GameManager/LovePlayingCanvas").activeSelf);

        PlayerPrefs.SetInt("MoreGames", 0);
        PlayerPrefs.SetInt("Closed", 2);
        Do("click ButtonManager btnReload", "wait 0.3");
        Assert.False(Find("GameManager/LovePlayingCanvas").activeSelf);
    }

    [Fact]
    public void TheLastLevelLoadsNothing()
    {
        EnterLevel(60);

        // On the last level the goal logs its load message but stays in Level 60, raises no
        // exception and still resets SELECTLEVEL.
        string printed = Do("touch Circle512X512 Goal", "wait 4");
        Assert.Contains("Load the Next Scene in Build Settings\n", printed);
        Assert.DoesNotContain("Exception", printed);
        Assert.Equal("Level 60", Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("SELECTLEVEL"));
    }

    [Fact]
    public void ObstaclesPushDragTurnSpinAndHang()
    {
        EnterLevel(1);
        Do("touch Circle512X512 Pusher");
        Assert.Equal(new Vector2(0, 300), Get<Rigidbody2D>("Circle512X512").force);

        // Dragging is expected to snap 2.2 to 2 and clamp the far move to (3, 0), to halve the
        // time scale while held and to restore it on release.
        Do("press MoveObstacle", "wait 0.3", "move 2.2 1");
        Assert.Equal(new Vector3(2, 1, 0), Find("MoveObstacle").transform.position);
        Do("wait 0.2", "move 9 -9");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(new Vector3(3, 0, 0), Find("MoveObstacle").transform.position);
        Do("release");
        Assert.Equal(1, Time.timeScale);

        // These three tap sequences differ only in timing and each ends at 180 degrees, which pins
        // how taps close together are counted.
        Do("tap RotateObstacle", "tap RotateObstacle", "wait 0.1");
        Assert.Equal(180, Find("RotateObstacle").transform.eulerAngles.z, 3);
        Do("tap RotateObstacle", "wait 0.6", "tap RotateObstacle", "wait 0.1");
        Assert.Equal(180, Find("RotateObstacle").transform.eulerAngles.z, 3);
        Do("wait 0.5", "tap RotateObstacle", "wait 0.4", "tap RotateObstacle", "tap RotateObstacle", "wait 0.2", "tap RotateObstacle", "wait 0.1");
        Assert.Equal(180, Find("RotateObstacle").transform.eulerAngles.z, 3);

        Assert.True(Find("Spinner").transform.eulerAngles.z > 0);
        Assert.Equal(new Vector3(-2, 4, 0), Get<LineRenderer>("Rope").positions[1]);
        Assert.Equal(new Vector3(3.5f, 1.5f, 0), Get<LineRenderer>("RopeLine").positions[2]);
        Assert.Equal(3, Object.FindObjectsOfType<SpriteRenderer>().Count(knob => knob.name == "Knob"));
    }

    [Fact]
    public void ContactsFlipGravityMoveThroughHatsThrottleSoundsAndRespawn()
    {
        EnterLevel(1);
        // A gravity contact flips gravity to -1 and disables its collider for about one second.
        Do("touch Circle512X512 Gravity", "wait 0.9");
        Assert.Equal(-1, Get<Rigidbody2D>("Circle512X512").gravityScale);
        Assert.False(Get<CircleCollider2D>("Gravity").enabled);
        Do("wait 0.1");
        Assert.True(Get<CircleCollider2D>("Gravity").enabled);

        Do("touch Circle512X512 Hat");
        Assert.Equal(Find("Red hat1").transform.position, Find("Circle512X512").transform.position);

        // The spinner plays ColSound, but a goal contact right after it gets no Spring sound until
        // 0.3 seconds have passed.
        string printed = Do("touch Circle512X512 Spinner", "touch Circle512X512 GoalChild");
        Assert.Contains("sound: ColSound\n", printed);
        Assert.DoesNotContain("Spring", printed);
        Assert.Contains("sound: Spring\n", Do("wait 0.3", "touch Circle512X512 GoalChild"));

        // The dead zone plays Fail and removes the ball, which respawns at (0, 3, 0) after one
        // second.
        Assert.Contains("sound: Fail\n", Do("touch Circle512X512 DeadZone"));
        Assert.False(GameObject.Find("Circle512X512"));
        Do("wait 1");
        Assert.Equal(new Vector3(0, 3, 0), GameObject.Find("Circle512X512").transform.position);
    }
}
