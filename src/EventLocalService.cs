using System;
using System.Collections.Generic;
using PreviewLabs;

/// <summary>
/// Local event state: the event list of this start-up, each event's status by its dates, and the
/// player's state per event (group, rank, rank data updated, last underway event) in PlayerPrefs.
/// An event's milestone tasks are its landmark prizes, ids eventId * 10 + index.
/// </summary>
public class EventLocalService : IEventLocalService
{
    public static string IS_RANK_PRIZE_KEY = "IS_RANK_PRIZE_KEY";
    public static bool netStat;
    public static bool isNormalDetailPage;

    IList<EventInfo> events = new List<EventInfo>();

    public int GetEventTaskIdByEventId(int eventId, int landmark) { return eventId * 10 + landmark; }
    public void SetEventList(IList<EventInfo> events) { this.events = events; }
    public IList<EventInfo> GetAllEvents() { throw new System.NotImplementedException(); }
    public int GetEventLimitCount(EventInfo eventInstance, bool isDateChange) { throw new System.NotImplementedException(); }
    public void SetEventLimitCount(EventInfo eventInstance, int limitCount) { throw new System.NotImplementedException(); }

    /// <summary>
    /// PRE_OPEN before the start, OPEN until the end, CLOSED after it (or for no event).
    /// </summary>
    public EventStatus GetEventStatus(EventInfo eventInstance)
    {
        if (eventInstance == null || DateTime.Now >= eventInstance.endTime) return EventStatus.CLOSED;
        return DateTime.Now < eventInstance.startTime ? EventStatus.PRE_OPEN : EventStatus.OPEN;
    }

    public EventInfo GetAssignEventInfo(int eventId)
    {
        foreach (EventInfo e in events) if (e.eventId == eventId) return e;
        return null;
    }

    public bool DateChange(string prefix) { throw new System.NotImplementedException(); }
    public void BuildEventMilestoneTask(IList<EventInfo> events) { throw new System.NotImplementedException(); }
    public IList<Task> GetAllMilestoneTask() { throw new System.NotImplementedException(); }

    /// <summary>
    /// The milestone task with this id: reach the landmark's distance for its prizes; null if none.
    /// </summary>
    public Task GetAssignEventTask(int id)
    {
        foreach (EventInfo e in events)
            for (int i = 0; i < e.eventLandMarkPrize.Count; i++)
                if (GetEventTaskIdByEventId(e.eventId, i) == id)
                    return new Task { id = id, targetCount = e.eventLandMarkPrize[i].markCount, rewards = e.eventLandMarkPrize[i].markPrize.ConvertAll(p => new TaskReward { rewardType = p.type, rewardCount = p.count }) };
        return null;
    }

    public EventInfo GetDailyReminderEvent() { throw new System.NotImplementedException(); }
    public IList<EventInfo> GetCampaignReminderEvents() { throw new System.NotImplementedException(); }
    public void SaveUnderwayEventId(int eventId) { throw new System.NotImplementedException(); }
    public int ReadLastUnderwayEventId() { return PlayerPrefs.HasKey("LAST_UNDERWAY_EVENT_ID") ? PlayerPrefs.GetInt("LAST_UNDERWAY_EVENT_ID") : -1; }

    /// <summary>
    /// -1 when the player has not joined the event.
    /// </summary>
    public int GetUserGroupId(int eventId, int userId)
    {
        string key = "EVENT_GROUP_ID_" + eventId + "_" + userId;
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : -1;
    }

    public void SetUserGroupId(int eventId, int userId, int groupId) { throw new System.NotImplementedException(); }
    public bool GetEventRankPrizeIsGetReward(int eventId) { throw new System.NotImplementedException(); }
    public void GiveEventRankPrize(int eventId) { throw new System.NotImplementedException(); }
    public int GetUserRankInEvent(int eventId) { throw new System.NotImplementedException(); }
    public void SetUserRankInEvent(int eventId, int rank) { PlayerPrefs.SetInt("EVENT_USER_RANK_" + eventId, rank, true); }
    public void UpdateEventRankDataSuccess(int eventId) { throw new System.NotImplementedException(); }
    public bool GetUpdateEventRankDataSuccess(int eventId) { return PlayerPrefs.GetBool("EVENT_RANK_DATA_UPDATED_" + eventId); }
    public void SaveUpdateScoreParm(UpdateScoreParamJson param) { throw new System.NotImplementedException(); }
    public UpdateScoreParam ReadUPdateScoreParm() { throw new System.NotImplementedException(); }
    public void SetLastUpdateScoreParmSuccess(bool boolean) { throw new System.NotImplementedException(); }
    public bool GetLastUpdateScoreParmSuccess() { throw new System.NotImplementedException(); }
}
