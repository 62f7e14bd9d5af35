/// <summary>
/// Two obstacle kinds, told apart by jumping over or sliding over them.
/// </summary>
public enum JumpOrSlideObstacles
{
	JUMPOVER,
	SLIDEOVER,
}
