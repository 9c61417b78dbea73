/*
 * Stand-in for the Unity engine: time, input, PlayerPrefs, the application, the log, and a plain
 * stand-in for the game's Android activity (the ad service side), which is no ad service: it
 * prints each request and answers a REWARD request as a watched ad does.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
        public static float deltaTime;

        public static float time
        {
            get { return (float)now; }
        }

        /// <summary>Each frame is 1/60 s, scaled.</summary>
        internal static void Advance()
        {
            deltaTime = timeScale / 60f;
            now += deltaTime;
        }

        internal static void Clear()
        {
            now = 0;
            timeScale = 1;
            deltaTime = 0;
        }
    }

    public enum KeyCode { None, Escape, Delete }

    /// <summary>Set by the host: keyDown and mouseDown last one frame, mouseHeld while held.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static KeyCode keyDown;
        public static bool mouseDown, mouseHeld;

        public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
        public static bool GetMouseButtonDown(int button) { return mouseDown; }
        public static bool GetMouseButton(int button) { return mouseHeld; }

        internal static void EndFrame()
        {
            keyDown = KeyCode.None;
            mouseDown = false;
        }

        internal static void Clear()
        {
            EndFrame();
            mouseHeld = false;
            mousePosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>Ints kept in memory, 0 when unset.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key) { return values.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static string identifier = "com.example.ballgame";
        public static bool quitting;

        public static void OpenURL(string url)
        {
            Engine.Out.WriteLine("open URL: " + url);
        }

        public static void Quit()
        {
            Engine.Out.WriteLine("quit");
            quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Out.WriteLine(message);
        }
    }

    /// <summary>Only the activity of com.unity3d.player.UnityPlayer, the stand-in described at the top.</summary>
    public class AndroidJavaObject
    {
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
        {
            return new T();
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "UnityCallAndroid")
            {
                Engine.Out.WriteLine("ad request: " + args[0] + " " + args[1]);
                if ((string)args[1] == "REWARD")
                {
                    GameObject.Find("PlatformControl")?.SendMessage("AndroidCallUnity", args[0]);
                }
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}
