using UnityEngine;

public class RestartButton : MenuButton {

    public override void OnClick() {
        // The door sound plays even when no game is running.
        SoundManager.Instance.PlayDoorOpen();

        if(!GameManager.I.inGame)
            return;

        GameManager.I.RestartGame();
    }
}
