/*
 * Stays hidden once the stored facebook preference is positive; a click posts through the Facebook
 * manager.
 */
using UnityEngine;

public class MainMenuFacebookButton : MenuButton {
    public override void OnDraw() {
        bool facebookButtonDisabled = PlayerPrefs.GetInt("facebook", 0) > 0;
        if(facebookButtonDisabled)
            return;

        base.OnDraw();
    }

    public override void OnClick() {
        GameFacebookManager.I.Post();
    }
}
