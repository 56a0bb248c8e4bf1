using UnityEngine;

/// <summary>
/// Base class for on-screen pedals. Init caches Position transformed by Alignment into Positiont.
/// </summary>
public abstract class Pedala : MenuTexture {
    [Header("Not saved")]
    public bool AlphaWhenNotPressed = true;
    public float AlphaWhenNotPressedValue = .65f;
    public float AlphaWhenPressedValue = 1;
    private bool BeingHeld = false;

    private Rect Positiont;

    public override void Init() {
        base.Init();

        Positiont = global::Menu.TransformRect(Position, Alignment);
    }

    public bool IsPressed() {
        return BeingHeld;
    }

    public override void Draw() {
    }
}
