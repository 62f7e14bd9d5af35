/// <summary>
/// Three-way horizontal position, ordered LEFT 0, RIGHT 1, MIDDLE 2.
/// </summary>
public enum LeftRightStatus
{
	LEFT,
	RIGHT,
	MIDDLE,
}
