/*
 * Draws Text as a GUI label at Position, using Style.
 */
using UnityEngine;

public class MenuText : MenuControl
{
	public string Text;

	public override void Draw()
	{
		GUI.Label(Position, Text, Style);
	}
}
