/// <summary>
/// Per-level settings, defaulting to 60 seconds, 3 racing laps and opponent handicap 0.5.
/// </summary>
[System.Serializable]
public class LevelData
{
	public float TimeToComplete = 60f;
	public int RacingLapCount = 3;
	public float RacingOponentHandicap = 0.5f;
}
