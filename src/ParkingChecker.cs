using UnityEngine;

/// <summary>
/// Decides each frame whether the player's vehicle has parked at the target; in Pickup, Trailer and
/// Takeover modes it must first reach a pickup spot. CheckSpot measures distance, heading and speed
/// against a spot transform, and the pickedUp flag picks which spot is in play and is read
/// elsewhere through IsPickedUp. A pickup success hooks the trailer, swaps vehicles or swaps the
/// carried item, then starts GameManager.OnPickup; a final success calls GameManager.OnWin.
/// ResetChecker must run before each attempt to clear pickedUp and undo those mode-specific
/// changes, and FadeItem shows or hides objects recursively.
/// </summary>
public class ParkingChecker : BMBSingleton<ParkingChecker>
{
	[Tooltip("Turn this on if you want to see the players angle and distance from the parking spot")]
	public bool debug = false;
	[Tooltip("This is the type of parking required, right now it is not implemented anymore but might be in the future")]
	public TypeOfParking CurrentParkingRequired;
	
	[Tooltip("Only for trailer type required")]
	public GameObject trailerHingeJoint,trailerHingeLimiter;
	[Tooltip("Only for pickup type required, deactivates item when picked up")]
	public GameObject pickupItem;//deactivates item when picked up
	[Tooltip("Only for pickup type required, shows item on car when picked up")]
	public GameObject pickupPlayerItem;//shows item on car when picked up
	[Tooltip("Only for pickup type required, activates delivered item uppon delivery")]
	public GameObject deliverItem;//activates delivered item uppon delivery
	
	/// <summary>
	/// This holds the last measured angle in degrees between the spot's forward and the player's
	/// forward, written by CheckSpot.
	/// </summary>
	float _angle;       //read only
	[Tooltip("This is the angle we are aiming for, if we are within this range then we are parked aslong as we are within distance also")]
	public float _angleThreshold;
	[Tooltip("This is the distance we want to achieve before we can park")]
	public float _distThreshold;
	[Tooltip("This is your current distance from the TargetSpot[S]")]
	[SerializeField] float _distance;   //read only, (useful for adjusting a suitable window frame by extracting this value)
	
	bool pickedUp;
	
	[Tooltip("For pickup and Trailer, if true pickup spot will fade out and dissapear on pickup")]
	public bool fadeOutOnPickup = true;
	[Tooltip("Only for pickup type required, if selected will cross fade on pickup")]
	public bool crossFadeOnPickup = true;
	
	public enum TypeOfParking
	{
		Takeover,
		Trailer,
		Pickup,
		Normal,
		Racing
	}
	
	protected override void Awake()
	{ 
		base.Awake();

		// Any inspector values for these two thresholds are replaced at startup with 2.5 units and
		// 15 degrees.
		_distThreshold = 2.5f;		
		_angleThreshold = 15.0f;
	}
	
	public void ResetChecker()
	{
		pickedUp = false;
		
		if (CurrentParkingRequired == TypeOfParking.Pickup)
		{
			// The carried item is looked up by name under the current player vehicle, so the field
			// ends up pointing at the copy on the vehicle now selected; the old reference supplies
			// only the name.
			pickupPlayerItem = FindChild(ReferenceManager.I.player.gameObject.transform,pickupPlayerItem.name);
			// These calls restore the start state instantly: pickup item shown, carried item
			// hidden, delivered item hidden.
			FadeItem (pickupItem, false,true,crossFadeOnPickup);
			FadeItem (pickupPlayerItem, true,true,crossFadeOnPickup);
			FadeItem (deliverItem, true,true,crossFadeOnPickup);
			
			if (fadeOutOnPickup)
				FadeItem (TargetPickupSpot.I.gameObject.transform.Find("Image").gameObject, false, true, fadeOutOnPickup);
		}
		else if (CurrentParkingRequired == TypeOfParking.Trailer)
		{
			// This detaches the trailer and re-enables the limiter. The collision flag is cleared
			// so the player has to touch the trailer again.
			trailerHingeJoint.hingeJoint.connectedBody=null;
			trailerHingeLimiter.SetActive(true);
			TrailerColisionDetection.I.colided=false;
			if (fadeOutOnPickup)
				FadeItem (TargetPickupSpot.I.gameObject.transform.Find("Image").gameObject, false, true, fadeOutOnPickup);
		}
		else if (CurrentParkingRequired == TypeOfParking.Takeover)
		{
			// Takeover hands control back to vehicle 0. Vehicle 1 is stopped, healed, returned to
			// its stored start pose and silenced, then index 0 is selected, all between disabling
			// and re-enabling the player.
			GameManager.I.DisablePlayer();
			
			VehicleSelection.I.PlayableVehicles[0].GetComponent<CarVisuals>().enabled = true;
			VehicleSelection.I.PlayableVehicles[1].GetComponent<CarVisuals>().enabled = false;
			VehicleSelection.I.PlayableVehicles[1].GetComponent<Player>().ResetHealth();
			VehicleSelection.I.PlayableVehicles[1].GetComponent<CarControl>().handbrakeInput = 1;
			VehicleSelection.I.PlayableVehicles[1].rigidbody.velocity = Vector3.zero;
			VehicleSelection.I.PlayableVehicles[1].transform.position = VehicleSelection.I.PlayableVehicles[1].GetComponent<Player>().startingPos;
			VehicleSelection.I.PlayableVehicles[1].transform.rotation = VehicleSelection.I.PlayableVehicles[1].GetComponent<Player>().startingRot;
			VehicleSelection.I.PlayableVehicles[1].transform.Find("Audio").gameObject.SetActive(false);
			if (VehicleSelection.I.PlayableVehicles[1].transform.Find("AudioStart"))
				VehicleSelection.I.PlayableVehicles[1].transform.Find("AudioStart").gameObject.SetActive(false);
			
			VehicleSelection.I.currentVehicleIndex = 0;
			VehicleSelection.I.SelectVehicle();
			VehicleSelection.I.PlayableVehicles[0].GetComponent<Player>().ResetHealth();
			VehicleSelection.I.PlayableVehicles[0].rigidbody.velocity = Vector3.zero;
			VehicleSelection.I.PlayableVehicles[0].transform.Find("Audio").gameObject.SetActive(true);
			
			GameManager.I.EnablePlayer();
			
			if (fadeOutOnPickup)
				FadeItem (TargetPickupSpot.I.gameObject.transform.Find("Image").gameObject, false, true, fadeOutOnPickup);
		}
	}
	
