/*
 * Init copies the two textures into Style's backgrounds. A click is ignored while the menu is
 * loading; otherwise it plays the click sound and then calls OnClick.
 */
using UnityEngine;

public class MenuButton : MenuControl
{
	public string Text;
	public Texture2D Background;
	public Texture2D BackgroundTap;

	public override void Init()
	{
		base.Init();
		Style.normal.background = Background;
		Style.active.background = BackgroundTap;
	}

	public override void Draw()
	{
		OnDraw();
	}

	public virtual void OnDraw()
	{
		if (GUI.Button(Position, Text, Style) && !Menu.Loading)
		{
			SoundManager.Instance.PlayClick();
			OnClick();
		}
	}

	public virtual void OnClick()
	{
	}
}
