/*
 * Runs a race. GameStart restarts StartRacing, which resets lap state, holds the player and the
 * opponents, and steps the HUD semaphore before releasing them. PlayerLap counts crossings
 * reported by the player's trigger, while OponentLap and a WrongTrigger crossing end the race as a
 * loss. Awake publishes the static Instance that the other racing scripts call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RacingManager : IGameListener {

	// static instance of the Racingmanager
	public static RacingManager Instance;

	[Header("Oponent settings")]
	// How far the Oponent has to move to be counted as moving
	public float ResetDistanceTreshold = 0.01f;

	// How long the Oponent has to be blocked , so he moves back to the next waypoint
	public float ResetTimeout = 1.5f;

	public string LapTimePrefix = "Lap Time";
	public string LapTimeSuffix = string.Empty;

	/// <summary>
	/// Set once the race is decided, so later crossings and opponent laps are ignored until
	/// StartRacing clears it.
	/// </summary>
	bool over = false;
	int lap = 0;
	/// <summary>
	/// Collider of the previous lap-line crossing; a crossing through the same collider again does
	/// not count.
	/// </summary>
	Collider lastLap = null;
	LevelData currentLevel;
	/// <summary>
	/// Score time at the last counted lap, subtracted to get each lap's duration.
	/// </summary>
	float lapTime = 0.0f;

	void Awake() {
		Instance = this;
	}

	public override void GameStart ()
	{
		StopAllCoroutines();
		StartCoroutine(StartRacing());


	}

	public override void GameRestart ()
	{
		GameStart();
	}

	public override void GameStopped ()
	{
		StopAllCoroutines();
		if(ParkingChecker.I.CurrentParkingRequired == ParkingChecker.TypeOfParking.Racing) {
			RacingSemaphore sem = Menu.Instance.GetComponentInChildren<RacingSemaphore>();
			sem.HideSemafor();
		}

		RacingSign sign = Menu.Instance.GetComponentInChildren<RacingSign>();
		sign.HideSign();
	}
	
	public IEnumerator StartRacing() {
		over = false;
		lap = 0;
		lastLap = null;
		currentLevel = P_Levels.I.GetCurrentLevelData();
		lapTime = 0.0f;

		GameManager.I.DisablePlayer();
		foreach(RacingAI gl in AllRacingAI()) {
			// Opponents are held braked through GameStopped, and their velocity is cleared before
			// the countdown.
			gl.GameStopped();
			gl.rigidbody.velocity = Vector3.zero;
		}

		if(ParkingChecker.I.CurrentParkingRequired == ParkingChecker.TypeOfParking.Racing) {
			RacingSemaphore semafor = Menu.Instance.GetComponentInChildren<RacingSemaphore>();
			if(semafor == null) Debug.LogError("HUD/Semaphore component not found!");
			semafor.ShowSemafor();	
			// Starts at 1 because ShowSemafor already shows texture 0: four textures give three
			// waits of SemaphoreDelay before release.
			for(int i = 1; i < semafor.Textures.Length; i++) {
				yield return new WaitForSeconds(semafor.SemaphoreDelay);
				semafor.ShowNextLight();
			}		
			GameManager.I.EnablePlayer();
			foreach(RacingAI gl in AllRacingAI()) {
				gl.RacingStart();
			}
			yield return new WaitForSeconds(semafor.SemaphoreDelay);
			semafor.HideSemafor();
		} else {
			// Levels that are not races skip the lights and enable the player after one second.
			yield return new WaitForSeconds(1.0f);
			GameManager.I.EnablePlayer();
		}

	}

	// retuns all racing AI Instances
	List<RacingAI> AllRacingAI () {
		List<RacingAI> list = new List<RacingAI>();		   
		GameObject[] gos = (GameObject[])FindObjectsOfType (typeof(GameObject));
		foreach (GameObject go in gos) { 
			if(!go.activeInHierarchy) continue;
			RacingAI ai = go.GetComponent<RacingAI>();
			if(ai != null && ai.enabled == true) list.Add(ai);
		}
		return list; 
	}

	public Transform GetOponentWaypoints() {
		GameObject levelData =  GameObject.Find("/LevelData");
		if(levelData.GetComponentsInChildren<RacingWaypoints>().Length != 1) Debug.LogError("Only one RacingWaypoints instance allowed par level!");
		return GameObject.Find("/LevelData").GetComponentInChildren<RacingWaypoints>().GetComponentInChildren<AIWaypoints>().transform;
	}

	public void OponentLap(RacingAI ai) {
		if(over || !GameManager.I.inGame) return;
		over = true;
			
		// The player's velocity is put back after OnFail, so the car keeps the motion it had when
		// the race was lost.
		Vector3 velocity = ReferenceManager.I.player.rigidbody.velocity;
		GameManager.I.OnFail();
		ReferenceManager.I.player.rigidbody.velocity = velocity;
		ReferenceManager.I.carControl.gearInput = 0;
		
		
	}

	public void PlayerLap(Collider other) {
		if(over || !GameManager.I.inGame) return;


		if(other.gameObject.GetComponent<WrongTrigger>() != null) {
			// Crossing a WrongTrigger collider counts as losing, through OponentLap with no
			// opponent.
			OponentLap(null);
			return;
		}
		if(other.gameObject.GetComponent<RacingPlayerWaypoint>() != null) {
			// Player waypoints only flash their sign and never count as laps.
			StartCoroutine(ShowSign(other.gameObject.GetComponent<RacingPlayerWaypoint>().Index));
			return;
		}

		// The crossing that reaches RacingLapCount wins only on another line than the last;
		// otherwise the repeat rule below undoes it.
		if(++lap >= currentLevel.RacingLapCount && lastLap != null && lastLap != other) {
			over = true;
			Vector3 velocity = ReferenceManager.I.player.rigidbody.velocity;
			Vector3 angularVelocity = ReferenceManager.I.player.rigidbody.angularVelocity;
			GameManager.I.OnWin();
			ReferenceManager.I.player.rigidbody.velocity = velocity;
			ReferenceManager.I.player.rigidbody.angularVelocity = angularVelocity;
			ReferenceManager.I.carControl.gearInput = 0;
			
		} else {
			// A counted lap reports analytics and shows its duration: 125.4 seconds since the last
			// lap gives 2 minutes and floor(5.4) seconds, so the text reads 02:05.
			if(lastLap != null && lastLap != other) {
				AnalyticsManager.I.OnLap(lap);
				float scoreTime = MinuteCounter.I.GetScoreTime();
				float currentLapTime = scoreTime - lapTime;
				int currentLapTimeMin = Mathf.FloorToInt(currentLapTime / 60.0f);
				int currentLapTimeSec = Mathf.FloorToInt(currentLapTime - currentLapTimeMin * 60);
				PickupText.I.gameObject.GetComponent<MenuText>().Text = LapTimePrefix + " " + string.Format("{0:00}:{1:00}", currentLapTimeMin,
                               currentLapTimeSec) + " " + LapTimeSuffix;
				
				PickupText.I.ShowPickup();
				lapTime = scoreTime;
				SoundManager.Instance.PlaySemaphoreGo();
			} else {
				// Undoes the increment for the first crossing after StartRacing and for a repeat
				// of the previous collider, leaving lap unchanged.
				lap--;
			}
		}
		// Recorded for every lap-line crossing, but never for WrongTrigger or waypoint colliders,
		// which return earlier.
		lastLap = other;
		
	}

	IEnumerator ShowSign(int Index) {
		RacingSign sign = Menu.Instance.GetComponentInChildren<RacingSign>();	
		// Flashes the sign three times, with each on and off phase lasting SemaphoreDelay.
		for(int i = 0; i < 3; i++) {
			sign.ShowSign(Index);
			yield return new WaitForSeconds(sign.SemaphoreDelay);
			sign.HideSign();
			yield return new WaitForSeconds(sign.SemaphoreDelay);
		}	
	}
}
