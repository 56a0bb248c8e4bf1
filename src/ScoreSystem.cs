using UnityEngine;

public class ScoreSystem : MonoBehaviour
{
	[Tooltip("This is the score you hve gotten for the round")]
	public int roundScore;
	[Tooltip("This is the total score you have")]
	public int totalScore;
	[Tooltip("This is the time left for the score work out")]
	private float timeLeft;
	public float timeTaken;
	private float newScore;
	public int previousScore;
	private int scoreDiff;
	private int totalScoreNew;

	public float startingScore = 10000;

	/// <summary>
	/// Resets the score, used to reset the score entirely
	/// </summary>
	public void ResetScore()
	{
		totalScore = PlayerPrefs.GetInt("TotalScore");
		startingScore = 10000; // doing this now so the starting score goes back to the beginning.
	}

	/// <summary>
	/// Adds the amount to the round score
	/// </summary>
	public void AddScore(int amount)
	{
		roundScore += amount;
	}
	
	/// <summary>
	/// Loses the score, monkey?!
	/// </summary>
	public void LoseScore(int amount)
	{
		roundScore -= amount;
	}
	
	/// <summary>
	/// Works out the score from the time taken and starting score
	/// </summary>
	public void ScoreWorkOutNew()
	{
		timeTaken = MinuteCounter.I.GetScoreTime(); //102 seconds (or whatever) this is in seconds
		
		roundScore = (int)startingScore - (int)timeTaken*20; // removes 20 points for every second taken
		
		CalculateEndOfRoundScore(roundScore);
	}
	
	/// <summary>
	/// Software logic to calculate the end of roundscore based on the amount the player has gotten!
	/// </summary>
	/// <param name="amount">Amount.</param>
	public void CalculateEndOfRoundScore(int amount)
	{
		previousScore=PlayerPrefs.GetInt("LevelGui-"+ P_Levels.I.CurrentLevelNum);
		
		if (amount>=previousScore) //new highest score!
		{
			totalScore = PlayerPrefs.GetInt("TotalScore");
			
			scoreDiff = roundScore-previousScore;
			totalScoreNew = totalScore+scoreDiff;
			
			PlayerPrefs.SetInt("LevelGui-"+P_Levels.I.CurrentLevelNum, roundScore);
			PlayerPrefs.SetInt("TotalScore", totalScoreNew);
		}
	}
}
