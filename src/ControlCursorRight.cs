/*
 * Pedal-style menu control that publishes its most recently awakened instance through static I.
 */
using UnityEngine;

public class ControlCursorRight : Pedala
{
    public static Pedala I;

    public void Awake()
    {
        I = this;
    }
}
