/*
 * Declares the contract for a task service covering main, daily, badge, event milestone and skill
 * tasks. It offers per-id completion, reward-claimed and progress-count getters and setters, KPI
 * change notification, and daily refresh counting.
 */
using System.Collections;
using System.Collections.Generic;

public interface ITaskService
{
    void OnKPIChanged(string targetType, int amount);

    void AddActiveTask(IList<int> AddTasksIdList);

    void ReduceUnactiveTask(IList<int> ReduceTasksIdList);

    void AddEventMilestoneTask(Task addTask);

    void AddSkillActiveTask(List<int> skilltasksid);

    void ReduceEventMilestoneTask();

    void ResetDisposableTasks();

    void ResetOneTimeConditionTask();

    void RemoveSkillTaskWithId(int taskid);

    /// <summary>
    /// Completion, reward-claimed state and progress are each read and written per int task id
    /// through matching Get/Set pairs.
    /// </summary>
    bool GetTaskIsComplete(int id);

    void SetTaskIsComplete(int id, bool boolnumber);

    bool GetTaskIsGetReward(int id);

    void SetTaskIsGetReward(int id, bool boolnumber);

    int GetTaskProgressCurrentCount(int id);

    void SetTaskProgressCurrentCount(int id, int count);

    /// <summary>
    /// Initailize and LoadAllTasks are separate calls, and the interface fixes no order between
    /// them.
    /// </summary>
    void Initailize();

    void LoadAllTasks();

    Task GetAssignTask(int id);

    IList<Task> GetTodayDailyTasks();

    bool CheckDailyTasksAreGetReward();

    void RefreshDailyTasks();

    bool GetCanRefreshDailyTasks();

    int GetDailyTaskRefreshCount();

    void SetDailyTaskRefreshCount(int detal);

    bool GetDailyTaskTipMessage();

    Task GetMainTasks();

    int GetMainTasksStep();

    void SetMainTasksStep(int detal);

    IList<Task> GetBadgeTasks(int BadgeLevel);
}
