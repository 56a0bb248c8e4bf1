/*
 * Checks the single rules under the jobs: level unlocking, score arithmetic, parking limits, input
 * mapping, damage, laps, the timer, wrap-around, link rules, sound saving and coroutine misuse.
 * Most tests reach a level through World, then call game members directly or feed a few Play
 * commands, so each assert isolates one branch; each theory row runs one such branch.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on, grouped by part.
/// </summary>
public class RuleTests : World
{
    [Fact]
    public void P_Levels_UnlocksTheNextLevelOnceAndWrapsAfterTheLast()
    {
        Levels();
        P_Levels levels = P_Levels.I;
        // Completing a level that is not the last returns false and unlocks up to level 2, and
        // completing level 1 again leaves the saved unlock at 2. Completing level 3 returns true,
        // wraps the current level to 1 and saves 3, and a saved 4 loads as level 3.
        Assert.False(levels.OnLevelComplete());
        Assert.Equal(2, levels.LevelUnlockedCnt);
        levels.CurrentLevelCnt = 1;
        levels.OnLevelComplete();
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevelGui"));
        levels.CurrentLevelCnt = 3;
        Assert.True(levels.OnLevelComplete());
        Assert.Equal(1, levels.CurrentLevelCnt);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevelGui"));
        PlayerPrefs.SetInt("CurrentLevelGui", 4);
        Levels();
        Assert.Equal(3, P_Levels.I.CurrentLevelCnt);
    }

    [Fact]
    public void ScoreSystem_TakesTwentyPointsASecondAndSavesOnlyTheBest()
    {
        Level(1);
        ScoreSystem score = Car.GetComponent<ScoreSystem>();
        // A new LevelData starts the timer, and each penalty costs 200 points here: 9800, then
        // 9600; the lower second score changes neither the best nor the total.
        MinuteCounter.I.StartTimer(new LevelData());
        MinuteCounter.I.AddPenalty();
        score.ScoreWorkOutNew();
        Assert.Equal(9800, score.roundScore);
        Assert.Equal(9800, PlayerPrefs.GetInt("LevelGui-0"));
        int total = PlayerPrefs.GetInt("TotalScore");
        MinuteCounter.I.AddPenalty();
        score.ScoreWorkOutNew();
        Assert.Equal(9600, score.roundScore);
        Assert.Equal(9800, PlayerPrefs.GetInt("LevelGui-0"));
        Assert.Equal(total, PlayerPrefs.GetInt("TotalScore"));
    }

    [Theory]
    [InlineData(2.4f, 0f, 0f, true)]
    [InlineData(2.6f, 0f, 0f, false)]
    [InlineData(0f, 14f, 0f, true)]
    [InlineData(0f, 16f, 0f, false)]
    [InlineData(0f, 194f, 0f, true)]
    [InlineData(0f, 164f, 0f, false)]
    [InlineData(0f, 0f, 0.9f, true)]
    [InlineData(0f, 0f, 1.1f, false)]
    public void ParkingChecker_ParksWithinDistanceAngleBothWaysAndSpeed(float aside, float angle, float speed, bool parks)
    {
        // Rows put the car beside the spot (aside along x), turned by angle about up, or moving
        // forward at speed. The limits lie between 2.4 and 2.6 units aside, between 14 and 16
        // degrees from straight or from reversed (194 passes, 164 fails), and between 0.9 and 1.1
        // of speed.
        Level(1);
        Run("wait 0.1");
        Stop("TargetSpot", 0.02f, angle, speed, aside);
        Assert.Equal(parks ? "ScoreScreen" : "HUD", ScreenName);
    }

    [Theory]
    [InlineData("Pickup")]
    [InlineData("Trailer")]
    [InlineData("Takeover")]
    public void ParkingChecker_TheTargetSpotWaitsForThePickup(string mode)
    {
        // In every mode, parking on the target spot first does nothing. The pickup spot then
        // counts as picked up except for the trailer, whose hitch is never touched here, so its
        // current spot stays the pickup spot.
        Level(1, mode);
        Stop("TargetSpot");
        Assert.Equal("HUD", ScreenName);
        Stop("TargetPickupSpot");
        Assert.Equal(mode != "Trailer", ParkingChecker.I.IsPickedUp());
        Assert.Same(ParkingChecker.I.getCurrentSpot(), Obj(mode == "Trailer" ? "TargetPickupSpot" : "TargetSpot"));
    }

    [Theory]
    [InlineData(StoppingType.HandbrakeOnly, 1f, 0f, 0f, 1, 1f, 0f, 0f)]
    [InlineData(StoppingType.HandbrakeOnly, -1f, 0f, 5f, 1, 0f, 0f, 1f)]
    [InlineData(StoppingType.HandbrakeOnBrake, -1f, 0f, 5f, 1, 0f, 1f, 1f)]
    [InlineData(StoppingType.HandbrakeOnJump, -1f, 0f, 5f, 1, 0f, 1f, 0f)]
    [InlineData(StoppingType.HandbrakeOnJump, 0f, 1f, 5f, 1, 0f, 0f, 1f)]
    [InlineData(StoppingType.HandbrakeOnly, -1f, 0f, 0f, -1, 1f, 0f, 0f)]
    [InlineData(StoppingType.HandbrakeOnly, 0f, 0f, 0f, 0, 0f, 0f, 0f)]
    public void InputManager_GivesTheCarItsInputs(StoppingType stopping, float vertical, float jump, float speed, int gear, float motor, float brake, float handbrake)
    {
        Level(1);
        // Forward at rest drives in gear 1. Reverse while moving gives handbrake, brake and
        // handbrake, or brake only, by stopping type, and under HandbrakeOnJump the jump axis
        // gives the handbrake. Reverse at rest selects gear -1 with full motor, and no input gives
        // all zeros.
        InputManager.I.StoppingType = stopping;
        Run("axis Vertical " + vertical, "axis Jump " + jump);
        Car.rigidbody.velocity = new Vector3(0, 0, speed);
        Run("wait 0.02");
        CarControl car = ReferenceManager.I.carControl;
        // Boxing into object arrays lets the int gear and the float inputs be compared in one
        // assert.
        Assert.Equal(new object[] { gear, motor, brake, handbrake }, new object[] { car.gearInput, car.motorInput, car.brakeInput, car.handbrakeInput });
    }

    [Fact]
    public void Player_TakesDamageFromTheSquaredSpeedOnceInAWhileAndFailsOnlyInAGame()
    {
        Level(1);
        // A floor collision at speed 20 and a hit at 0.3 both leave the full 300. A hit at 10
        // costs 75 (0.75 × 100), and the repeat straight after it is ignored. After 3.1 s the next
        // hit counts, and off the game a hit at 20 takes the last 300 without a failed screen.
        GameObject floor = new GameObject("Floor") { tag = "Floor" };
        Car.OnCollisionEnter(new Collision(floor, new Vector3(0, 0, 20)));
        Run("hit Car 0.3");
        Assert.Equal(300, Car.CurrentHealth());
        Run("hit Car 10", "hit Car 10");
        Assert.Equal(225, Car.CurrentHealth());
        Run("wait 3.1", "hit Car 10");
        Assert.Equal(150, Car.CurrentHealth());
        Run("click LevelsButton", "wait 3.1", "hit Car 20");
        Assert.True(Car.CurrentHealth() <= 0);
        Assert.Equal("Levels", ScreenName);
    }

    [Fact]
    public void RacingManager_CountsALapOnlyOnAnotherLine()
    {
        Level(1, "Racing");
        Run("wait 4");
        // SemaphoreGo lines mark counted laps: two touches of the same line add none, and a
        // different line after it adds one.
        int go = Regex.Matches(Out, "SemaphoreGo").Count;
        Run("touch Car StartLine", "touch Car StartLine");
        Assert.Equal(go, Regex.Matches(Out, "SemaphoreGo").Count);
        Run("touch Car HalfwayLine", "touch Car Checkpoint", "touch Car HalfwayLine");
        Assert.Equal(go + 1, Regex.Matches(Out, "SemaphoreGo").Count);
        Run("touch Car StartLine", "touch Car StartLine");
        Assert.Equal("HUD", ScreenName);
        Run("touch Car HalfwayLine");
        Assert.Equal("ScoreScreen", ScreenName);
    }

    [Fact]
    public void RacingManager_TheOpponentsLapFailsOnce()
    {
        Level(1, "Racing");
        // The opponent at the checkpoint fails nothing; two direct lap reports from it play the
        // fail sound only once.
        Run("wait 4", "touch Opponent Checkpoint");
        Assert.Equal("HUD", ScreenName);
        RacingManager.Instance.OponentLap(null);
        RacingManager.Instance.OponentLap(null);
        Assert.Single(Regex.Matches(Out, "Sound: GameFail"));
    }

    [Fact]
    public void MinuteCounter_FailsOnlyDuringAGame()
    {
        Levels();
        // The timer runs out while only the Levels screen is open: the time left stops at 0, but
        // no failed screen appears.
        MinuteCounter.I.StartTimer(new LevelData { TimeToComplete = 1f });
        MinuteCounter.I.enabled = true;
        Run("wait 2");
        Assert.Equal("Levels", ScreenName);
        Assert.Equal(0f, MinuteCounter.I.GetLeftTime());
    }

    [Fact]
    public void VehicleSelectionAndCameras_WrapAround()
    {
        Levels();
        // With two vehicles, two Next clicks come back to the car; with three cameras, three
        // clicks come back to index 0.
        Run("click SelectVehicleButton", "click VehicleNext", "click VehicleNext");
        Assert.Equal("Car", VehicleSelection.I.SelectedVehicle.name);
        Run("click VehicleLevels", "click 1", "click NextCameraButton", "click NextCameraButton", "click NextCameraButton");
        Assert.Equal(0, CameraManager.I.camIndex);
    }

    [Theory]
    [InlineData("https://www.flashgamelicense.com/view", 1)]
    [InlineData("http://studio-site.example/game", 0)]
    [InlineData("https://y8.com/games/parking", 5)]
    public void LinkManager_FollowsTheSiteRules(string url, int opened)
    {
        // The loading-screen URL is set so that any of the five messages could open a link; rows
        // check how many the site rules allow and which logos exist for each site.
        Play.Start("Normal", url);
        LinkManager.I.LoadingScreenURL = "https://loading.example";
        Run("wait 0.02");
        foreach (string click in new[] { "ClickedLogo", "ClickedFaceBook", "ClickedTwitter", "Preloader", "ClickedLoadingScreen" })
            Run("send LinkManager " + click);
        Assert.Equal(opened, Regex.Matches(Out, "OpenURL").Count);
        Assert.Equal(url.Contains("y8.com"), Obj("Y8Logo") != null);
        Assert.Equal(!url.Contains("flashgamelicense"), Obj("StudioLogo") != null);
    }

    [Fact]
    public void SoundManager_SavesOnlyAChange()
    {
        Play.Start();
        // Setting sound on while it is already on writes nothing, so the default -1 is read back.
        SoundManager.Instance.On = true;
        Assert.Equal(-1, PlayerPrefs.GetInt("sound", -1));
    }

    [Fact]
    public void BC_PauseAndResumeThrowOutOfTurn()
    {
        new GameObject("BC").AddComponent<BCManager>();
        // Pause on a runner that was never begun throws, and so does Resume on one that is running
        // and not paused; the always-true loop runs until Stop.
        Assert.Throws<System.Exception>(() => new BC().Pause());
        BC bc = null;
        BCManager.Begin(ref bc, BC.CR_DoWhileCond<WaitForEndOfFrame>(() => { }, () => true), null);
        Assert.Throws<System.Exception>(() => bc.Resume());
        bc.Stop();
        Assert.False(bc.IsRunning);
    }
}
