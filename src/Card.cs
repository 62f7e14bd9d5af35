/// <summary>
/// A held card; CardService saves these as JSON and SetPlayerLevel rewrites their level.
/// </summary>
public class Card
{
    public int characterId;
    public int level;
    public int topStar;
}
