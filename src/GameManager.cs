/*
 * Runs the round lifecycle. StartGame and RestartGame load the selected level and mark the game as
 * running. OnWin and OnFail end a round with ads, analytics, sound and the matching menu screen,
 * while StopGame ends it with no result. Each transition notifies every active, enabled
 * IGameListener found in the scene. inGame and the private playerEnabled flag together gate
 * PlayerEnabled, and Update shows the forward speed while a round runs.
 */
using System.Collections;
using System.Collections.Generic;
using ALRORIOBased;
using UnityEngine;

public class GameManager : ALRORIOSingleton<GameManager>
{
    /// <summary>
    /// Each constant is a single-bit layer mask, from 256 (bit 8) up to 32768 (bit 15).
    /// </summary>
    public const int LM_NGUI = 256;
    public const int LM_MAP_FLOOR = 512;	
    public const int LM_PLAYER = 1024;
    public const int LM_VEHICLE = 2048;
    public const int LM_MAP_OBSTACLE = 4096;
    public const int LM_POWER_UP = 8192;
    public const int LM_TARGET_SPOT = 16384;
    public const int LM_PLAYER_BODY = 32768;

    [Tooltip("This is the label we use within P_Hud\n if this is not on you will find it there")]
    public MenuText SpeedMeterLabel;
    public bool ShowSpeedMeeter = true;
    public bool ShowFireOnFail;
    
    [HideInInspector]
    public bool inGame = false;

    [HeaderAttribute("Player health")]
    public int PlayerHealth = 300;
    public bool ShowHealthBar = true;
    
    public bool ShowBumpingText = true;
    public bool AddTimeOnBump = true;
    public float BumpingTime = 10f;
    public float DamageHealthFactor = 0.75f;
    public float MinDamage = 0.1f;
    public float TimeBetweenDamage = 3f;

    private BC _bcEndRoundCheck;
    private BC _bcRoundStart;
    private bool playerEnabled;
    [HideInInspector]
    public bool PlayerEnabled
    {
        get
        {
            // Reads true only while a round is running, so a stored true has no effect between
            // rounds.
            return this.playerEnabled && this.inGame == true;
        }
        set
        {
            this.playerEnabled = value;
        }
    }
	
	// Use this for initialization
	void Start () {
        DisablePlayer();
        StartCoroutine(showInterstitialDelayed());
        VehicleSelection.I.SelectedVehicle.GetComponent<ScoreSystem>().ResetScore();
        AnalyticsManager.I.Init();
        if (!ShowSpeedMeeter)
        {
            SpeedMeterLabel.gameObject.SetActive(false);
        }
    }
    
    private IEnumerator showInterstitialDelayed()
    {
        // The banner appears at once. The interstitial, when enabled, follows three seconds later.
        AdManager.I.ShowBanner();
        if (AdManager.I.InterstitialOnStartup)
        {
            yield return new WaitForSeconds(3);
            AdManager.I.DisplayInterstitial();
        }
    }
    #region Game State Managers

    public void StartGame()
    {
        inGame = true;
        // The banner stays hidden during play. StopGame, OnWin and OnFail show it again.
        AdManager.I.HideBanner();  
        P_Levels.I.DoLoadSelectedLevel();
        AnalyticsManager.I.OnStart();   
        
        foreach(IGameListener gl in  AllGameListeners())
        {
            gl.GameStart();
        }
        
        resetDamage();
        CarTelemetry carTele = GetComponent<CarTelemetry>();        
        if (carTele != null && carTele.enabled) 
        {
            // An attached, enabled telemetry component is pointed at the current car controller.
            carTele.Target = ReferenceManager.I.carControl;
        }
    }
    
    public void RestartGame()
    {
        inGame = true;
        AdManager.I.HideBanner();  
        P_Levels.I.DoLoadSelectedLevel();
        AnalyticsManager.I.OnRestart();

        foreach(IGameListener gl in  AllGameListeners())
        {
            gl.GameRestart();
        }
        
        resetDamage();
    }
    
    /// <summary>
    /// Acts only when the player has an enabled CarDamage component.
    /// </summary>
    private void resetDamage()
    {
        CarDamage carDamageMain = ReferenceManager.I.player.GetComponent<CarDamage>();        
        if (carDamageMain != null && carDamageMain.enabled) 
        {
            carDamageMain.DoBounce();
        }
    }
    
    public void StopGame()
    {
        inGame = false;
        PlayerEnabled = false;
        AdManager.I.ShowBanner();

        foreach(IGameListener gl in  AllGameListeners())
        {
            gl.GameStopped();
        }
    }

