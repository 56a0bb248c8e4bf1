using UnityEngine;

/// <summary>
/// A traffic waypoint; while its collider is on, the traffic stops at it.
/// </summary>
public class s_Waypoints : MonoBehaviour
{
	public void StopCollider(bool stop)
	{
		GetComponent<Collider>().enabled = stop;
	}
}
