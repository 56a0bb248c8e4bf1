/*
 * Plays each job end to end through Play's text commands, then checks the screen shown, saved
 * PlayerPrefs, object state and what the game printed to the console. Every test begins from
 * World's fresh state and reaches a screen with Play.Start, Levels or Level. Time moves only
 * through "wait" commands or Host.Frame, so the timings in the asserts are sums of those waits.
 * Sounds, opened URLs and external calls are checked as lines in Out, and GUI state through
 * Host.Drawn.
 */
using System.Collections;
using System.Collections.Generic;
using RenleRa.Json.Examples;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of JOBS.md, run as a player starts it from examples/Play.
/// </summary>
public class JobTests : World
{
    [Fact]
    public void J1_OpenTheGame()
    {
        Play.Start();
        // The first click loads level 2 and logs the door sound; only a second click reaches the
        // Levels screen.
        Run("click MainMenuPlayButton");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Contains("Sound: DoorOpen", Out);
        Run("click MainMenuPlayButton");
        Assert.Equal("Levels", ScreenName);
    }

    [Fact]
    public void J2_ChooseALevel()
    {
        Levels();
        // One frame lets the GUI draw; level 2 shows as locked on a fresh save, so clicking it
        // keeps the Levels screen.
        Run("wait 0.02");
        Assert.Equal("LevelButtonLocked", Drawn("2").Background);
        Run("click 2");
        Assert.Equal("Levels", ScreenName);
        // Half a second after choosing level 1, the HUD shows, only Level1's data is loaded, the
        // car is at the origin and the clock reads 00:59.
        Run("click 1", "wait 0.5");
        Assert.Equal("HUD", ScreenName);
        Assert.NotNull(GameObject.Find("/LevelData/Level1"));
        Assert.Null(GameObject.Find("/LevelData/Level2"));
        Assert.Equal(Vector3.zero, Car.transform.position);
        Assert.True(Shown("HintText"));
        Assert.Equal("00:59", Text("MinuteCounter"));
    }

    [Fact]
    public void J3_Drive()
    {
        Level(1);
        Run("axis Vertical 1", "axis Horizontal -1", "wait 1");
        CarControl car = ReferenceManager.I.carControl;
        Assert.Equal(1, car.gearInput);
        Assert.Equal(1f, car.motorInput);
        Assert.True(car.steerInput < -0.9f);
        Assert.True(Car.transform.position.z > 2f && Car.transform.position.x < 0f);
        Assert.Equal("15 km/h", Text("SpeedMeter"));
        // Reverse input while moving forward pulls the handbrake instead of selecting reverse
        // gear, as the InputManager rows in RuleTests check case by case.
        Run("axis Vertical -1", "wait 0.02");
        Assert.Equal(1f, car.handbrakeInput);
        // With the player disabled, forward input gives no motor and full brake.
        GameManager.I.DisablePlayer();
        Run("axis Vertical 1", "wait 0.1");
        Assert.Equal(0f, car.motorInput);
        Assert.Equal(1f, car.brakeInput);
    }

    [Fact]
    public void J4_ParkAndWin()
    {
        Level(1);
        // A scripted drive with 7.2 s of waits ends at rest on level 1's spot; since time costs
        // points, the score is checked within a band, not exactly.
        Run("axis Vertical 1", "wait 3", "axis Vertical 0", "wait 1", "axis Vertical -1", "wait 1.2", "axis Vertical 0", "wait 2");
        Assert.Equal("ScoreScreen", ScreenName);
        Assert.Contains("Sound: GameWin", Out);
        // Winning level 1 unlocks level 2 and stores the round score under LevelGui-0, a key one
        // below the level number; on a fresh save the total equals that score.
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevelGui"));
        int score = PlayerPrefs.GetInt("LevelGui-0");
        Assert.InRange(score, 9800, 9900);
        Assert.Equal(score, PlayerPrefs.GetInt("TotalScore"));
        // The score screen text is the saved total followed by a newline.
        Assert.Equal("Total Cash: $" + PlayerPrefs.GetInt("TotalScore") + "\n", ScoreScreen.I.GetComponent<MenuText>().Text);

        // Unlocking level 3 directly and winning it, the last level, shows the game-complete
        // screen instead of the score screen.
        PlayerPrefs.SetInt("CurrentLevelGui", 3);
        Level(3);
        Stop("TargetSpot");
        Assert.Equal("GameCompleteScreen", ScreenName);
        Assert.StartsWith("Total Cash: $", Text("FinalScoreScreen"));
        Assert.Contains("Sound: GameCompleted", Out);
    }