    private  List<IGameListener> AllGameListeners()
    {
        List<IGameListener> gamelisteners = new List<IGameListener>();

        // Each call rescans the whole scene, so every event reaches listeners enabled or added
        // since the last one. Inactive objects and disabled components are skipped.
        GameObject[] gos = (GameObject[])FindObjectsOfType(typeof(GameObject));

        foreach (GameObject go in gos)
        {
            if (!go.activeInHierarchy)
            {
                continue;
            }
            IGameListener[] gl = go.GetComponents<IGameListener>();
            foreach(IGameListener g in gl)
            {
                if (g != null && g.enabled)
                {
                    gamelisteners.Add(g);
                }
            }
        }

        return gamelisteners;
    }

    public void OnWin()
    {
        inGame = false;
        AdManager.I.ShowBanner();
        
        if (AdManager.I.IsInterstitialOnWin())
        {
            AdManager.I.DisplayInterstitial();
        }
        AnalyticsManager.I.OnLevelWin();
        
        // The score is worked out before either screen's UpdateGUI runs, so both screens show the
        // new result.
        ReferenceManager.I.scoreSystem.ScoreWorkOutNew();
        //if final level
        if (P_Levels.I.OnLevelComplete())
        {     
            SoundManager.Instance.PlayGameCompleted();
            FinalScoreScreen.I.UpdateGUI();
            Menu.Instance.Activate("GameCompleteScreen");
        }
        else
        {
            SoundManager.Instance.PlayGameWin();
            ScoreScreen.I.UpdateGUI();
            Menu.Instance.Activate("ScoreScreen");    
        }
        
        // Input and the minute counter stop before P_Levels resets the player.
        DisablePlayer();
        ParkingChecker.I.enabled = false;
        P_Levels.I.ResetPlayer();
        
        foreach(IGameListener gl in  AllGameListeners())
        {
            // Listeners are handled one at a time: A gets GameWon and then GameStopped before B
            // gets either.
            gl.GameWon();
            gl.GameStopped();
        }
    }
    
    public void OnFail()
    {
        inGame = false;
        AdManager.I.ShowBanner();
        if (AdManager.I.IsInterstitialOnFailed())
        {
            AdManager.I.DisplayInterstitial();
        }
        AnalyticsManager.I.OnLevelFailed();
        SoundManager.Instance.PlayGameFail();
        GameManager.I.DisablePlayer();
        Menu.Instance.Activate("FailedScreen");
        if (ShowFireOnFail)
        {
                // Runs only when ShowFireOnFail is set. It turns on the player's fire object on
                // the failed screen.
                ReferenceManager.I.player.fire.SetActive(true);
        }

        foreach(IGameListener gl in  AllGameListeners())
        {
            gl.GameFailed();
            gl.GameStopped();
        }
    }

    /// <summary>
    /// A coroutine, so callers must run it with StartCoroutine. The player is frozen, re-enabled
    /// with zeroed inputs after 1 s, and listeners get GamePickup after one more second.
    /// </summary>
    public IEnumerator OnPickup()
    {
        DisablePlayer();
        
        AnalyticsManager.I.OnPickup();
        PickupText.I.ShowPickup();
        SoundManager.Instance.PlayGamePickup();
        yield return new WaitForSeconds(1);
        EnablePlayer();
        yield return new WaitForSeconds(1);
        foreach (IGameListener gl in AllGameListeners())
        {
            gl.GamePickup();
        }

    }

    #endregion
    
    /// <summary>
    /// Lists the set bit positions of num, lowest first. LM_PLAYER | LM_VEHICLE (1024 + 2048 =
    /// 3072) gives [10, 11], and a negative number includes 31.
    /// </summary>
    public  List<int> FromInt(int num)
    {
        List<int>  res = new List<int>();
        for (int i = 0; i < 32; i++)
        {
            if ((num >> i & 1) == 1)
            {
                res.Add(i);
            }
        }

        return res;
    }

    public void DisablePlayer()
    {
        PlayerEnabled = false;
        // Disabling MinuteCounter here is undone by EnablePlayer.
        MinuteCounter.I.enabled = false;
    }

    public void EnablePlayer()
    {
        PlayerEnabled = true;
        MinuteCounter.I.enabled = true;

        // Zeroing the inputs keeps any throttle, brake or gear value held before the freeze from
        // carrying over.
        ReferenceManager.I.carControl.motorInput = 0;
        ReferenceManager.I.carControl.brakeInput = 0;
        ReferenceManager.I.carControl.gearInput = 0;
    }

    public void Update()
    {
        if (inGame && ShowSpeedMeeter)
        {
            GameObject player = ReferenceManager.I.player.gameObject;
            // Projects velocity onto the forward axis and multiplies by 3.6 to turn m/s into km/h,
            // so 10 m/s shows "36 km/h". Abs makes reversing read as positive.
            float dot = Vector3.Dot(player.rigidbody.velocity, player.transform.forward);
            SpeedMeterLabel.Text = (int)Mathf.Abs(dot * 3.6f) + " km/h";
        }
    }
}
