/*
 * Drives an opponent car around the waypoint children given by RacingManager by setting CarControl
 * inputs each frame. GameStart resets the car and holds it braked, and RacingStart releases it
 * with the level's handicap as throttle. Update steers toward the current waypoint and advances
 * the index near it. It moves the car back onto the track segment when the car stays nearly still
 * too long.
 */
using UnityEngine;

public class RacingAI : IGameListener {
	[HideInInspector]
	public Transform waypoints;
	[HideInInspector]
	public Transform curr;
	[HideInInspector]
	public int current;


	CarControl cc;
	float blockedTime = 0.0f;
	bool stop = true;

	Vector3 blockedPosition = Vector3.zero;
	float speed = 1.0f;
	Vector3 startingPos;
	Quaternion startingRot;

	void Awake() {
		startingPos = transform.position;
		startingRot = transform.rotation;
	}

	/// <summary>
	/// Puts the car back where the scene started it, holds it braked and aims it at waypoint 0.
	/// It starts driving only when RacingStart is called after the countdown.
	/// </summary>
	public override void GameStart ()
	{
		stop = true;
		current = 0;
		transform.position = startingPos;
		transform.rotation = startingRot;
		rigidbody.velocity = Vector3.zero;
		// cc is only assigned here, so Update does nothing until GameStart has run.
		cc = GetComponent<CarControl>();
		waypoints = RacingManager.Instance.GetOponentWaypoints();
		curr = waypoints.GetChild(current);
		if(GetComponent<CarDamage>() != null)
			GetComponent<CarDamage>().DoBounce();


	}
	
	public override void GameRestart ()
	{
		GameStart();
	}

	public override void GameStopped ()
	{
		stop = true;
	}

	public void RacingStart() {
		stop = false;
		speed = P_Levels.I.GetCurrentLevelData().RacingOponentHandicap;
	}

	void Update() {
		if(cc == null) return;
		if(stop) {
			cc.brakeMax = 1f;
			cc.handbrakeInput = 1f;
			cc.motorInput = 0f;
			return;
		}

		
		cc.handbrakeInput = 0.0f;
		cc.brakeInput = 0.0f;

		

		
		
		Vector3 distance = curr.position - transform.position;
		// Within 6 units the next waypoint becomes the target, wrapping to 0 after the last child;
		// between 6 and 15 units the car uses half throttle.
		if(distance.magnitude < 6) {
			current++;
			if(current >= waypoints.childCount) current = 0;
			curr = waypoints.GetChild(current);
		} else if (distance.magnitude < 15) {
			cc.motorInput = speed / 2;
		} else {
			cc.brakeInput = 0;
			cc.motorInput = speed;
		}
			
		Vector3 rel = transform.InverseTransformPoint(curr.position);
		float angletoTarget = Mathf.Atan2( rel.x, rel.z) * Mathf.Rad2Deg;
		// Maps the bearing to steering: a target 27.5 degrees to the right gives 0.5, and bearings
		// beyond 55 degrees give magnitudes above 1.
		cc.steerInput = angletoTarget / 55.0f;
		
		float delta = Vector3.Distance(blockedPosition, transform.position);
		// blockedPosition is kept while the car is stuck, so delta measures drift since the car
		// first stopped moving past the threshold.
		if(delta <= RacingManager.Instance.ResetDistanceTreshold) {
			blockedTime += Time.deltaTime;
			if(blockedTime > RacingManager.Instance.ResetTimeout) {
				// Set position between waypoints depending on driven distance
				float drivenDistance = Vector3.Distance(curr.position, transform.position);
				Transform last = current == 0 ? waypoints.GetChild(waypoints.childCount - 1) : waypoints.GetChild(current - 1);
				float max = Vector3.Distance(curr.position, last.position);
				
				// Places the car back from curr toward the previous waypoint by the
				// remaining-distance ratio: 10 units left on a 40-unit segment puts it a quarter
				// of the way along.
				transform.position = Vector3.Lerp(curr.position, last.position, drivenDistance / max);
				
				transform.LookAt(curr.position);
				blockedPosition = transform.position;
				blockedTime = 0.0f;
			}
		} else {
			blockedPosition = transform.position;
			blockedTime = 0.0f;
		}		
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.GetComponent<RacingPlayerWaypoint>() != null) return;

		RacingManager.Instance.OponentLap(this);
		
	}

}
