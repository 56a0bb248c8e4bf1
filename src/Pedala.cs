using UnityEngine;

/// <summary>
/// Base class for on-screen pedals. Init caches Position transformed by Alignment into TransformedPosition.
/// </summary>
public abstract class Pedala : MenuTexture {
    [Header("Not saved")]
    public bool AlphaWhenNotPressed = true;
    public float AlphaWhenNotPressedValue = .65f;
    public float AlphaWhenPressedValue = 1;
    private bool BeingHeld = false;

    private Rect TransformedPosition;

    public override void Init() {
        base.Init();

        TransformedPosition = global::Menu.TransformRect(Position, Alignment);
    }

    public bool IsPressed() {
        return BeingHeld;
    }

    public override void Draw() {
    }
}
