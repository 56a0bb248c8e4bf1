using UnityEngine;

/// <summary>
/// Counts the score time up and the time left down while enabled, and fails the level when no time is left.
/// </summary>
public class MinuteCounter : BMBSingleton<MinuteCounter>
{
	private LevelData levelData;
	private float scoreTime;
	private float leftTime;

	public void StartTimer(LevelData data)
	{
		levelData = data;
		scoreTime = 0f;
		leftTime = data.TimeToComplete;
		ShowTime();
	}

	void Update()
	{
		scoreTime += Time.deltaTime;
		leftTime -= Time.deltaTime;
		if (leftTime <= 0f)
		{
			leftTime = 0f;
			if (GameManager.I.inGame)
			{
				GameManager.I.OnFail();
			}
		}
		ShowTime();
	}

	/// <summary>
	/// A bump costs BumpingTime: added to the score time and taken from the time left.
	/// </summary>
	public void AddPenalty()
	{
		scoreTime += GameManager.I.BumpingTime;
		leftTime -= GameManager.I.BumpingTime;
		ShowTime();
	}

	void ShowTime()
	{
		int min = Mathf.FloorToInt(leftTime / 60.0f);
		int sec = Mathf.FloorToInt(leftTime - min * 60);
		GetComponent<MenuText>().Text = string.Format("{0:00}:{1:00}", min, sec);
	}

	public float GetScoreTime()
	{
		return scoreTime;
	}

	public float GetLeftTime()
	{
		return leftTime;
	}

	public LevelData GetLevelData()
	{
		return levelData;
	}

	/// <summary>
	/// Analytics log the score time, which StartTimer resets; no other timer is kept.
	/// </summary>
	public void ResetAnalyticsTimer()
	{
	}
}
