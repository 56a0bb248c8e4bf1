using UnityEngine;

/// <summary>
/// Moves a police object along the line behind the player after pickup, closing in as the level
/// timer runs down. While the game is running, or the active menu screen's name contains "Failed",
/// and the pickup has happened, it enables its audio and children, positions itself and spins about
/// its up axis. Otherwise Reset turns them off and parks the object behind the pickup spot.
/// </summary>
public class PoliceModule : MonoBehaviour 
{
	public int StartPositionBehind = 100;
	public int EndPositionBehind = 3;
	
	void Start () 
	{
		Reset();
	}
	
	void Update () 
	{
		if (GameManager.I.inGame || Menu.Instance.ActiveMenuScreen.name.IndexOf("Failed")>-1)
		{
			if (ParkingChecker.I.IsPickedUp())
			{
				if (GetComponent<AudioSource>().enabled==false)
				{
					GetComponent<AudioSource>().enabled=true;
					foreach (Transform child in transform)
						child.gameObject.SetActive(true);
				}
				
				Vector3 startPoint = ReferenceManager.I.player.transform.position - ReferenceManager.I.player.transform.forward * StartPositionBehind;
				Vector3 endPoint = ReferenceManager.I.player.transform.position - ReferenceManager.I.player.transform.forward * EndPositionBehind;
				
				// This is the fraction of level time used. For example, with a 60 s limit and 45 s
				// left, 1 - 45/60 = 0.25, which places the object 100 + 0.25 × (3 - 100) = 75.75
				// units behind.
				float _lerp = 1 - ( MinuteCounter.I.GetLeftTime() / MinuteCounter.I.GetLevelData().TimeToComplete );
				transform.position = Vector3.Lerp(startPoint,endPoint,_lerp);
				
				transform.RotateAround(transform.position, transform.up, 360 * Time.deltaTime);
			}
			else
				Reset();
		}
		else
		{
			// Outside play, Reset runs only while the audio is still enabled, so it fires once.
			if (GetComponent<AudioSource>().enabled)
				Reset();
		}
	}
	
	public void Reset()
	{
		GetComponent<AudioSource>().enabled = false;
		transform.position = TargetPickupSpot.I.transform.position - TargetPickupSpot.I.transform.forward * StartPositionBehind;
		foreach (Transform child in transform)
			child.gameObject.SetActive(false);
	}
}
