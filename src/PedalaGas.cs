/*
 * Gas pedal control that publishes its most recently awakened instance through static I.
 */
using UnityEngine;

public class PedalaGas : Pedala {
    public static Pedala I;

    public void Awake() {
        I = this;
    }
}
