// Stand-in for the vehicle physics asset's CarControl: the inputs that the game sets, and a
// small model that moves the car. Each physics step it takes the speed along the car's
// forward from the rigidbody, speeds it up by the motor (backwards in reverse gear), slows it
// by the brakes and rolling, turns the car by the steering as it moves, and sets it back.
using UnityEngine;

public class CarControl : MonoBehaviour
{
	public float steerInput;
	public float motorInput;
	public float brakeInput;
	public float handbrakeInput;
	public int gearInput;
	public float brakeMax = 1f;

	public float Acceleration = 5f;   // m/s² at full motor
	public float Braking = 10f;       // m/s² at full brake, and again at full handbrake
	public float Rolling = 0.5f;      // m/s² always
	public float MaxSpeed = 30f;      // m/s
	public float TurnRate = 4f;       // degrees a metre at full steering

	void FixedUpdate()
	{
		float dt = Time.deltaTime;
		float speed = Vector3.Dot(rigidbody.velocity, transform.forward);
		speed += (gearInput < 0 ? -1f : 1f) * motorInput * Acceleration * dt;
		float slow = ((brakeInput * brakeMax) + handbrakeInput) * Braking * dt + Rolling * dt;
		speed = Mathf.Abs(speed) <= slow ? 0f : speed - Mathf.Sign(speed) * slow;
		speed = Mathf.Clamp(speed, -MaxSpeed, MaxSpeed);
		transform.rotation = Quaternion.AngleAxis(Mathf.Clamp(steerInput, -1f, 1f) * TurnRate * speed * dt, Vector3.up) * transform.rotation;
		rigidbody.velocity = transform.forward * speed;
	}
}
