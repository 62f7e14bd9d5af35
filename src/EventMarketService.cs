using System.Collections.Generic;

public class EventMarketService : IEventMarketService
{
    public List<EventMarketGood> GetExchangeItems() { throw new System.NotImplementedException(); }
}
