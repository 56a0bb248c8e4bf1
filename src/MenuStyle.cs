/*
 * Level button text size and colour, with the normal, pressed and locked textures.
 */
using UnityEngine;

[System.Serializable]
public class MenuStyle
{
	public int LevelButtonTextSize = 24;
	public Color LevelButtonTextColor = Color.white;
	public Texture2D LevelButton;
	public Texture2D LevelButtonTap;
	public Texture2D LevelButtonDisabled;
}
