// The host of the game, doing Unity's part over the engine stand-in: it builds the main menu
// scene, runs the frames, and takes the player's input as typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Play
{
    public static void Main(string[] args)
    {
        string mode = "Normal", url = "";
        for (int i = 0; i < args.Length; i++)
        {
            // --url takes the following argument as the URL; any other argument is taken as the
            // mode, so when several are given the last one wins.
            if (args[i] == "--url") url = args[++i];
            else mode = args[i];
        }
        Start(mode, url);
        string line;
        // Commands are read until input ends or Run returns false on quit; in both cases Quit runs
        // afterwards.
        while ((line = Console.ReadLine()) != null && Run(line))
        {
        }
        Quit();
    }

    /// <summary>A fresh world in the main menu; mode is the game scene's parking type.</summary>
    public static void Start(string mode = "Normal", string url = "")
    {
        Host.Reset();
        // The mode must exactly name a TypeOfParking member, or Enum.Parse throws; this call is
        // outside Run's catch.
        Scenes.Mode = (ParkingChecker.TypeOfParking)Enum.Parse(typeof(ParkingChecker.TypeOfParking), mode);
        // The builder must be set before LoadScene, which builds scene 1, the main menu, through
        // Scenes.Build.
        Host.SceneBuilder = Scenes.Build;
        Application.absoluteURL = url;
        Host.LoadScene(1);
    }

    public static void Quit()
    {
        Host.Send("OnApplicationQuit");
        // Prefs are saved after the quit message goes out, so values stored in OnApplicationQuit
        // handlers are kept.
        PlayerPrefs.Save();
    }

    /// <summary>Runs one command; false at quit.</summary>
    public static bool Run(string line)
    {
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // A blank line is ignored and the loop goes on.
        if (w.Length == 0) return true;
        try
        {
            switch (w[0])
            {
                case "quit":
                    return false;
                case "click":
                    Click(w[1]);
                    break;
                case "key":
                    // The key is queued and one frame runs, so the press is seen on that frame.
                    Host.KeysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                    Host.Frame();
                    break;
                case "axis":
                    // No frame runs here; the axis keeps this value for the frames that later
                    // commands run.
                    Host.Axes[w[1]] = Number(w[2]);
                    break;
                case "wait":
                    // Seconds become whole frames by rounding: with a step of 0.02, wait 0.5 runs
                    // 25 frames, and a wait shorter than half a step runs none.
                    for (int i = (int)Math.Round(Number(w[1]) / Host.FixedStep); i > 0; i--) Host.Frame();
                    break;
                case "touch":
                    GameObject a = Find(w[1]), b = Find(w[2]);
                    // Each side gets OnTriggerEnter with the other's collider, as a trigger
                    // contact gives both objects.
                    a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
                    b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
                    break;
                case "hit":
                    GameObject hit = Find(w[1]), obstacle = new GameObject("Obstacle");
                    // A temporary obstacle stands for the other body, and the number goes in as
                    // the z part of the Collision's vector. The obstacle is destroyed once the
                    // message is sent.
                    hit.SendMessage("OnCollisionEnter", new Collision(obstacle, new Vector3(0, 0, Number(w[2]))));
                    UnityEngine.Object.Destroy(obstacle);
                    break;
                case "send":
                    Find(w[1]).SendMessage(w[2]);
                    break;
                case "screen":
                    Console.WriteLine("Screen: " + ActiveScreen().name);
                    foreach (Drawing d in Host.Drawn) Console.WriteLine("  " + d);
                    break;
                default:
                    Console.WriteLine("Commands: click NAME, key KEY, axis NAME VALUE, wait SECONDS, touch A B, hit A SPEED, send A METHOD, screen, quit");
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("Not understood: " + line);
        }
        return true;
    }

    /// <summary>Clicks the middle of the control on the active screen, for one frame.</summary>
    static void Click(string name)
    {
        // Only controls under the active screen are searched, and the first one whose object name
        // matches is taken.
        MenuControl control = ActiveScreen().GetComponentsInChildren<MenuControl>().FirstOrDefault(c => c.name == name);
        if (control == null) throw new ArgumentException(name);
        // The click lands at the centre of the stored rect: Rect(412, 300, 200, 60) gives (512,
        // 330).
        Host.Click = new Vector2(control.Position.x + control.Position.width / 2, control.Position.y + control.Position.height / 2);
        Host.Frame();
    }

    /// <summary>A scene just loaded shows its first screen on its first frame.</summary>
    static GameObject ActiveScreen()
    {
        // Menu.Start sets the screen on the first frame, so one frame runs if none is set yet.
        if (Menu.Instance.ActiveMenuScreen == null) Host.Frame();
        return Menu.Instance.ActiveMenuScreen;
    }

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) throw new ArgumentException(name);
        return go;
    }

    static float Number(string s)
    {
        // The invariant culture makes a dot the decimal mark whatever the machine's locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }
}
