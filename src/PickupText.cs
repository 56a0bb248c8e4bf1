/*
 * Shows its MenuText for three seconds per ShowPickup call; overlapping calls each run their own
 * timer, and the first to finish hides the text.
 */
using UnityEngine;
using System.Collections;

public class PickupText : ALRORIOSingleton< PickupText > {
    public void Start() {
        gameObject.GetComponent< MenuText >().enabled = false;
    }
    public void ShowPickup() 
    {
        StartCoroutine( pickup() );
    }

    IEnumerator pickup() 
    {
        gameObject.GetComponent< MenuText >().enabled = true;

        yield return new WaitForSeconds( 3 );

		gameObject.GetComponent< MenuText >().enabled = false;
	}
}
