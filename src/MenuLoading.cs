using UnityEngine;

public class MenuLoading : MonoBehaviour
{
	public static MenuLoading Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Loads the game scene; the menu takes no clicks meanwhile.
	/// </summary>
	public void Load()
	{
		Menu.Instance.Loading = true;
		Application.LoadLevel(2);
	}
}
