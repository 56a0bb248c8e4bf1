using UnityEngine;

/// <summary>
/// The levels made in the level editor: each its LevelData and its map, a child of the root object "LevelData".
/// </summary>
public class ImlLevelEditorData : ScriptableObject
{
	[System.Serializable]
	public class Level
	{
		public LevelData LevelData;
		public GameObject Map;
	}

	public Level[] Levels;

	public Level CurrentLevel { get; private set; }

	/// <summary>
	/// Shows the map of level levelNum, counted from 1, and hides the others.
	/// </summary>
	public void LoadLevel(int levelNum)
	{
		for (int i = 0; i < Levels.Length; i++)
		{
			Levels[i].Map.SetActive(i == levelNum - 1);
		}
		CurrentLevel = Levels[levelNum - 1];
	}
}
