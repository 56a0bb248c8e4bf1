/// <summary>
/// Three stopping modes: HandbrakeOnBrake, HandbrakeOnly and HandbrakeOnJump.
/// </summary>
public enum StoppingType
{
	HandbrakeOnBrake,
	HandbrakeOnly,
	HandbrakeOnJump
}
