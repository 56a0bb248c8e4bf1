using UnityEngine;

/// <summary>
/// RacingManager returns this object's transform, and its children, in order, are the opponent
/// route.
/// </summary>
public class AIWaypoints : MonoBehaviour {
	

	
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
	
	}


}
