/// <summary>
/// NORMAL and SPLIT sit between RIGHT1 and LEFT2, so the ordinal values do not follow the numeric
/// suffixes.
/// </summary>
public enum RoadLeftRightStatus
{
	LEFT1,
	RIGHT1,
	NORMAL,
	SPLIT,
    LEFT2,
    RIGHT2,
    LEFT3,
    RIGHT3,
    LEFT4,
    RIGHT4,
    LEFT5,
    RIGHT5,
    TBD
}
