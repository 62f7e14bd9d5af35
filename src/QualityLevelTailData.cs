/// <summary>
/// One tail quality level: upgrade cost, cost type and score multiplier.
/// </summary>
public class QualityLevelTailData
{
    public int upgradeCost;
    public string upgradeCostType;
    public float tailScoreMultiplier;
}
