/*
 * The label is hidden at Start. ShowHint enables it for ShowTime seconds, and calling it again
 * restarts the countdown.
 */
using UnityEngine;
using System.Collections;

public class HintText : BMBSingleton<HintText>
{
	public float ShowTime = 3f;

	void Start()
	{
		GetComponent<MenuText>().enabled = false;
	}

	/// <summary>
	/// Shows the hint for ShowTime seconds.
	/// </summary>
	public void ShowHint()
	{
		StopAllCoroutines();
		StartCoroutine(hint());
	}

	IEnumerator hint()
	{
		GetComponent<MenuText>().enabled = true;

		yield return new WaitForSeconds(ShowTime);

		GetComponent<MenuText>().enabled = false;
	}
}
