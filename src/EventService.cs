using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The local event list, bundled in Resources/EventInfoList (used when the server's list cannot
/// be had).
/// </summary>
public class EventService : IEventService
{
    public static string DAILY_PUSH_KEY = "DAILY_PUSH_KEY";

    IList<EventInfo> events;

    public void LoadAllEventInfo() { throw new System.NotImplementedException(); }

    public IList<EventInfo> GetAllEventInfo()
    {
        if (events == null)
        {
            events = JsonMapper.ToObject<List<EventInfo>>(((TextAsset)Resources.Load("EventInfoList")).text);
        }
        return events;
    }

    public NearByRank GetRank(int userId, int eventId) { throw new System.NotImplementedException(); }
}
