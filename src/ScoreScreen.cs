/*
 * UpdateGUI shows the saved total cash on the attached MenuText, fetched lazily; CR_ShowFinalScore
 * counts the round score up on that label frame by frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class ScoreScreen : ALRORIOSingleton<ScoreScreen> {
    MenuText scoreLabel;
    int totalScore;
    float add;
    string postGameLabelNewText;
    
    public void UpdateGUI() {
        if(scoreLabel == null)
            scoreLabel = gameObject.GetComponent<MenuText>();

        totalScore = PlayerPrefs.GetInt("TotalScore");
        scoreLabel.Text = "Total Cash: $" + totalScore + "\n";
    }
    
    IEnumerator CR_ShowFinalScore() {
        // scoreLabel is only assigned in UpdateGUI, so that must run before this coroutine.
        float amount = ReferenceManager.I.scoreSystem.roundScore;
        totalScore = PlayerPrefs.GetInt("TotalScore");

        float current = 0;

        while(amount > 0) {
            yield return new WaitForEndOfFrame();
            // Each pass moves a tenth of what remains; from a round score of 100 the label reads
            // 010, 019, 027 and so on.
            add = amount * .1f;
            current += add;
            amount -= add;
            postGameLabelNewText = current.ToString("000");

            if(postGameLabelNewText != scoreLabel.Text) {
                scoreLabel.Text = postGameLabelNewText;
            }
        }
    }
}
