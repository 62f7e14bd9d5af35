/// <summary>
/// Plain holder pairing a Skill with a flat float amount and a float percent.
/// </summary>
public class UIScroreAddData
{
    public Skill skill;
    public float uiScroreAddCount;
    public float uiScroreAddPercent;
}
