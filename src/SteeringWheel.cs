using UnityEngine;

public class SteeringWheel: BMBSingleton<SteeringWheel>
{
	private Texture2D wheelTexture = null;//texture2d for the steering wheel
	private float wheelAngle = 0.0f;//set to default steering wheel no angle

	private bool wheelBeingHeld = false;
	
	private Rect wheelPosition;//wheel position
	private Vector2 wheelCenter;//wheel center

	private float wheelTempAngle = 0.0f;
	private float maximumAngle = 180.0f;
	
	// Size of the wheel texture
	private float wheelSize = 256;
	
	private Vector2 deltaPivot = Vector2.zero;

	// Wheel spring
	private float wheelFreeSpeed = 200f;
	
	// Status of the wheel
	private bool alphaWhenNotPressed = true;
	private float alphaWhenNotPressedValue = 0.65f;
	private float alphaWhenPressedValue = 1.0f;
	
	// Screen offset of wheel, this is initially right hand sided
	Vector2 ScreenOffset= new Vector2(20,20);
	
	// While the unit is pressed, this contains the type of 
	// control that is currently being manipulated, touch #
	int touchId = -1;

	public void Start ()
	{
		float scale = Menu.getScale ();

		wheelSize = (int)(wheelSize * scale);
		
		wheelBeingHeld = false;
		
		wheelPosition = new Rect( ScreenOffset.x * scale, Screen.height - wheelSize - ScreenOffset.y * scale, wheelSize,  wheelSize );
		wheelCenter = new Vector2( wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f );
		
		wheelAngle = 0;
	}

	public void ResetWheel()
	{
		wheelBeingHeld = false;
		
		wheelAngle = 0.0f;

		// Takes the settings from the SteeringWheelMenu
		wheelSize = SteeringWheelMenu.I.Position.width;
		ScreenOffset.x = SteeringWheelMenu.I.Position.x;
		ScreenOffset.y = SteeringWheelMenu.I.Position.y;
		maximumAngle = SteeringWheelMenu.I.maximumAngle;
		deltaPivot = SteeringWheelMenu.I.deltaPivot;
		
		wheelFreeSpeed = SteeringWheelMenu.I.wheelFreeSpeed;		
		wheelTexture = SteeringWheelMenu.I.Texture;
		
		// Manage visibility when pressed
		alphaWhenNotPressed = SteeringWheelMenu.I.alphaWhenNotPressed;
		alphaWhenNotPressedValue = SteeringWheelMenu.I.alphaWhenNotPressedValue;
		alphaWhenPressedValue = SteeringWheelMenu.I.alphaWhenPressedValue;

		Start ();
	}
	
	public bool IsPressed()
	{
		return wheelBeingHeld;
	}

	public float GetAngle() // User can set the maximum angle, I generally prefer 180 degrees as I made the wheel look alittle more natural
	{
		return -Mathf.Clamp (1.0f / maximumAngle * wheelAngle, -1.0f, 1.0f);
	}
}
