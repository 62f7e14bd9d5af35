using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Local event state; most members are keyed by event id, some also by user id.
/// </summary>
public interface IEventLocalService
{
    /// <summary>
    /// Keyed by both the event id and a landmark value.
    /// </summary>
    int GetEventTaskIdByEventId(int eventId, int landmark);
	
    void SetEventList(IList<EventInfo> events);

    IList<EventInfo> GetAllEvents();

    /// <summary>
    /// Read Event LimitCount
    /// </summary>
    /// <returns>Event LimitCount.</returns>
    /// <param name="eventInstance">Event instance.</param>
    /// <param name="isDateChange">If set to <c>true</c> is date change.</param>
    int GetEventLimitCount(EventInfo eventInstance, bool isDateChange);

    /// <summary>
    /// Save Event LimitCount
    /// </summary>
    /// <param name="eventInstance">Event instance.</param>
    /// <param name="limitCount">Limit count.</param>
    void SetEventLimitCount(EventInfo eventInstance, int limitCount);

    /// <summary>
    /// Gets the event status.
    /// </summary>
    /// <returns>The event status.</returns>
    /// <param name="eventInstance">Event instance.</param>
    EventStatus GetEventStatus(EventInfo eventInstance);

    /// <summary>
    /// Gets the assign event info.
    /// </summary>
    /// <returns>The assign event info.</returns>
    /// <param name="eventId">Event identifier.</param>
    EventInfo GetAssignEventInfo(int eventId);

    /// <summary>
    /// Determines whether this instance is date change
    /// </summary>
    /// <returns><c>true</c> if this instance is date change the specified prefix; otherwise, <c>false</c>.</returns>
    /// <param name="prefix">Prefix.</param> event_limitCount_prefix
    bool DateChange(string prefix);
	
	/// <summary>
	/// Builds the event milestone task.
	/// </summary>
	/// <param name="events">Events.</param>
    void BuildEventMilestoneTask(IList<EventInfo> events);

    /// <summary>
    /// Gets all milestone task.
    /// </summary>
    /// <returns>The all milestone task.</returns>
    IList<Task> GetAllMilestoneTask();

    Task GetAssignEventTask(int id);

    EventInfo GetDailyReminderEvent();

    IList<EventInfo> GetCampaignReminderEvents();
    /// <summary>
    /// Saves the underway event identifier.
    /// </summary>
    /// <param name="eventId">Event identifier.</param>
    void SaveUnderwayEventId(int eventId);

    /// <summary>
    /// Reads the last underway event identifier.
    /// </summary>
    /// <returns>The last underway event identifier.</returns>
    int ReadLastUnderwayEventId();

    /// <summary>
    /// Group and rank data are stored per event and, for groups, per user as well.
    /// </summary>
    int GetUserGroupId(int eventId, int userId);

    void SetUserGroupId(int eventId, int userId, int groupId);

    bool GetEventRankPrizeIsGetReward(int eventId);

    void GiveEventRankPrize(int eventId);

    /// <summary>
    /// Gets the user rank in event.
    /// </summary>
    /// <returns>The user rank in event.</returns>
    /// <param name="eventId">Event identifier.</param>
    int GetUserRankInEvent(int eventId);

    void SetUserRankInEvent(int eventId, int rank);

    void UpdateEventRankDataSuccess(int eventId);
    /// <summary>
    /// Gets the update event rank data success.
    /// </summary>
    /// <returns><c>true</c>, if update event rank data success was gotten, <c>false</c> otherwise.</returns>
    /// <param name="eventId">Event identifier.</param>
    bool GetUpdateEventRankDataSuccess(int eventId);

    /// <summary>
    /// Saves the JSON form but ReadUPdateScoreParm returns UpdateScoreParam, so the read side
    /// converts between the two types.
    /// </summary>
    void SaveUpdateScoreParm(UpdateScoreParamJson param);

    UpdateScoreParam ReadUPdateScoreParm();

    /// <summary>
    /// Pairs with GetLastUpdateScoreParmSuccess to record whether the saved parameters went
    /// through.
    /// </summary>
    void SetLastUpdateScoreParmSuccess(bool boolean);

    bool GetLastUpdateScoreParmSuccess();
}
