/*
 * During a game only, plays the door sound, stops the game and opens the Levels menu.
 */
using UnityEngine;

public class LevelsButton : MenuButton {

    public override void OnClick() {
        if(!GameManager.I.inGame)
            return;

        SoundManager.Instance.PlayDoorOpen();

        GameManager.I.StopGame();
        Menu.Activate("Levels");
    }
}
