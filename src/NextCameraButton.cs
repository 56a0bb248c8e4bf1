/*
 * Switches to the next camera on a click or when the C key goes down.
 */
using UnityEngine;

public class NextCameraButton : MenuButton {
    public override void OnClick() {
        CameraManager.I.NextCam();
    }

    void Update() {
        if(Input.GetKeyDown(KeyCode.C)) {
            CameraManager.I.NextCam();
        }
    }
}
