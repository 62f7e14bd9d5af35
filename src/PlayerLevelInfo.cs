/// <summary>
/// Upgrade step: its cost, a type (1 marks a paid step) and an addition.
/// </summary>
public class PlayerLevelInfo
{
    public int levelCost;
    public int levelType;
    public float levelAddtion;
}
