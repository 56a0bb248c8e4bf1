/// <summary>
/// Three steering input kinds: Wheel, Cursor and Tilt.
/// </summary>
public enum ControlType
{
	Wheel,
	Cursor,
	Tilt
}
