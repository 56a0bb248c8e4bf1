using UnityEngine;

public class MainMenuRateButton : MenuButton {
    public override void OnClick() {
    }
}
