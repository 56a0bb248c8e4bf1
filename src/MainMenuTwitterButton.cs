/*
 * Stays hidden once the stored twitter preference is positive; a click posts through the Twitter
 * manager.
 */
using UnityEngine;

public class MainMenuTwitterButton : MenuButton {
    public override void OnDraw() {
        bool twitterButtonDisabled = PlayerPrefs.GetInt("twitter", 0) > 0;
        if(twitterButtonDisabled)
            return;

        base.OnDraw();
    }

    public override void OnClick() {
        GameTwitterManager.I.Post();
    }
}
