/*
 * Pedal whose x position follows the control type: 40 under tilt control, otherwise the x it had
 * at Init.
 */
using UnityEngine;

public class PedalaRikverc : Pedala {
    public static PedalaRikverc I;
    private float x;

    public void Awake() {
        I = this;
    }

    public override void Init() {
        base.Init();

        // Captured before ControlTypeChanged can overwrite Position.x, so it keeps the configured
        // value.
        x = Position.x;

        ControlTypeChanged();
    }

    public void ControlTypeChanged() {
        if (InputManager.I.ControlType == ControlType.Tilt)
        {
            Position.x = 40;
        }
        else
        {
            Position.x = x;
        }
    }
}
