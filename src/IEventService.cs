using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// LoadAllEventInfo fills the data that GetAllEventInfo returns, so load should come first.
/// </summary>
public interface IEventService {

    /// <summary>
    /// 获取当前所有event
    /// </summary>
    void LoadAllEventInfo();

    /// <summary>
    /// 获取所有event
    /// </summary>
    /// <returns>The all event info.</returns>
    IList<EventInfo> GetAllEventInfo();

    /// <summary>
    /// Gets the rank.
    /// </summary>
    /// <returns>The rank.</returns>
    /// <param name="userId">User identifier.</param>
    /// <param name="eventId">Event identifier.</param>
    NearByRank GetRank(int userId, int eventId);
}
