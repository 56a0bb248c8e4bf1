/*
 * Tracks the car's health from collisions. A hard enough hit, excluding other players and the
 * floor, subtracts damage scaled by impact speed and may add a penalty. Further hits are then
 * ignored for a cooldown.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {
	[HideInInspector]
	public Vector3 startingPos;
	[HideInInspector]
	public Quaternion startingRot;


	public int MPlayerHealth;
	public GameObject fire;

	private bool _canBeHit = true;


	private void Start() {
		startingPos = transform.position;
		startingRot = transform.rotation;
	}

	public int CurrentHealth() {
		return MPlayerHealth;
	}

	public void OnCollisionEnter(Collision hit) {
		if (hit.gameObject.tag == "Player" || hit.gameObject.tag == "Floor" ) return;
		if ( hit.relativeVelocity.sqrMagnitude >= GameManager.I.MinDamage  && _canBeHit) {
			_canBeHit = false;
			// Damage grows with squared relative speed, and the cast truncates it: sqrMagnitude
			// 100 with factor 0.2 subtracts 20 health.
			MPlayerHealth -=  (int)(hit.relativeVelocity.sqrMagnitude *  GameManager.I.DamageHealthFactor);
			if(GameManager.I.AddTimeOnBump) MinuteCounter.I.AddPenalty();
			if(GameManager.I.ShowBumpingText) PenaltyText.I.ShowPenalty();
			StartCoroutine(ResetCanBeHit());
		}

		// Failure applies only when GameManager's PlayerHealth is positive, so a zero value there
		// means collisions never fail the game.
		if (GameManager.I.PlayerHealth > 0 &&  MPlayerHealth <= 0 && GameManager.I.inGame) GameManager.I.OnFail();
	}

	public IEnumerator ResetCanBeHit() {
		yield return new WaitForSeconds(GameManager.I.TimeBetweenDamage);
		_canBeHit = true;
	}

	public void ResetHealth() {
		_canBeHit = true;
		MPlayerHealth =  GameManager.I.PlayerHealth;
		if(fire != null) fire.SetActive(false);
	}


}
