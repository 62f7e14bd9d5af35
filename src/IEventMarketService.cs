using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Event market service.
/// </summary>
public interface IEventMarketService
{
    List<EventMarketGood> GetExchangeItems();
}
