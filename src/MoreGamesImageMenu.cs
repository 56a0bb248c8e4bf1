using UnityEngine;

/// <summary>
/// Its image is changed by ImageChanger.
/// </summary>
public class MoreGamesImageMenu : MenuButton
{
	public override void OnClick()
	{
		LinkManager.I.MoreGames();
	}
}
