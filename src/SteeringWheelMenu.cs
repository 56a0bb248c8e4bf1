/*
 * Menu texture that holds steering wheel tuning values and publishes its most recently awakened
 * instance in I; its Draw renders nothing.
 */
using UnityEngine;

public class SteeringWheelMenu : MenuTexture {
    public static SteeringWheelMenu I;

    public float maximumAngle = 500;
    public Vector2 deltaPivot = Vector2.zero;
    public float wheelFreeSpeed = 200;
    public bool alphaWhenNotPressed = true;
    public float alphaWhenNotPressedValue = .65f;
    public float alphaWhenPressedValue = 1;

    public void Awake() {
        I = this;
    }

    public override void Draw() {
    }
}
