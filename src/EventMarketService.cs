using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The four goods of the event market (type code and price in event coins) from
/// Resources/EventMarketGoods: slots 0 and 1 hold characters, 2 and 3 pets.
/// </summary>
public class EventMarketService : IEventMarketService
{
    public List<EventMarketGood> GetExchangeItems()
    {
        return JsonMapper.ToObject<List<EventMarketGood>>(((TextAsset)Resources.Load("EventMarketGoods")).text);
    }
}
