using UnityEngine;

/// <summary>
/// Carries no behaviour, since Start and Update are empty.
/// </summary>
public class PushNotificationManager : MonoBehaviour
{
	void Start()
	{

	}
	void Update()
	{
	
	}
}
