using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start's command loop in process, from a fresh launch with no saved progress.</summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();
    int read;

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
    }

    protected string Launch(params string[] commands)
    {
        Host.Open(output);
        return Do(commands);
    }

    /// <summary>Runs the commands and returns what the game printed since the last call.</summary>
    protected string Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Command(command);
        }
        string all = output.ToString();
        string printed = all.Substring(read);
        read = all.Length;
        return printed;
    }

    /// <summary>Launches, plays the menu ball into the goal and ends on the frame LevelMenu loads.</summary>
    protected string LevelMenu()
    {
        return Launch("tap Ball", "touch Ball Goal", "wait 0.6");
    }

    protected string EnterLevel(int n)
    {
        PlayerPrefs.SetInt("Level " + n, 1);
        return LevelMenu() + Do("tap " + n + "/ball", "wait 2");
    }

    protected static GameObject Find(string path)
    {
        return Engine.Find(path, true);
    }

    protected static T Get<T>(string path)
    {
        return Find(path).GetComponent<T>();
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    protected static float CameraX
    {
        get { return Camera.main.transform.position.x; }
    }
}