	public GameObject getCurrentSpot()
	{
		// In these three modes the pickup spot is the target until pickup; after that, or in any
		// other mode, TargetSpot is returned.
		if (CurrentParkingRequired==TypeOfParking.Pickup || CurrentParkingRequired==TypeOfParking.Trailer || CurrentParkingRequired==TypeOfParking.Takeover)
		{
			if (!pickedUp)
			{
				return TargetPickupSpot.I.gameObject;
			}
		}
		return TargetSpot.I.gameObject;
	}
	
	/// <summary>
	/// Searches depth-first by name: it checks direct children first, then recurses into each child
	/// in order, returning the first match or null.
	/// </summary>
	GameObject FindChild(Transform parent, string name) 
	{
		Transform found = parent.FindChild(name);
		if (found) 
		{
			return found.gameObject;
		} else 
		{
			foreach (Transform child in parent) 
			{
				GameObject result = FindChild(child, name);
				if (result) return result;
			}
		}
		return null;
	}
	
	void Update ()
	{
		
		// Racing disables the component, but CheckParking still runs once in this same frame
		// because the method carries on.
		if (CurrentParkingRequired == TypeOfParking.Racing)
			this.enabled = false;
		
		if (ReferenceManager.I.carControl.enabled)
		{
			CheckParking();
		}
	}

