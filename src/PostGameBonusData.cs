/// <summary>
/// Post-run coin bonus: a flat count and a percent, filled by SkillService.
/// </summary>
public class PostGameBonusData
{
    public int gameOverCoinCount;
    public float gameOverCoinpercent;
}
