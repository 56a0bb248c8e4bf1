/*
 * Opens the Levels menu and has vehicle selection place the vehicle at its start.
 */
using UnityEngine;

public class MenuLevelsButton : MenuButton {

    public override void OnClick() {
        Menu.Activate("Levels");
        VehicleSelection.I.PlaceVehicleAtStartingPosition();
    }
}
