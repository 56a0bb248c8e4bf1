/*
 * Draws a health bar only while a game runs and the bar is enabled: a background, a fill cropped
 * to the health fraction, and an overlay on top.
 */
using UnityEngine;

public class HealthBar : MenuMultiTexture {

    public override void Draw() {
        if(!GameManager.I.inGame || !GameManager.I.ShowHealthBar)
            return;

        GUI.DrawTexture(Position, Textures[0] as Texture);
        float fullHealth = GameManager.I.PlayerHealth;
        float currentHealth = ReferenceManager.I.player.CurrentHealth();
        Rect newPosition = new Rect(Position);
        // Width scales by current over full health; e.g. 200 px at 30 of 100 health gives 60 px.
        newPosition.width = (int)(newPosition.width * currentHealth / fullHealth);
        GUI.DrawTexture(newPosition, Textures[1] as Texture, ScaleMode.ScaleAndCrop);
        GUI.DrawTexture(Position, Textures[2] as Texture);
    }
}
