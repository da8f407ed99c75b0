using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the game: boots the scenes, runs the frames on simulated time, turns typed
/// commands into clicks and prints the screen. The tests drive the game through it too.
/// </summary>
public static class Host
{
    /// <summary>
    /// Starts the game as a fresh process would: every object and static gone, saved progress
    /// read back from playerprefs.json, scene 0 loaded and run until the lobby is up.
    /// </summary>
    public static void Boot()
    {
        Engine.Reset();
        foreach (Type type in typeof(GameManager).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsLiteral && !field.IsInitOnly
                    && (field.FieldType == type || typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType)))
                {
                    field.SetValue(null, null);
                }
            }
        }
        LobbyScenes.Register();
        LevelScenes.Register();
        Engine.LoadScene((int)SceneEnum.SceneIndex.Start);
        for (int frame = 0; frame < 500 && Engine.currentScene != (int)SceneEnum.SceneIndex.Lobby; frame++)
        {
            Engine.Step();
        }
        // Lets the lobby's Starts run and its credit text finish rolling.
        Engine.Run(2f);
    }

    /// <summary>Runs one typed command; returns false for quit.</summary>
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        float seconds;
        int nth = 0;
        switch (words[0])
        {
            case "quit":
                return false;
            case "look":
                Console.Write(Look());
                return true;
            case "click":
                if (words.Length == 2 || words.Length == 3 && int.TryParse(words[2], out nth) && nth > 0)
                {
                    Click(words[1], nth);
                    return true;
                }
                break;
            case "hold":
                if (words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    Hold(words[1], seconds);
                    return true;
                }
                break;
            case "wait":
                if (words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    Engine.Run(seconds);
                    return true;
                }
                break;
        }
        Console.WriteLine("commands: look | click PATH [N] | hold PATH SECONDS | wait SECONDS | quit");
        return true;
    }

    /// <summary>Pointer down, up and click on the object at PATH (the Nth match when N is given), then one second runs.</summary>
    public static bool Click(string path, int nth = 0)
    {
        GameObject go = Press(path, nth);
        if (go == null)
        {
            return false;
        }
        Release(go);
        Engine.Run(1f);
        return true;
    }

    /// <summary>Pointer down, SECONDS run, then up and click, as a finger lifting.</summary>
    public static bool Hold(string path, float seconds)
    {
        GameObject go = Press(path);
        if (go == null)
        {
            return false;
        }
        Engine.Run(seconds);
        Release(go);
        return true;
    }

    static GameObject Press(string path, int nth = 0)
    {
        GameObject go = Find(path, nth);
        if (go == null)
        {
            Console.WriteLine("no such object");
            return null;
        }
        Send<IPointerDownHandler>(go, h => h.OnPointerDown(new PointerEventData(null)));
        return go;
    }

    static void Release(GameObject go)
    {
        Send<IPointerUpHandler>(go, h => h.OnPointerUp(new PointerEventData(null)));
        Send<IPointerClickHandler>(go, h => h.OnPointerClick(new PointerEventData(null)));
    }

    static void Send<T>(GameObject go, Action<T> send) where T : class
    {
        foreach (Component c in go.GetComponents<Component>())
        {
            Behaviour b = c as Behaviour;
            if (c is T && go && go.activeInHierarchy && (b == null || b.enabled))
            {
                // The event system logs a handler's exception and carries on, as Unity does.
                try
                {
                    send(c as T);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }
        }
    }

    /// <summary>
    /// The active object whose path ends with PATH: the Nth in hierarchy order (as look prints them),
    /// or with N 0 the last (on top).
    /// </summary>
    public static GameObject Find(string path, int nth = 0)
    {
        List<GameObject> found = new List<GameObject>();
        Walk((go, full) =>
        {
            if (full == path || full.EndsWith("/" + path))
            {
                found.Add(go);
            }
        });
        int index = nth == 0 ? found.Count - 1 : nth - 1;
        return index >= 0 && index < found.Count ? found[index] : null;
    }

    /// <summary>A line per active object with a text, button, toggle or image, then the music state.</summary>
    public static string Look()
    {
        StringBuilder screen = new StringBuilder();
        Walk((go, full) =>
        {
            List<string> parts = new List<string>();
            Text text = go.GetComponent<Text>();
            Button button = go.GetComponent<Button>();
            Toggle toggle = go.GetComponent<Toggle>();
            Image image = go.GetComponent<Image>();
            if (text != null)
            {
                parts.Add("\"" + text.text.Replace("\n", "\\n") + "\"" + Alpha(text.color.a));
            }
            if (button != null)
            {
                parts.Add(button.enabled ? "button" : "button disabled");
            }
            if (toggle != null)
            {
                parts.Add(toggle.isOn ? "on" : "off");
            }
            if (image != null && button == null && toggle == null)
            {
                parts.Add("image " + (image.sprite != null ? image.sprite.name : "none") + Alpha(image.color.a)
                    + (image.fillAmount != 1f ? " fill " + Num(image.fillAmount) : ""));
            }
            if (parts.Count == 0)
            {
                return;
            }
            Vector3 s = go.transform.localScale;
            if (s.x != 1f || s.y != 1f || s.z != 1f)
            {
                parts.Add(s.x == s.y && s.y == s.z ? "scale " + Num(s.x) : "scale " + Num(s.x) + " " + Num(s.y) + " " + Num(s.z));
            }
            screen.Append(full).Append(": ").Append(string.Join(", ", parts)).Append('\n');
        });
        if (Sound.instances)
        {
            screen.Append(Sound.instances.m_bgSound.mute ? "music off" : "music on").Append('\n');
        }
        return screen.ToString();
    }

    static string Alpha(float a)
    {
        return a != 1f ? " alpha " + Num(a) : "";
    }

    static string Num(float f)
    {
        return f.ToString("0.##", CultureInfo.InvariantCulture);
    }

    static void Walk(Action<GameObject, string> visit)
    {
        foreach (GameObject root in Engine.Roots())
        {
            Walk(root.transform, root.name, visit);
        }
    }

    static void Walk(Transform t, string path, Action<GameObject, string> visit)
    {
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        visit(t.gameObject, path);
        List<Transform> children = new List<Transform>();
        foreach (Transform child in t)
        {
            children.Add(child);
        }
        foreach (Transform child in children)
        {
            Walk(child, path + "/" + child.name, visit);
        }
    }
}
