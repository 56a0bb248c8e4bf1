using UnityEngine;
using System.Collections;

public class CarStarter : IGameListener {

	public bool StartMotor = true; // Start motor sound should play on level start
	public bool TurnLightsOn = true; // Turn on lights on level start

	/// <summary>
	/// Plays the engine start clip and unmutes the engine and transmission sources, then waits for
	/// the clip's length, so the lights come on only after the start sound ends.
	/// </summary>
	public IEnumerator StartCar () {

		// Start motor sound
		if(StartMotor) {
			Transform audio = transform.FindChild("Audio");
			if( audio != null ) {
				Transform motorstart = audio.FindChild("EngineStart");
				if( motorstart != null && motorstart.audio != null) {

					// Play start motor sound
					motorstart.audio.Play();
					audio.FindChild("Transmission").audio.mute = false;
					audio.FindChild("Engine").audio.mute = false;

					// Wait for sound to finish playing
					yield return new WaitForSeconds(motorstart.audio.clip.length);
				}
				else {
					Debug.LogError("No Audio/EngineStart audio source found!!");
				}
			} else {
				Debug.LogError("No Audio audio source found!!");
			}
		}

		// Turn on car lights
		if(TurnLightsOn) {
			Transform lights = transform.FindChild("Lights");
			if( lights != null ) {
				lights.gameObject.SetActive(true);
			} else {
				Debug.LogError("No Lights game object found!!");
			}
		}
	}

	/// <summary>
	/// Calls GameStopped so the car stays muted and dark until GameStart.
	/// </summary>
	public void Start() {
		GameStopped();
	}

	public override void  GameStart (){
		// Stops any running StartCar and resets mute and lights first, so a restart never runs two
		// start sequences.
		GameStopped();
		StartCoroutine( StartCar() );
	}

	public override void GameRestart () {
		GameStart();
	}

	public override void GameStopped () {
		StopAllCoroutines();
		if(StartMotor) {
			Transform audio = transform.FindChild("Audio");
			if( audio != null ) {
				// Mute audio sources
				audio.FindChild("Transmission").audio.mute = true;
				audio.FindChild("Engine").audio.mute = true;
			}
		}
		if(TurnLightsOn) {
			Transform lights = transform.FindChild("Lights");
			if( lights != null ) {
				// Turn off lights
				lights.gameObject.SetActive(false);
			}
		}
	}
}
