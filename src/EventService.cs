using System.Collections.Generic;

public class EventService : IEventService
{
    public static string DAILY_PUSH_KEY = "DAILY_PUSH_KEY";

    public void LoadAllEventInfo() { throw new System.NotImplementedException(); }
    public IList<EventInfo> GetAllEventInfo() { throw new System.NotImplementedException(); }
    public NearByRank GetRank(int userId, int eventId) { throw new System.NotImplementedException(); }
}
