using UnityEngine;


/// <summary>
/// Has no behaviour. The opponent route comes from the AIWaypoints children.
/// </summary>
public class RacingWayPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
	
	}


}
