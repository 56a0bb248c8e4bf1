/*
 * Base of the test classes. The constructor points PlayerPrefs at a temp file, empties it, routes
 * the console into a buffer and resets Host; Dispose restores the console and fails on any logged
 * exception. The helpers wrap the Play commands and scene lookups that tests chain together.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh world and empty PlayerPrefs, and reads what the game printed.
/// </summary>
public abstract class World : IDisposable
{
    private readonly StringWriter output = new StringWriter();
    /// <summary>
    /// The real console, restored in Dispose.
    /// </summary>
    private readonly TextWriter console = Console.Out;

    /// <summary>
    /// The console, the prefs environment variable and Host are shared by the whole process, which
    /// is why parallel runs are turned off above.
    /// </summary>
    protected World()
    {
        // Set before DeleteAll so the wipe and every later prefs call use the same path.
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "cargame-tests.txt"));
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        Host.Reset();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        // Any printed "Exception:" fails the test, even when all its asserts passed.
        Assert.DoesNotContain("Exception:", Out);
    }

    protected string Out { get { return output.ToString(); } }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Play.Run(command);
    }

    /// <summary>From the main menu to the game scene's Levels screen.</summary>
    protected static void Levels(string mode = "Normal", string url = "")
    {
        Play.Start(mode, url);
        // The first click leaves the main menu for the game scene, and the second opens Levels.
        Run("click MainMenuPlayButton", "click MainMenuPlayButton");
    }

    protected static void Level(int n, string mode = "Normal")
    {
        Levels(mode);
        Run("click " + n);
    }

    protected static string ScreenName { get { return Menu.Instance.ActiveMenuScreen.name; } }

    protected static Player Car { get { return ReferenceManager.I.player; } }

    protected static GameObject Obj(string name) { return GameObject.Find(name); }

    protected static string Text(string name) { return Obj(name).GetComponent<MenuText>().Text; }

    protected static bool Shown(string name) { return Obj(name).GetComponent<MenuText>().enabled; }

    /// <summary>The player's vehicle comes to rest on the spot, then a frame runs.</summary>
    protected static void Stop(string spot, float seconds = 0.02f, float angle = 0f, float speed = 0f, float aside = 0f)
    {
        // aside shifts along world x, angle turns about world up, and the velocity follows the new
        // forward, so speed lies along the heading; the wait lets the game see the pose.
        Car.transform.position = Obj(spot).transform.position + new Vector3(aside, 0, 0);
        Car.transform.rotation = Quaternion.AngleAxis(angle, Vector3.up);
        Car.rigidbody.velocity = Car.transform.forward * speed;
        Run("wait " + seconds);
    }

    protected static Drawing Drawn(string text)
    {
        // The first drawing with that text, or null if none was drawn.
        return Host.Drawn.FirstOrDefault(d => d.Text == text);
    }
}
