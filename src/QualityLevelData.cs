/// <summary>
/// One quality level: upgrade cost, cost type and pet score multiplier.
/// </summary>
public class QualityLevelData
{
    public int upgradeCost;
    public string upgradeCostType;
    public float petScoreMultiplier;
}
