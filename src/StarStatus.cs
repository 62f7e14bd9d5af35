/// <summary>
/// Star display states: normal, selected or team, with NORMAL as the default.
/// </summary>
public enum StarStatus
{
	NORMAL,
	SELECTED,
	TEAM
}
