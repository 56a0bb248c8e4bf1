using UnityEngine;
using System.Collections;

/// <summary>
/// On any trigger entry, calls StopCollider(true) on the parent's s_Waypoints and
/// StopCollider(false) five seconds later; each entry starts its own coroutine.
/// </summary>
public class S_WaypointStopper : MonoBehaviour 
{
	void OnTriggerEnter()
	{
		StartCoroutine(Stoper());
	}
	
	IEnumerator Stoper()
	{
		// The component must sit on a child whose parent has s_Waypoints.
		s_Waypoints wp = transform.parent.gameObject.GetComponent<s_Waypoints>();
		wp.StopCollider(true);

		yield return new WaitForSeconds(5.0f);

		wp.StopCollider(false);
	}
}
