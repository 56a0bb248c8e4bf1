/*
 * Swaps from the vehicle selection camera to the main one, opens Levels, places the vehicle at its
 * start and makes the camera follow it.
 */
using UnityEngine;

public class VehicleLevels : MenuButton {

    public override void OnClick() {
        P_Levels.I.mainCamera.SetActive(true);
        P_Levels.I.vehicleSelectionCamera.SetActive(false);

        Menu.Activate("Levels");
        VehicleSelection.I.PlaceVehicleAtStartingPosition();

        CameraManager.I.SetTarget(VehicleSelection.I.SelectedVehicle.transform);
    }
}
