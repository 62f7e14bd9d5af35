using System.Collections.Generic;

public class TaskService : ITaskService
{
    public static string GET_REWARD_TASK_KEY = "GET_REWARD_TASK_KEY";
    public static string TARGET_TYPE_COLLECTION_FLIGTH_ENERGY = "1";
    public static string TARGET_TYPE_EVENT_COIN_GET = "2";
    public static string TARGET_TYPE_EVENT_PROGRSS_REWARD = "3";
    public static string TARGET_TYPE_LIFE_JIELI_USE = "4";
    public static string TARGET_TYPE_LOOK_SCORE_ADDITION = "5";
    public static string TARGET_TYPE_PET_UPGRADE = "6";
    public static string TARGET_TYPE_REVIVE_USE = "7";
    public static string TARGET_TYPE_SCORE_UP_EFFECTION = "11";
    public static string TARGET_TYPE_STAR_FLIGHT_MODE = "12";
    public static string TARGET_TYPE_START_SPRINT_USE = "13";
    public static string TARGET_TYPE_SUPER_JUMP_EFFECTION = "14";

    public void OnKPIChanged(string targetType, int amount) { throw new System.NotImplementedException(); }
    public void AddActiveTask(IList<int> AddTasksIdList) { throw new System.NotImplementedException(); }
    public void ReduceUnactiveTask(IList<int> ReduceTasksIdList) { throw new System.NotImplementedException(); }
    public void AddEventMilestoneTask(Task addTask) { throw new System.NotImplementedException(); }
    public void AddSkillActiveTask(List<int> skilltasksid) { throw new System.NotImplementedException(); }
    public void ReduceEventMilestoneTask() { throw new System.NotImplementedException(); }
    public void ResetDisposableTasks() { throw new System.NotImplementedException(); }
    public void ResetOneTimeConditionTask() { throw new System.NotImplementedException(); }
    public void RemoveSkillTaskWithId(int taskid) { throw new System.NotImplementedException(); }
    public bool GetTaskIsComplete(int id) { throw new System.NotImplementedException(); }
    public void SetTaskIsComplete(int id, bool boolnumber) { throw new System.NotImplementedException(); }
    public bool GetTaskIsGetReward(int id) { throw new System.NotImplementedException(); }
    public void SetTaskIsGetReward(int id, bool boolnumber) { throw new System.NotImplementedException(); }
    public int GetTaskProgressCurrentCount(int id) { throw new System.NotImplementedException(); }
    public void SetTaskProgressCurrentCount(int id, int count) { throw new System.NotImplementedException(); }
    public void Initailize() { throw new System.NotImplementedException(); }
    public void LoadAllTasks() { throw new System.NotImplementedException(); }
    public Task GetAssignTask(int id) { throw new System.NotImplementedException(); }
    public IList<Task> GetTodayDailyTasks() { throw new System.NotImplementedException(); }
    public bool CheckDailyTasksAreGetReward() { throw new System.NotImplementedException(); }
    public void RefreshDailyTasks() { throw new System.NotImplementedException(); }
    public bool GetCanRefreshDailyTasks() { throw new System.NotImplementedException(); }
    public int GetDailyTaskRefreshCount() { throw new System.NotImplementedException(); }
    public void SetDailyTaskRefreshCount(int detal) { throw new System.NotImplementedException(); }
    public bool GetDailyTaskTipMessage() { throw new System.NotImplementedException(); }
    public Task GetMainTasks() { throw new System.NotImplementedException(); }
    public int GetMainTasksStep() { throw new System.NotImplementedException(); }
    public void SetMainTasksStep(int detal) { throw new System.NotImplementedException(); }
    public IList<Task> GetBadgeTasks(int BadgeLevel) { throw new System.NotImplementedException(); }
}
