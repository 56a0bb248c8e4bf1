/// <summary>
/// The screen corner that a control's Position is measured from.
/// </summary>
public enum Alignment
{
	TopLeft,
	TopRight,
	BottomLeft,
	BottomRight
}
