using UnityEngine;

/*
 * RacingSemaphore
 *
 * This script is attached to the Racing Semaphore in the HUD dialog.
 * It is responsible for loading all the racing lights and displaying 
 * them in the right order for a certain time
 */
public class RacingSemaphore : MenuMultiTexture {
	[HideInInspector]
	public int Index = 0;

	public float SemaphoreDelay = 1.0f;

	public override void  Draw ()
	{
		if(ParkingChecker.I.CurrentParkingRequired != ParkingChecker.TypeOfParking.Racing) return;
		// HideSemafor sets Index to -1, so this check stops any drawing.
		if(Index < 0 || Index >= Textures.Length) return;
		GUI.DrawTexture (Position, Textures[Index]);
	}

	// Show the semaphore
	public void ShowSemafor(){
		SoundManager.Instance.PlaySemaphoreStart();
		enabled = true;
		Index = 0;
	}

	// show the next light for example yellow after red
	public void ShowNextLight() {
		// From Index 0 with 4 textures, lights 1 and 2 play the light sound and 3, the last, plays
		// go.
		if(++Index == Textures.Length-1) {
			SoundManager.Instance.PlaySemaphoreGo();
		} else {
			SoundManager.Instance.PlaySemaphoreLight();
		}
	}
	
	// Hide the semaphore
	public void HideSemafor() {
		enabled = false;
		Index = -1;
	}
}
