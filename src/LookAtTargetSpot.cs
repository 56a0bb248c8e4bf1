/*
 * Each frame after movement, aims this object at ParkingChecker's current spot and shows its first
 * child's renderer only while in play and farther than HideDistance from it.
 */
using UnityEngine;
public class LookAtTargetSpot : MonoBehaviour {

	public int HideDistance = 15;
	float distance = 0.0f;


	void LateUpdate () {

			GameObject target = ParkingChecker.I.getCurrentSpot();
			if(target == null || !GameManager.I.inGame) {
				transform.GetChild(0).renderer.enabled = false;
				return;
			}

			distance = Vector3.Distance(transform.position, target.transform.position);
			if(distance > HideDistance) {
				transform.GetChild(0).renderer.enabled = true;
				transform.LookAt(target.transform.position);
			} else {
				transform.GetChild(0).renderer.enabled = false;
			}
	}
}