    [Fact]
    public void J5_RunOutOfTime()
    {
        Level(1);
        // The clock counts down from 00:59; after 30 s it reads 00:29, and 61 s of waits in all
        // pass the limit and fail the level with the clock at 00:00.
        Run("wait 30");
        Assert.Equal("00:29", Text("MinuteCounter"));
        Run("wait 31");
        Assert.Equal("FailedScreen", ScreenName);
        Assert.Equal("00:00", Text("MinuteCounter"));
        Assert.Contains("Sound: GameFail", Out);
    }

    [Fact]
    public void J6_Crash()
    {
        Level(1);
        // A hit at speed 12 leaves 192 health; the asserts fit 300 minus 0.75 times the squared
        // speed (300 - 0.75 × 144 = 192). The clock then reads 00:48, about ten seconds below
        // where a second of play would leave it.
        Run("wait 1", "hit Car 12", "wait 0.02");
        Assert.Equal(192, Car.CurrentHealth());
        Assert.Equal("00:48", Text("MinuteCounter"));
        Assert.True(Shown("PenaltyText"));
        // The last drawn health fill is 128 wide, which fits a full bar of 200: 192 / 300 = 0.64,
        // and 0.64 × 200 = 128.
        Assert.Equal(128f, Host.Drawn.FindLast(d => d.Text == "HealthFill").Rect.width);
        Run("wait 1");
        Assert.False(Shown("PenaltyText"));
        // The second hit comes about 3 s after the first, past the pause between damages that
        // RuleTests checks, and the third 3 s later; three losses of 108 exceed 300, so the level
        // fails and the car's fire object is active.
        Run("wait 2", "hit Car 12", "wait 3", "hit Car 12");
        Assert.Equal("FailedScreen", ScreenName);
        Assert.True(Car.fire.activeSelf);
    }

    [Fact]
    public void J7_PickUpAndDeliver()
    {
        // In Pickup mode, after a frame the arrow's first child is visible and the arrow points
        // within 1 degree of the pickup spot.
        Level(1, "Pickup");
        Run("wait 0.1");
        Transform arrow = Obj("Arrow").transform;
        Assert.True(arrow.GetChild(0).renderer.enabled);
        Assert.True(Vector3.Angle(arrow.forward, Obj("TargetPickupSpot").transform.position - arrow.position) < 1f);
        Transform police = Obj("Police").transform;
        // Resting on the pickup spot shows the pickup text and plays its sound, and holds the
        // player for about a second; then the pickup item is gone and the package is fully opaque.
        Stop("TargetPickupSpot");
        Assert.True(Shown("PickupText"));
        Assert.Contains("Sound: GamePickup", Out);
        Assert.False(GameManager.I.PlayerEnabled);
        Run("wait 1");
        Assert.True(GameManager.I.PlayerEnabled);
        Assert.Null(Obj("PickupItem"));
        Assert.Equal(1f, Obj("Package").GetComponent<Renderer>().material.color.a);
        // The police distance is taken after the pickup; 20 s later it must have shrunk by more
        // than 20 units.
        float behind = Vector3.Distance(police.position, Car.transform.position);
        Run("wait 20");
        Assert.True(Vector3.Distance(police.position, Car.transform.position) < behind - 20f);
        // Find walks Audio, then Engine, one child at a time; the engine must not stay muted after
        // the pickup pause.
        Assert.False(Car.transform.Find("Audio").Find("Engine").audio.mute);
        Stop("TargetSpot");
        Assert.Equal("ScoreScreen", ScreenName);
    }

