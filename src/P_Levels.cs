using UnityEngine;

/// <summary>
/// Tracks the current level and how far the player has unlocked, keeps the unlock count in
/// PlayerPrefs, and starts a level through a fixed sequence of calls to other singletons. Start
/// reads the saved count (at least 1), indexes the LevelGui children by their level number, and
/// sets the current level. OnLevelComplete advances both counters and wraps to level 1 after the
/// last level. DoLoadSelectedLevel loads CurrentLevelCnt through the map data, then resets the
/// vehicle, camera, health, timer and parking checker.
/// </summary>
public class P_Levels : BMBSingleton<P_Levels>
{
	private const string CURRENT_LEVEL_STRING					= "CurrentLevelGui";
	[Tooltip("The level table is in P_Levels please attach it here if it is not attached")]
	public Transform _levelTableParent;
	[Tooltip("This is your starting position object that is used by the LEVEL EDITOR for your vehicles starting position on the map, it should be called StartingPosition")]
	public Transform startingPosition;//this is used in the level editor
	[Tooltip("This is the amount of levels the player has played")]
	public int levelsPlayed;//this is used in level editor
	[Tooltip("This is the amount of levels you have")]
	public int CurrentLevelCnt;
	public int LevelUnlockedCnt {get; private set;}
	
	[Tooltip("This is the map data, you would of created it the first time you created a project, find it and place it in here, it is a scriptable object")]
	public ImlLevelEditorData _mapData;                //this is used in the level editor
	
	private LevelGui[] _levelsGui;

	[Tooltip("Main camera is the camera the player will be using, Vehicle selection cam is your Vehicle selection camera, make sure your vehicles selection cam is turned off")]
	public GameObject mainCamera,vehicleSelectionCamera;
	
	[HideInInspector]
	[Tooltip("This is cached for the Highscores please do not change this variable at all in the inspector")]
	public int lastLevelPlayed = 1;
	
	private void Start()
	{
		LevelUnlockedCnt = PlayerPrefs.GetInt(CURRENT_LEVEL_STRING, 1);               //For saving user data
		
		if( LevelUnlockedCnt < 1 ) {
			LevelUnlockedCnt = 1;
		}
		
		// The array is sized by child count but filled by each child's LevelNum, so level numbers
		// must run 1..childCount with no gaps or duplicates; otherwise an index goes out of range
		// or a slot stays null.
		_levelsGui = new LevelGui[_levelTableParent.childCount];
		
		for( int i = 0; i < _levelTableParent.childCount; i++ )
		{
			Transform child             = _levelTableParent.GetChild(i);
			LevelGui levelGui           = child.GetComponent<LevelGui>();
			
			// SetLevelNum has to run before LevelNum is read on the next line.
			levelGui.SetLevelNum();
			_levelsGui[levelGui.LevelNum - 1]       = levelGui;
		}
		
		CurrentLevelCnt                 = LevelUnlockedCnt;
		
		// A saved unlock count past the last level is clamped for the current level; for example,
		// 11 with 10 levels gives current level 10.
		if( OnHighestLevel )
		{
			CurrentLevelCnt             = _levelsGui.Length;
		}
	}
	
	public bool OnLevelComplete() {
		
		// The unlock count grows only when the finished level is the newest unlocked one, so
		// replaying an older level leaves the save alone. For example, unlocked 3 and finishing
		// level 3 saves 4, then current becomes 4.
		if( CurrentLevelCnt >= LevelUnlockedCnt ) {
			PlayerPrefs.SetInt(CURRENT_LEVEL_STRING, ++LevelUnlockedCnt);          //it is used for saving user data
		}
		
		CurrentLevelCnt++;
		
		bool reachedEnd         = false;
		
		// Finishing level 10 of 10 makes unlocked 11 and current 11, so current wraps to 1 and the
		// in-memory unlock count steps back to 10. The saved value stays 11, which Start clamps on
		// the next run.
		if( OnHighestLevel )
		{
			reachedEnd          = true;
			CurrentLevelCnt     = 1;
			LevelUnlockedCnt--; //to accomedate for out of bounds problem
		}
		
		UpdateAllLevelGui();

		return reachedEnd;

	}
	
	public void UpdateAllLevelGui()
	{
		foreach( LevelGui levelGui in _levelsGui )
		{
			levelGui.UpdateGui();
		}
	}
	
	public void DoLoadSelectedLevel() 
	{
		levelsPlayed++;                       
		_mapData.LoadLevel( CurrentLevelCnt );
		
		Menu.Instance.Activate("HUD");

		// References are refreshed after the level load and the menu switch but before
		// ResetPlayer, which reads carControl and player from ReferenceManager.
		ReferenceManager.I.RefreshRefrences();

		ResetPlayer ();
		// local the players position based on level and restart times etc

		HintText.I.ShowHint();
		
		VehicleSelection.I.PlaceVehicleAtStartingPosition();

		CameraManager.I.SetTarget( VehicleSelection.I.SelectedVehicle.transform );

		ReferenceManager.I.player.ResetHealth();

		GameManager.I.EnablePlayer();

		MinuteCounter.I.StartTimer(_mapData.CurrentLevel.LevelData);
		MinuteCounter.I.ResetAnalyticsTimer();
		
		// A time scale whose magnitude is below 1, such as a paused 0, is restored to 1 so the
		// level runs.
		if( System.Math.Abs( Time.timeScale ) < 1) {
			Time.timeScale                  = 1;
		}
		
		ParkingChecker.I.enabled      = true;
	
		lastLevelPlayed = CurrentLevelCnt;
	}

	public LevelData GetCurrentLevelData()
	{
		return _mapData.CurrentLevel.LevelData;
	}

	public void ResetPlayer()
	{
		ReferenceManager.I.carControl.brakeInput = 1.0f;
		ReferenceManager.I.carControl.handbrakeInput = 1.0f;
		
		ReferenceManager.I.carControl.motorInput = 0.0f;
		ReferenceManager.I.carControl.steerInput = 0.0f;
		
		ReferenceManager.I.carControl.gearInput = 0;
		
		ReferenceManager.I.player.rigidbody.velocity = Vector3.zero;
		ReferenceManager.I.player.rigidbody.angularVelocity = Vector3.zero;

		SteeringWheel.I.ResetWheel();

		ParkingChecker.I.ResetChecker();
		
	}

	public int CurrentLevelNum
	{
		// This is the zero-based index of the current level; ScoreSystem uses it as the suffix of
		// its per-level PlayerPrefs key.
		get{ return CurrentLevelCnt - 1;}
	}
	
	public int AllStarsAvailable
	{
		get{ return _levelsGui.Length * 3; } // 3 Stars Available Per Level 
	}

	private bool OnHighestLevel
	{
		// This is true when the current level is one past the last entry in the table.
		get{ return CurrentLevelCnt > _levelsGui.Length; }
	}
}
