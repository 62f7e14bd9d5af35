/// <summary>
/// Plain field holder with three int values and one float multiplier; no behavior.
/// </summary>
public class StarLevelData
{
    public int requiredExp;
    public float scoreMultiplier;
    public int feedExp;
    public int feedCost;
}
