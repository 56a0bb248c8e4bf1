/*
 * Starts the game through the game manager when clicked.
 */
using UnityEngine;

public class NextLevelButton : MenuButton {

    public override void OnClick() {
        GameManager.I.StartGame();
    }
}
