/// <summary>
/// A plain record of three integers: id, buyCount and buyType.
/// </summary>
public class BuyPetData
{
    public int id;
    public int buyCount;
    public int buyType;
}
