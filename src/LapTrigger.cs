/*
 * Hands every collider entering this trigger to RacingManager.PlayerLap for lap counting.
 */
using UnityEngine;

public class LapTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		RacingManager.Instance.PlayerLap(other);
	}

}
