/*
 * A control drawn from several textures, in the order they are set.
 */
using UnityEngine;

public abstract class MenuMultiTexture : MenuControl
{
	public Texture2D[] Textures;
}
