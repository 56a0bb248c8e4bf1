using UnityEngine;

/// <summary>
/// Sets colided when any collider enters this trigger. ParkingChecker reads it to attach the
/// trailer and clears it on reset.
/// </summary>
public class TrailerColisionDetection: BMBSingleton<TrailerColisionDetection>
{
	public bool colided=false;

	void Start () 
	{
	}

	void Update () 
	{
	}

	void OnTriggerEnter(Collider collision)
	{
		colided=true;
	}
}