    [Fact]
    public void J8_TowATrailer()
    {
        Level(1, "Trailer");
        // After the hitch touches the car and the car rests on the pickup spot, the trailer's
        // hinge joins the car's rigidbody and the limiter object is gone.
        Run("touch TrailerHitch Car");
        Stop("TargetPickupSpot");
        Assert.Equal(Car.rigidbody, Obj("Trailer").hingeJoint.connectedBody);
        Assert.Null(Obj("TrailerLimiter"));
        Stop("TargetSpot", 1.1f);
        Assert.Equal("ScoreScreen", ScreenName);
    }

    [Fact]
    public void J9_TakeOverAVehicle()
    {
        // Resting on the pickup spot hands control to the truck: Car then returns the truck, only
        // its visuals are enabled, and the Audio child has moved from the car to the truck.
        Level(1, "Takeover");
        Stop("TargetPickupSpot");
        Assert.Equal("Truck", Car.name);
        Assert.True(Obj("Truck").GetComponent<CarVisuals>().enabled);
        Assert.False(Obj("Car").GetComponent<CarVisuals>().enabled);
        Assert.NotNull(GameObject.Find("/Truck/Audio"));
        Assert.Null(GameObject.Find("/Car/Audio"));
        Stop("TargetSpot", 2f);
        Assert.Equal("ScoreScreen", ScreenName);
        // The next level puts the car back at the origin and the truck on that level's pickup
        // spot; taking over again switches to the truck while the HUD stays.
        Run("click NextLevelButton");
        Assert.Equal("Car", Car.name);
        Assert.Equal(Vector3.zero, Car.transform.position);
        Assert.Equal(Obj("TargetPickupSpot").transform.position, Obj("Truck").transform.position);
        Stop("TargetPickupSpot", 2f);
        Assert.Equal("Truck", Car.name);
        Assert.Equal("HUD", ScreenName);
    }

    [Fact]
    public void J9_FailedTakeoverStartedAgainGivesTheCar()
    {
        // A takeover level that runs out of time and is started again from the Levels screen gives
        // back the car at the origin.
        Level(1, "Takeover");
        Stop("TargetPickupSpot", 2f);
        Run("wait 60", "click MenuLevelsButton", "click 1");
        Assert.Equal("Car", Car.name);
        Assert.Equal(Vector3.zero, Obj("Car").transform.position);
    }

    [Fact]
    public void J10_Race()
    {
        Level(1, "Racing");
        // The semaphore sound starts with the level; player control arrives between 2 and 3.1 s,
        // together with the go sound.
        Assert.Contains("Sound: SemaphoreStart", Out);
        Run("wait 2");
        Assert.False(GameManager.I.PlayerEnabled);
        Run("wait 1.1");
        Assert.True(GameManager.I.PlayerEnabled);
        Assert.Contains("Sound: SemaphoreGo", Out);
        Run("wait 5");
        // Five seconds after the start the opponent's current counter is at least 1 and it has
        // passed z = 10; the restart puts it back at (4, 0, 0) at rest.
        RacingAI opponent = Obj("Opponent").GetComponent<RacingAI>();
        Assert.True(opponent.current >= 1);
        Assert.True(Obj("Opponent").transform.position.z > 10f);
        Run("click RestartButton");
        Assert.Equal(new Vector3(4, 0, 0), Obj("Opponent").transform.position);
        Assert.Equal(Vector3.zero, Obj("Opponent").rigidbody.velocity);
        // After the restart's countdown and five more seconds, crossing the start line and then
        // the halfway line shows a lap time under ten seconds ("00:0").
        Run("wait 3.1", "wait 5");
        Run("touch Car StartLine", "touch Car HalfwayLine");
        Assert.StartsWith("Lap Time 00:0", Text("PickupText"));
        Run("touch Car Checkpoint", "wait 0.02");
        // After the checkpoint, the drawing at y = 500 is SignRight.
        Assert.Equal("SignRight", Host.Drawn.FindLast(d => d.Rect.y == 500).Text);
        // A second start-then-halfway crossing finishes the race.
        Run("touch Car StartLine", "touch Car HalfwayLine");
        Assert.Equal("ScoreScreen", ScreenName);

        // Two fresh starts check the failures: the car touching the wrong-way trigger, and the
        // opponent reaching the start line.
        Level(1, "Racing");
        Run("wait 4", "touch Car WrongWay");
        Assert.Equal("FailedScreen", ScreenName);
        Level(1, "Racing");
        Run("wait 4", "touch Opponent StartLine");
        Assert.Equal("FailedScreen", ScreenName);
    }

