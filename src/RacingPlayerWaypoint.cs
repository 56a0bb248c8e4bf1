/*
 * Marks a player waypoint collider; Index picks the RacingSign texture flashed on crossing.
 */
using UnityEngine;

public class RacingPlayerWaypoint : MonoBehaviour {
	public int Index;
}
