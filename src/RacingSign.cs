/*
 * Draws the texture that ShowSign picks, but only while display is set. Index 2 plays the go
 * sound, and others play the light sound.
 */
using UnityEngine;

public class RacingSign : RacingSemaphore {

	bool display = false;
	
	public override void  Draw ()
	{
		if(!display) return;

		GUI.DrawTexture (Position, Textures[Index]);
	}
	
	// Show the semaphore
	public void ShowSign(int i){
		Index = i;
		if(i == 2)
			SoundManager.Instance.PlaySemaphoreGo();
		else
			SoundManager.Instance.PlaySemaphoreLight();

		display = true;
	}
	
	// Hide the semaphore
	public void HideSign() {
		display = false;

	}
}
