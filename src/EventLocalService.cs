using System.Collections.Generic;

public class EventLocalService : IEventLocalService
{
    public static string IS_RANK_PRIZE_KEY = "IS_RANK_PRIZE_KEY";
    public static bool netStat;
    public static bool isNormalDetailPage;

    public int GetEventTaskIdByEventId(int eventId, int landmark) { throw new System.NotImplementedException(); }
    public void SetEventList(IList<EventInfo> events) { throw new System.NotImplementedException(); }
    public IList<EventInfo> GetAllEvents() { throw new System.NotImplementedException(); }
    public int GetEventLimitCount(EventInfo eventInstance, bool isDateChange) { throw new System.NotImplementedException(); }
    public void SetEventLimitCount(EventInfo eventInstance, int limitCount) { throw new System.NotImplementedException(); }
    public EventStatus GetEventStatus(EventInfo eventInstance) { throw new System.NotImplementedException(); }
    public EventInfo GetAssignEventInfo(int eventId) { throw new System.NotImplementedException(); }
    public bool DateChange(string prefix) { throw new System.NotImplementedException(); }
    public void BuildEventMilestoneTask(IList<EventInfo> events) { throw new System.NotImplementedException(); }
    public IList<Task> GetAllMilestoneTask() { throw new System.NotImplementedException(); }
    public Task GetAssignEventTask(int id) { throw new System.NotImplementedException(); }
    public EventInfo GetDailyReminderEvent() { throw new System.NotImplementedException(); }
    public IList<EventInfo> GetCampaignReminderEvents() { throw new System.NotImplementedException(); }
    public void SaveUnderwayEventId(int eventId) { throw new System.NotImplementedException(); }
    public int ReadLastUnderwayEventId() { throw new System.NotImplementedException(); }
    public int GetUserGroupId(int eventId, int userId) { throw new System.NotImplementedException(); }
    public void SetUserGroupId(int eventId, int userId, int groupId) { throw new System.NotImplementedException(); }
    public bool GetEventRankPrizeIsGetReward(int eventId) { throw new System.NotImplementedException(); }
    public void GiveEventRankPrize(int eventId) { throw new System.NotImplementedException(); }
    public int GetUserRankInEvent(int eventId) { throw new System.NotImplementedException(); }
    public void SetUserRankInEvent(int eventId, int rank) { throw new System.NotImplementedException(); }
    public void UpdateEventRankDataSuccess(int eventId) { throw new System.NotImplementedException(); }
    public bool GetUpdateEventRankDataSuccess(int eventId) { throw new System.NotImplementedException(); }
    public void SaveUpdateScoreParm(UpdateScoreParamJson param) { throw new System.NotImplementedException(); }
    public UpdateScoreParam ReadUPdateScoreParm() { throw new System.NotImplementedException(); }
    public void SetLastUpdateScoreParmSuccess(bool boolean) { throw new System.NotImplementedException(); }
    public bool GetLastUpdateScoreParmSuccess() { throw new System.NotImplementedException(); }
}