	void CheckParking()
	{
		// A vehicle whose fire object is active cannot complete any spot.
		if (ReferenceManager.I.player.fire.activeSelf)
		{
			//you blew up dont waster time parking
			return;
		}

		if (CurrentParkingRequired == TypeOfParking.Pickup || CurrentParkingRequired == TypeOfParking.Trailer || CurrentParkingRequired == TypeOfParking.Takeover)
		{
			if (!pickedUp)
			{
				if (CheckSpot(TargetPickupSpot.I.transform))
				{
					if (CurrentParkingRequired==TypeOfParking.Trailer)
					{
						// For a trailer, being in position is not enough; its trigger must also
						// have been touched. Otherwise the method returns and retries next frame
						// without setting pickedUp.
						if (TrailerColisionDetection.I.colided)
						{
							trailerHingeJoint.hingeJoint.connectedBody=ReferenceManager.I.player.rigidbody;
							trailerHingeLimiter.SetActive(false);
						}
						else
							return;
					}
					else if (CurrentParkingRequired==TypeOfParking.Takeover)
					{
						// Vehicle 0 is braked, stopped and silenced, while vehicle 1 gets visuals
						// and audio, and selection moves to index 1 so play continues in the
						// second vehicle.
						VehicleSelection.I.PlayableVehicles[0].GetComponent<CarVisuals>().enabled = false;
						VehicleSelection.I.PlayableVehicles[0].GetComponent<CarControl>().handbrakeInput = 1;
						VehicleSelection.I.PlayableVehicles[0].rigidbody.velocity = Vector3.zero;
						VehicleSelection.I.PlayableVehicles[0].transform.Find("Audio").gameObject.SetActive(false);
						VehicleSelection.I.PlayableVehicles[1].GetComponent<CarVisuals>().enabled = true;
						VehicleSelection.I.PlayableVehicles[1].transform.Find("Audio").gameObject.SetActive(true);
						if (VehicleSelection.I.PlayableVehicles[1].transform.Find("AudioStart"))
							VehicleSelection.I.PlayableVehicles[1].transform.Find("AudioStart").gameObject.SetActive(true);
						
						VehicleSelection.I.currentVehicleIndex = 1;
						VehicleSelection.I.SelectVehicle();
					}
					else
					{
						// This hides the scene's pickup item and shows the carried one, using the
						// timed fade.
						FadeItem(pickupItem,true,false,crossFadeOnPickup);
						FadeItem(pickupPlayerItem,false,false,crossFadeOnPickup);
					}
					
					if (fadeOutOnPickup)
						FadeItem (TargetPickupSpot.I.gameObject.transform.Find("Image").gameObject, true, false, fadeOutOnPickup);
					
					// pickedUp is set after OnPickup starts, so from the next frame only
					// TargetSpot is checked.
					StartCoroutine(GameManager.I.OnPickup());

					pickedUp = true;
				}
				
				return; // Dont check the final spot if you haven't reached the pickup spot. (otherwise we'lll fail)
			}
		}

		if (CheckSpot(TargetSpot.I.transform))
		{
			if (CurrentParkingRequired == TypeOfParking.Pickup)
			{
				// On delivery the delivered item is shown and the carried one hidden before OnWin
				// runs.
				FadeItem(deliverItem,false,false,crossFadeOnPickup);
				FadeItem(pickupPlayerItem,true,false,crossFadeOnPickup);
			}
			GameManager.I.OnWin();
		}
	}
	
	void FadeItem (GameObject go, bool fadeOut, bool instant, bool alphaFade)
	{
		// Null items are skipped, so the optional item fields may be left unassigned.
		if (go == null)
			return;
		
		// The collider follows visibility: it is disabled on fade out and enabled on fade in.
		if (go.GetComponent<BoxCollider>()!=null)
			go.GetComponent<BoxCollider>().enabled = !(fadeOut);
		
		// Children are handled before the parent with the same arguments, so the whole hierarchy
		// changes together.
		foreach (Transform child in go.transform)
			FadeItem (child.gameObject, fadeOut, instant, alphaFade);
		
		// With alphaFade a FadeScript is added if missing, so the plain SetActive branch below is
		// reached only when alphaFade is false and no FadeScript exists.
		if ((alphaFade==true) && (go.GetComponent<FadeScript>()== null))
			go.AddComponent<FadeScript>();
		
		var fadeScript = go.GetComponent<FadeScript>();
		if (fadeScript != null)
		{
			// An inactive object is activated before any fade call, including a fade out, so
			// visibility is left to FadeScript.
			if (! go.activeSelf)
			{
				go.SetActive(true);
			}
			
			if (instant)
			{
				fadeScript.FadeInstant(fadeOut);
			}
			else if (fadeOut) 
				fadeScript.FadeOut();
			else 
				fadeScript.FadeIn();
		}
		else if (fadeOut)
			go.SetActive(false);		
		else
			go.SetActive(true);		
	}
	
	// Finds out if the vehicle is within the range of the spot transform
	bool CheckSpot(Transform t)
	{
		// Vector3.Angle returns an unsigned angle from 0 to 180 degrees.
		_angle = Vector3.Angle(t.forward, ReferenceManager.I.player.transform.forward);
		_distance = Vector3.Distance(ReferenceManager.I.player.transform.position, t.position);
		
		if (CurrentParkingRequired == TypeOfParking.Racing)
		{
			// Racing accepts any heading and speed once the vehicle is within the distance
			// threshold.
			if (_distance < _distThreshold)
				return true;
		}
		else
		{
			if (_distance < _distThreshold)
			{
				// Parking nose-in or backed-in both count. For example, an angle of 170 gives
				// |170-180| = 10 < 15 and passes, while 90 fails. Speed must also be below 1 unit
				// per second.
				if (_angle < _angleThreshold || Mathf.Abs(_angle - 180) < _angleThreshold)
				{
					if (ReferenceManager.I.player.rigidbody.velocity.magnitude < 1.0f)
					{
						return true;
					}
				}
			}
		}

		// This logs only for failed checks, and it reports the angle and both thresholds but not
		// the distance.
		if( debug ) {
			Debug.Log("Angle Is || " + _angle + " AngleThreshold Is || " + _angleThreshold + " Distance Threshold Is || " + _distThreshold);
		}
		
		return false;
	}
	
	public bool IsPickedUp()
	{
		return pickedUp;
	}
}
