/*
 * Bridges this Unity scene and the hosting Android activity. Outgoing messages go through
 * UnityCallAndroid, which calls the activity's UnityCallAndroid Java method with two strings.
 * Incoming messages arrive in AndroidCallUnity as enum names and may set the next or easy flags.
 * OnEnable counts launches in PlayerPrefs before Start sends a GAMEHALL/BANNER message.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlatformControl : MonoBehaviour
{
    public bool easy { get; set; }
    public bool easy_noad { get; set; }

    public bool next { get; set; }

    /// <summary>
    /// Only the first instance to wake sets this; later instances leave it unchanged.
    /// </summary>
    public static PlatformControl Instance { get; private set; }

    void Awake()
    {
        if (Instance == null)
        { Instance = this; }
    }

    void Start()
    {
        gameHallAd();
    }

    void OnEnable()
    {
        gameLaunchAd();
    }

    void gameLaunchAd()
    {
        // GetInt returns 0 for a missing key, so the first launch stores 1.
        int i = PlayerPrefs.GetInt("LAUNCH");
        PlayerPrefs.SetInt("LAUNCH", ++i);
        // Odd counts add a HIDELOGO/INTER message; for example, a stored 1 becomes 2 and only NONE
        // is sent.
        if (i % 2 != 0)
        {
            UnityCallAndroid(MSGTYPE.HIDELOGO, ADTYPE.NONE);
            UnityCallAndroid(MSGTYPE.HIDELOGO, ADTYPE.INTER);
        }
        else
        {
            UnityCallAndroid(MSGTYPE.HIDELOGO, ADTYPE.NONE);
        }
    }

    void gameHallAd()
    {
        UnityCallAndroid(MSGTYPE.GAMEHALL, ADTYPE.BANNER);
    }

    public AndroidJavaObject GetAndroidObject()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");//获取类
        return jc.GetStatic<AndroidJavaObject>("currentActivity");//获取对象
    }

    public void UnityCallAndroid(params object[] args)
    {
        // Only two arguments are used, as ToString names; fewer throws.
        this.GetAndroidObject().Call("UnityCallAndroid", new object[] { args[0].ToString(), args[1].ToString() });
    }

    public void AndroidCallUnity(string args)
    {
        // Enum.Parse throws on any string that names no MSGTYPE member.
        switch ((MSGTYPE)Enum.Parse(typeof(MSGTYPE), args))
        {
            case MSGTYPE.HIDELOGO: break;

            case MSGTYPE.GAMEHALL: break;
            case MSGTYPE.GAMEMENU: break;
            case MSGTYPE.GAME: break;
            case MSGTYPE.GAMEOVER: break;

            case MSGTYPE.RELIFE: break;
            case MSGTYPE.RELIFE_NOAD: break;

            // Nothing here clears these flags once set.
            case MSGTYPE.NEXT: next = true; break;
            case MSGTYPE.EASY: easy = true; break;
            case MSGTYPE.EASY_NOAD: break;

            case MSGTYPE.MSG_2: break;
            case MSGTYPE.MSG_2_1: break;
            case MSGTYPE.MSG_3: break;
            case MSGTYPE.MSG_3_1: break;
            case MSGTYPE.MSG_4: break;
            case MSGTYPE.MSG_4_1: break;
            case MSGTYPE.MSG_5: break;
            case MSGTYPE.MSG_5_1: break;
            default: break;
        }
    }

    public void IOSCallUnity(String msg)
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
