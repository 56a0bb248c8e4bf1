/*
 * Selects the next vehicle, then has the reference manager refresh its references.
 */
using UnityEngine;

public class VehicleNext : MenuButton {
    public override void OnClick() {
        VehicleSelection.I.SelectNextVehicle();
        ReferenceManager.I.RefreshRefrences();
    }
}
