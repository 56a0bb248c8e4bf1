/*
 * The base of the controls that Menu initializes and draws; its Menu property returns
 * Menu.Instance.
 */
using UnityEngine;

public abstract class MenuControl : MonoBehaviour
{
	public Rect Position;
	public Alignment Alignment;
	public GUIStyle Style = new GUIStyle();

	public Menu Menu
	{
		get { return global::Menu.Instance; }
	}

	public virtual void Init()
	{
	}

	public abstract void Draw();
}
