/*
 * UpdateGUI writes the saved TotalScore into its MenuText as a cash total.
 */
using UnityEngine;

public class FinalScoreScreen : ALRORIOSingleton<FinalScoreScreen>
{
	public void UpdateGUI()
	{
		GetComponent<MenuText>().Text = "Total Cash: $" + PlayerPrefs.GetInt("TotalScore") + "\n";
	}
}