    [Fact]
    public void J11_InGameButtons()
    {
        Level(1);
        // The button click and the C key each move to the next camera, so the index goes from 0 to
        // 2.
        Run("click NextCameraButton", "key C");
        Assert.Equal(2, CameraManager.I.camIndex);
        // A restart after 5 s resets the clock to 00:59; going to Levels leaves the in-game state.
        Run("wait 5", "click RestartButton", "wait 0.02");
        Assert.Equal("00:59", Text("MinuteCounter"));
        Run("click LevelsButton");
        Assert.Equal("Levels", ScreenName);
        Assert.False(GameManager.I.inGame);
        Run("click 1");
        Stop("TargetSpot");
        // After winning level 1, the next-level button loads Level2; winning that and going to
        // Levels puts the car back at the origin.
        Run("click NextLevelButton");
        Assert.NotNull(GameObject.Find("/LevelData/Level2"));
        Stop("TargetSpot");
        Run("click MenuLevelsButton");
        Assert.Equal("Levels", ScreenName);
        Assert.Equal(Vector3.zero, Car.transform.position);
    }

    [Fact]
    public void J12_ChooseAVehicle()
    {
        // A total of 100 set beforehand shows that the win's score is added to it, as checked at
        // the end.
        PlayerPrefs.SetInt("TotalScore", 100);
        Levels();
        // Vehicle selection has its own camera, and MainCamera returns with the Levels screen; the
        // vehicle after the car is the truck, which then drives the level.
        Run("click SelectVehicleButton");
        Assert.Equal("VehicleSelection", ScreenName);
        Assert.NotNull(Obj("VehicleSelectionCamera"));
        Run("click VehicleNext", "wait 1", "click VehicleLevels");
        Assert.Equal("Levels", ScreenName);
        Assert.NotNull(Obj("MainCamera"));
        Run("click 1", "axis Vertical 1", "wait 1");
        Assert.Equal("Truck", Car.name);
        Assert.True(Obj("Truck").transform.position.z > 1f);
        Stop("TargetSpot");
        Assert.Equal(100 + PlayerPrefs.GetInt("LevelGui-0"), PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void J13_ControlType()
    {
        Levels();
        // Choosing tilt saves 2 under control_type and puts the reverse pedal at x = 40; cursor
        // puts it at 140, turns off the steering wheel and turns on the cursor controls, and the
        // choice survives a fresh start.
        InputManager.I.ControlType = ControlType.Tilt;
        Assert.Equal(2, PlayerPrefs.GetInt("control_type"));
        Assert.Equal(40f, PedalaRikverc.I.Position.x);
        InputManager.I.ControlType = ControlType.Cursor;
        Assert.Equal(140f, PedalaRikverc.I.Position.x);
        Assert.False(SteeringWheel.I.enabled);
        Assert.True(ControlCursorRight.I.enabled);
        Levels();
        Assert.Equal(ControlType.Cursor, InputManager.I.ControlType);
        Assert.True(ControlCursorLeft.I.enabled);
    }

    [Fact]
    public void J14_Sound()
    {
        Level(1);
        // The car's Audio child is found before leaving the level, so the same engine source is
        // checked afterwards.
        Transform audio = Obj("Car").transform.Find("Audio");
        Assert.Contains("Sound: EngineStart", Out);
        Assert.False(audio.Find("Engine").audio.mute);
        Assert.Null(GameObject.Find("/Car/Lights"));
        // The lights appear only after 1.6 s of play; going to Levels mutes the engine and removes
        // them again.
        Run("wait 1.6");
        Assert.NotNull(GameObject.Find("/Car/Lights"));
        Run("click LevelsButton");
        Assert.True(audio.Find("Engine").audio.mute);
        Assert.Null(GameObject.Find("/Car/Lights"));
        // Sound off is saved as 0 under sound and kept across Play.Start; sounds are then still
        // logged, marked (muted).
        SoundManager.Instance.On = false;
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
        Play.Start();
        Assert.False(SoundManager.Instance.On);
        Run("click MainMenuPlayButton");
        Assert.Contains("Sound: DoorOpen (muted)", Out);
    }

    [Fact]
    public void J15_ShareAndLinks()
    {
        // The game is started from an outside page address; the share call gets a percent-encoded
        // link, the rate button opens a store address, and the menu logo opens no studio link.
        Play.Start("Normal", "https://studio-site.example/game");
        Run("click MainMenuFacebookButton", "click MainMenuTwitterButton", "click MainMenuRateButton", "send LinkManager ClickedLogo");
        Assert.Contains("ExternalCall: share(https%3A%2F%2Fgame.example%2Fplay)", Out);
        Assert.Contains("OpenURL: market://details?id=example.parking", Out);
        Assert.DoesNotContain("studio.example", Out);
        // With the facebook pref set, the next frame no longer draws MainMenuFacebookButton, while
        // the other share button stays.
        PlayerPrefs.SetInt("facebook", 1);
        Run("wait 0.02");
        Assert.Null(Drawn("MainMenuFacebookButton"));
        Assert.NotNull(Drawn("MainMenuTwitterButton"));

        // On the Levels screen the more-games image changes from MoreGames1 to MoreGames2 after 5
        // s; clicking it and then the logo opens both links.
        Levels();
        Run("wait 0.02");
        Assert.Equal("MoreGames1", Drawn("MoreGamesImageMenu").Background);
        Run("wait 5");
        Assert.Equal("MoreGames2", Drawn("MoreGamesImageMenu").Background);
        Run("click MoreGamesImageMenu", "send LinkManager ClickedLogo");
        Assert.Contains("OpenURL: https://moregames.example", Out);
        Assert.Contains("OpenURL: https://studio.example", Out);
    }

    [Fact]
    public void J16_TrafficStopper()
    {
        Levels();
        // Once the car touches the stopper, the traffic collider stays on for about 5 s: still on
        // at 4.9 s, off by 5.1 s.
        Run("touch Stopper Car");
        Collider traffic = Obj("Traffic").GetComponent<Collider>();
        Assert.True(traffic.enabled);
        Run("wait 4.9");
        Assert.True(traffic.enabled);
        Run("wait 0.2");
        Assert.False(traffic.enabled);
    }

    /// <summary>
    /// Adds 0 to 4, one item per step with a null yield between them, so it finishes on the step
    /// after the fifth item.
    /// </summary>
    static IEnumerator Count(List<int> counted)
    {
        for (int i = 0; i < 5; i++)
        {
            counted.Add(i);
            yield return null;
        }
    }

    [Fact]
    public void J17_BackgroundCoroutines()
    {
        // BCManager needs its GameObject before Begin is called, and Begin fills bc by reference.
        new GameObject("BC").AddComponent<BCManager>();
        List<int> counted = new List<int>();
        string ended = null;
        BCAdvanced bc = null;
        BCManager.Begin(ref bc, Count(counted), null, () => ended = "complete", () => ended = "fail");
        Host.Frame();
        // Pausing after one frame keeps the list at two items through the next frame.
        bc.Pause();
        Host.Frame();
        Assert.Equal(new[] { 0, 1 }, counted);
        bc.Resume();
        // Six frames after resuming are enough for the last three items and the finishing step,
        // which calls the complete callback.
        for (int i = 0; i < 6; i++) Host.Frame();
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, counted);
        Assert.Equal("complete", ended);
        // The finished runner's BCMB stays, disabled, on BCManager's object and is handed to the
        // next Begin; Stop then calls the fail callback.
        BCMB pooled = BCManager.ThisGo.GetComponent<BCMB>();
        Assert.False(pooled.enabled);
        BCManager.Begin(ref bc, Count(counted), null, () => ended = "complete", () => ended = "fail");
        Assert.Same(pooled, bc.Bcmb);
        bc.Stop();
        Assert.Equal("fail", ended);
    }

    /// <summary>
    /// A subclass only to reach the protected quadBezierLength; its three nodes are the control
    /// points of the curve tested below.
    /// </summary>
    class Quadratic : GoSplineQuadraticBezierSolver
    {
        public Quadratic() : base(new List<Vector3> { Vector3.zero, new Vector3(1, 1, 0), new Vector3(2, 0, 0) }) { }
        public float Length(Vector3 a, Vector3 b, Vector3 c) { return quadBezierLength(a, b, c); }
    }

    [Fact]
    public void J18_Splines()
    {
        Quadratic quadratic = new Quadratic();
        // At t = 0.5 the weights are 0.25, 0.5 and 0.25: 0.5 × (1,1,0) + 0.25 × (2,0,0) = (1, 0.5,
        // 0). Control points on a line give a straight length of 4, and the arched curve is about
        // 2.2956.
        Assert.Equal(new Vector3(1, 0.5f, 0), quadratic.getPoint(0.5f));
        Assert.Equal(4f, quadratic.Length(Vector3.zero, new Vector3(2, 0, 0), new Vector3(4, 0, 0)), 4);
        Assert.Equal(2.2956f, quadratic.Length(Vector3.zero, new Vector3(1, 1, 0), new Vector3(2, 0, 0)), 3);
        GoSplineCubicBezierSolver cubic = new GoSplineCubicBezierSolver(new List<Vector3> { Vector3.zero, new Vector3(0, 3, 0), new Vector3(3, 3, 0), new Vector3(3, 0, 0) });
        // Cubic weights at 0.5 are 1/8, 3/8, 3/8 and 1/8: (0,3) × 3/8 + (3,3) × 3/8 + (3,0) × 1/8
        // = (1.5, 2.25).
        Assert.Equal(new Vector3(1.5f, 2.25f, 0), cubic.getPoint(0.5f));
        // The first and last nodes only shape the ends, so the path runs from the origin to
        // (2,0,0); evenly spaced points on a line put t = 0.75 at x = 1.5.
        List<Vector3> nodes = new List<Vector3> { new Vector3(-1, 0, 0), Vector3.zero, new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0) };
        GoSplineCatmullRomSolver catmull = new GoSplineCatmullRomSolver(nodes);
        Assert.Equal(Vector3.zero, catmull.getPoint(0f));
        Assert.Equal(new Vector3(2, 0, 0), catmull.getPoint(1f));
        Assert.Equal(new Vector3(1.5f, 0, 0), catmull.getPoint(0.75f));
        // After closePath the path begins and ends at the origin.
        catmull.closePath();
        Assert.Equal(Vector3.zero, catmull.getPoint(0f));
        Assert.Equal(Vector3.zero, catmull.getPoint(1f));
    }

    [Fact]
    public void J19_JsonSamples()
    {
        // Both samples print to the console; the first line is 4 and the output ends with Simple
        // Object.
        new JNSimpleObjectSample().Sample();
        new JNBsonSample().Sample();
        Assert.Equal("4", Out.Split('\n')[0].Trim());
        Assert.EndsWith("Simple Object", Out.Trim());
    }

    [Fact]
    public void J20_HealthAndLayers()
    {
        // A fresh Health survives 99 damage and logs the lost game as an error once the total
        // reaches 100.
        Health health = new GameObject("Health").AddComponent<Health>();
        health.Damage(99);
        Assert.DoesNotContain("Lost Game", Out);
        health.Damage(1);
        Assert.Contains("Error: Lost Game", Out);
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        // FromInt of the two masks OR-ed together gives layer indices 9 and 10, so each mask holds
        // one of those bits (512 + 1024 = 1536).
        Assert.Equal(new List<int> { 9, 10 }, manager.FromInt(GameManager.LM_MAP_FLOOR | GameManager.LM_PLAYER));
    }
}
