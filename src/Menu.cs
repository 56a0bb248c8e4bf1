using UnityEngine;

/// <summary>
/// The OnGUI menu: each child is a screen holding its controls, and only the active screen is drawn.
/// Screens stay active, so HUD parts can be found while another screen shows.
/// </summary>
public class Menu : MonoBehaviour
{
	public const float DesignHeight = 768f;

	public static Menu Instance;

	public MenuStyle MenuStyle = new MenuStyle();

	[HideInInspector]
	public bool Loading = false;

	[HideInInspector]
	public GameObject ActiveMenuScreen;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		foreach (MenuControl control in GetComponentsInChildren<MenuControl>())
		{
			control.Init();
		}
		Activate(transform.GetChild(0).name);
	}

	public void Activate(string screen)
	{
		ActiveMenuScreen = transform.Find(screen).gameObject;
	}

	void OnGUI()
	{
		foreach (MenuControl control in ActiveMenuScreen.GetComponentsInChildren<MenuControl>())
		{
			if (control.enabled)
			{
				control.Draw();
			}
		}
	}

	public static float getScale()
	{
		return Screen.height / DesignHeight;
	}

	/// <summary>
	/// Scales a designed rect and anchors it at the alignment's corner.
	/// </summary>
	public static Rect TransformRect(Rect rect, Alignment alignment)
	{
		float scale = getScale();
		Rect result = new Rect(rect.x * scale, rect.y * scale, rect.width * scale, rect.height * scale);
		if (alignment == Alignment.TopRight || alignment == Alignment.BottomRight)
		{
			result.x = Screen.width - result.x - result.width;
		}
		if (alignment == Alignment.BottomLeft || alignment == Alignment.BottomRight)
		{
			result.y = Screen.height - result.y - result.height;
		}
		return result;
	}
}
