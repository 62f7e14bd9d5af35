/// <summary>
/// One market good from the EventMarketGoods JSON: a type code and a price.
/// </summary>
public class EventMarketGood
{
    public string type;
    public int price;
}
