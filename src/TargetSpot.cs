using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TargetSpot : BMBSingleton<TargetSpot> 
{
	void Start () 
	{

	}

	void OnEnable()
	{
	}

	/// <summary>
	/// Enables or disables the target spot based on the check
	/// </summary>
	/// <param name="check">If set to <c>true</c> check.</param>
	public void CheckIfTargetSpotShouldBeTurnedOn(bool check)
	{
		Debug.Log("Enabled = :: " + check);
		ThisT.gameObject.SetActive(check);
	}

	IEnumerator CR_CheckIfWeShouldEnableTargetSpot()
	{
		yield return new WaitForSeconds(1);
		CheckIfTargetSpotShouldBeTurnedOn(ReferenceManager.I.scoreSystem.roundScore >= 500);
	}
}
