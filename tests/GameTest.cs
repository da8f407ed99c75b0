using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh player: no saved progress, fresh static state, booted into the lobby,
/// with what the game prints captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    int read;

    protected GameTest()
    {
        File.Delete("playerprefs.json");
        Console.SetOut(output);
        Host.Boot();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        // The engine prints what a script throws and carries on; no job may throw.
        Assert.DoesNotContain("Exception", output.ToString());
    }

    protected static GameData Data
    {
        get { return GameData.gameData; }
    }

    /// <summary>What the game printed since the last call.</summary>
    protected string Printed()
    {
        string all = output.ToString();
        string news = all.Substring(read);
        read = all.Length;
        return news;
    }

    protected static void Click(string path)
    {
        Assert.True(Host.Click(path), "no object " + path);
    }

    protected static void Wait(float seconds)
    {
        Engine.Run(seconds);
    }

    /// <summary>The screen line of the object at PATH (the last, on top), or null when it is not shown.</summary>
    protected static string Shown(string path)
    {
        string shown = null;
        foreach (string line in Host.Look().Split('\n'))
        {
            int colon = line.IndexOf(": ");
            if (colon > 0 && (line.Substring(0, colon) == path || line.Substring(0, colon).EndsWith("/" + path)))
            {
                shown = line.Substring(colon + 2);
            }
        }
        return shown;
    }
}
