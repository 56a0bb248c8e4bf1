/*
 * Shows its MenuText for one second each time ShowPenalty is called, hidden again otherwise.
 */
using UnityEngine;
using System.Collections;

public class PenaltyText : ALRORIOSingleton< PenaltyText > {
    public void Start() {
        gameObject.GetComponent< MenuText >().enabled = false;
    }
	public void ShowPenalty () 
    {
        // Stopping the running timer first makes a repeated call restart the full second rather
        // than be hidden early.
        StopAllCoroutines();
        StartCoroutine( penalty() );
	}

    IEnumerator penalty() 
    {
        gameObject.GetComponent<MenuText>().enabled = true;

        yield return new WaitForSeconds( 1 );

		gameObject.GetComponent< MenuText >().enabled = false;
	}
}
