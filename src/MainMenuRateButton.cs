/*
 * Opens the iOS rating link on iPhone players and the Android link elsewhere.
 */
using UnityEngine;

public class MainMenuRateButton : MenuButton {
    public override void OnClick() {
        Application.OpenURL(Application.platform == RuntimePlatform.IPhonePlayer ? LinkManager.I.RateURLios : LinkManager.I.RateURLandroid);
    }
}
