/// <summary>
/// A class with no members; GetGuideStepFingerMoveData is declared to return it.
/// </summary>
public class GuideStepData
{
}
