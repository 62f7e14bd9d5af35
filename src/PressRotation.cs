/// <summary>
/// Three press directions in the same member order as LeftRightStatus, but a separate type.
/// </summary>
public enum PressRotation
{
	LEFT,
	RIGHT,
	MIDDLE
}
