/*
 * Draws one level-select button with immediate-mode GUI and takes its level number from the
 * object's name. Init copies styles from Menu.MenuStyle and builds a second style with the
 * disabled background for locked levels. A click on an unlocked level while nothing is loading
 * makes it the current level, refreshes all level buttons and starts the game.
 */
using System.Runtime.CompilerServices;
using ALRORIOBased;
using UnityEngine;


public class LevelGui : MenuControl {

	[HideInInspector]
	public  int LevelNum;
	private string Text;

	private GUIStyle StyleLocked;

	public bool IsUnlocked
	{
		get
		{
			// With LevelUnlockedCnt at 3, every button numbered 3 or lower counts as unlocked.
			return P_Levels.I.LevelUnlockedCnt >= LevelNum;
		}
	}

	void Awake()
	{
	}

	public void UpdateGui()
	{
	}
	
	public void SetLevelNum()
	{
		// int.Parse throws when the object's name is not a plain integer.
		LevelNum = int.Parse(name);
		Text = LevelNum.ToString();
		UpdateGui();
	}
	
	public override void Init ()
	{
		base.Init ();
		this.Style.fontSize = Menu.MenuStyle.LevelButtonTextSize;
		this.Style.normal.textColor =  Menu.MenuStyle.LevelButtonTextColor;
		this.Style.normal.background =  Menu.MenuStyle.LevelButton;
		this.Style.active.textColor =   Menu.MenuStyle.LevelButtonTextColor;
		this.Style.active.background =   Menu.MenuStyle.LevelButtonTap;

		
		// Copied after Style is set up, so the locked style keeps the font size and text colour
		// and only changes the backgrounds.
		StyleLocked = new GUIStyle(Style); 
		StyleLocked.normal.background = Menu.MenuStyle.LevelButtonDisabled;
		StyleLocked.active.background = Menu.MenuStyle.LevelButtonDisabled;
	}

    public override void Draw()
    {
        OnDraw();
    }
    
    public virtual void OnDraw()
	{
		if (GUI.Button(this.Position, Text, IsUnlocked? Style : StyleLocked)  && !Menu.Loading)
        {
            SoundManager.Instance.PlayClick();
            OnClick();
        }
	}

	public  void OnClick()
	{
		if (IsUnlocked)
		{
            P_Levels.I.CurrentLevelCnt = LevelNum;
			P_Levels.I.UpdateAllLevelGui();
            GameManager.I.StartGame();
		}
	}
}
