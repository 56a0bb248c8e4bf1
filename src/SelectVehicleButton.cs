/*
 * Hides itself at start in scene 3 when vehicle selection is disabled; a click opens vehicle
 * selection.
 */
using UnityEngine;

public class SelectVehicleButton : MenuButton {

    public void Start() {
        if(Application.loadedLevel == 3 && VehicleSelection.I.Disabled) {
            gameObject.SetActive(false);
        }
    }

    public override void OnClick() {
        VehicleSelection.I.ShowVehicleSelection();
    }
}
