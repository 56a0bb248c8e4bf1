/*
 * Turns game moments into named analytics events. Each public hook builds an event name, most of
 * them with the current level number from P_Levels, and passes it to the private NewEvent. The
 * win, fail, pickup and lap hooks also pass the elapsed score time from MinuteCounter to LogTime.
 * GameManager calls Init at startup and then the level hooks as a round starts, restarts, is won,
 * is failed or reaches a pickup.
 */
using ALRORIOBased;
using UnityEngine;

public class AnalyticsManager : ALRORIOSingleton<AnalyticsManager>
{
    public bool disable;
    public GoogleAnalyticsV3 googleAnalytics;
    
    void NewEvent(string s)
    {
    }
    
    void NewEvent(string s, int n)
    {
    }

    void LogTime(string s, float n)
    {
    }

    public void Init()
    {
        NewEvent("Init");
    }
    
    public void OnLevelWin()
    {
        NewEvent("Level Win", P_Levels.I.CurrentLevelNum);
        // Win and fail log their time under the same name, so level 3 sends "Level Time 3" from
        // either hook.
        LogTime("Level Time " + P_Levels.I.CurrentLevelNum, MinuteCounter.I.GetScoreTime());
    }

    public void OnPickup()
    {
        NewEvent("Level Pickup", P_Levels.I.CurrentLevelNum);
        LogTime("Pickup Time " + P_Levels.I.CurrentLevelNum, MinuteCounter.I.GetScoreTime());
    }

    public void OnLap(int lap)
    {
        NewEvent("Level Lap " +P_Levels.I.CurrentLevelNum, lap);
        // The name carries both the level and the lap, so level 2, lap 1 gives "Lap Time 2 1".
        LogTime("Lap Time " + P_Levels.I.CurrentLevelNum + " " + lap, MinuteCounter.I.GetScoreTime());
    }

    public void OnLevelFailed()
    {
        NewEvent("Level Fail", P_Levels.I.CurrentLevelNum);
        LogTime("Level Time " + P_Levels.I.CurrentLevelNum, MinuteCounter.I.GetScoreTime());
    }
    
    public void OnStart()
    {
        NewEvent("Level Start", P_Levels.I.CurrentLevelNum);
    }

    public void OnRestart()
    {
        NewEvent("Level Restart", P_Levels.I.CurrentLevelNum);
    }

    public void OnMoreGamesPressed()
    {
        NewEvent("More game pressed");
    }

    /// <summary>
    /// Unity calls this when the application quits. The event records which menu screen was active
    /// at that moment.
    /// </summary>
    public void OnApplicationQuit()
    {
        NewEvent("Quit from " +Menu.Instance.ActiveMenuScreen.name);
    }

    public void OnMenu()
    {
        NewEvent("Menu " + Menu.Instance.ActiveMenuScreen.name);
    }
    
    public void MoreGamersEvent(string e)
    {
        NewEvent("MoreGamers " + e);
    }

}
