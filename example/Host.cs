/*
 * The start: the engine player's part and no more. It sets the build list, opens MainMenu and reads
 * one command a line, typed or piped, until the input ends or the game quits. Run is callable in
 * process with a reader and a writer, so tests drive the same program.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    static GameObject pressed;

    public static void Main()
    {
        Run(Console.In, Console.Out);
    }

    public static void Run(TextReader input, TextWriter output)
    {
        Open(output);
        string line;
        while (!Application.quitting && (line = input.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>Sets the build list and opens MainMenu, writing what the game prints to output.</summary>
    public static void Open(TextWriter output)
    {
        Engine.Out = output;
        Engine.Reset();
        Scenes.Build();
        SceneManager.LoadScene(0);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Carries out one command; an unknown command or name prints a short error.</summary>
    public static void Command(string line)
    {
        try
        {
            Do(line.Trim());
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            Engine.Out.WriteLine("error: " + (e is IndexOutOfRangeException ? "missing an argument" : e.Message));
        }
    }

    static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = words.Length > 1 ? line.Substring(words[0].Length).Trim() : "";
        switch (words.Length == 0 ? "" : words[0])
        {
            case "":
                break;
            case "tap":
                Press(Need(rest));
                Release();
                break;
            case "press":
                Press(Need(rest));
                break;
            case "move":
                Point(new Vector3(Number(words[1]), Number(words[2]), 0));
                Engine.Frame();
                break;
            case "release":
                Release();
                break;
            case "touch":
                GameObject a = Need(words[1]), b = Need(words[2]);
                Engine.Frame(() => Touch(a, b));
                break;
            case "key":
                Input.keyDown = Enum.Parse<KeyCode>(rest);
                Engine.Frame();
                break;
            case "click":
                string method = words.Length < 3 ? throw new ArgumentException("click needs NAME METHOD") : words[words.Length - 1];
                GameObject target = Need(rest.Substring(0, rest.Length - method.Length).Trim());
                if (!target.GetComponents<MonoBehaviour>().Any(m => m.GetType().GetMethod(method, Type.EmptyTypes) != null))
                {
                    throw new ArgumentException("no button method " + method + " on " + target.name);
                }
                Engine.Frame(() => target.SendMessage(method, null));
                break;
            case "wait":
                for (int i = (int)Math.Round(Number(rest) * 60); i > 0 && !Application.quitting; i--)
                {
                    Engine.Frame();
                }
                break;
            case "show":
                Show(Engine.Find(rest, true) ?? throw new ArgumentException("no object " + rest));
                break;
            case "prefs":
                foreach (KeyValuePair<string, int> pref in PlayerPrefs.values)
                {
                    Engine.Out.WriteLine(pref.Key + ": " + pref.Value);
                }
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    static GameObject Need(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>Puts the pointer on a world point: the screen point is its offset from the camera.</summary>
    static void Point(Vector3 world)
    {
        Vector3 camera = Camera.main.transform.position;
        Input.mousePosition = new Vector3(world.x - camera.x, world.y - camera.y, 0);
    }

    static void Press(GameObject go)
    {
        Point(go.transform.position);
        Input.mouseDown = Input.mouseHeld = true;
        pressed = go;
        Engine.Frame(() =>
        {
            Collider2D collider = go.GetComponent<Collider2D>();
            if (collider && collider.enabled)
            {
                go.SendMessage("OnMouseDown", null);
            }
        });
    }

    static void Release()
    {
        GameObject go = pressed;
        pressed = null;
        Input.mouseHeld = false;
        Engine.Frame(() =>
        {
            if (go)
            {
                go.SendMessage("OnMouseUp", null);
            }
        });
    }

    /// <summary>Triggers where either collider is a trigger, else a collision; nothing where either is disabled.</summary>
    static void Touch(GameObject a, GameObject b)
    {
        Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
        if (!ca || !cb || !ca.enabled || !cb.enabled)
        {
            return;
        }
        if (ca.isTrigger || cb.isTrigger)
        {
            a.SendMessage("OnTriggerEnter2D", cb);
            b.SendMessage("OnTriggerEnter2D", ca);
        }
        else
        {
            a.SendMessage("OnCollisionEnter2D", new Collision2D(cb));
            b.SendMessage("OnCollisionEnter2D", new Collision2D(ca));
        }
    }

    static void Show(GameObject go)
    {
        Transform t = go.transform;
        Engine.Out.WriteLine(go.name + ": active " + go.activeSelf + ", position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale);
        foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var values = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => f.Name + " " + Text(f.GetValue(c)))
                .Concat(c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object))
                .Select(p => p.Name + " " + Text(p.GetValue(c))));
            Engine.Out.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
        }
    }

    static string Text(object value)
    {
        if (value is UnityEngine.Object o)
        {
            return o ? o.name : "null";
        }
        if (value is Array a)
        {
            return "[" + string.Join(", ", a.Cast<object>().Select(Text)) + "]";
        }
        return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
