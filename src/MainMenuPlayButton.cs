/*
 * Plays the door sound, then opens the Levels menu if scene 2 is loaded, otherwise starts loading.
 */
using UnityEngine;

public class MainMenuPlayButton : MenuButton {
    public override void OnClick() {
        SoundManager.Instance.PlayDoorOpen();

        if(Application.loadedLevel == 2) {
            Menu.Activate("Levels");
        } else {
            MenuLoading.Instance.Load();
        }
    }
}
