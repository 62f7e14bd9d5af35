/*
 * Parses the task table once, in the constructor, into a by-id map plus a main list, a daily list
 * and badge lists keyed by level. Every flag and counter is read or written through Key, which
 * turns a kind of value and a task id into a prefs key and adds today's date for daily rows.
 * OnKPIChanged gathers the active tasks from those lists, using the main-task step derived from
 * reward flags and the badge level from the badge service. It then raises progress and sets
 * completion through the same accessors.
 */
using System.Collections.Generic;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Tasks from the TaskData table (id, kind main/daily/badge, badge level, targetType, targetCount,
/// disc, rewards as type:count). Progress, completion and reward flags are kept in prefs per task
/// id; a daily task's keys also carry the day, so each day starts its daily tasks afresh.
/// </summary>
public class TaskService : ITaskService
{
    public static string GET_REWARD_TASK_KEY = "GET_REWARD_TASK_KEY";
    /// <summary>
    /// Codes compared as strings with each task's targetType (table column 3) in OnKPIChanged; no
    /// constant here is 8, 9 or 10.
    /// </summary>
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

    /// <summary>
    /// Id to task; a repeated id overwrites the map entry, while the earlier row stays in its group
    /// list.
    /// </summary>
    private Dictionary<int, Task> tasks = new Dictionary<int, Task>();
    /// <summary>
    /// Kept in table row order, which sets the main-task sequence; GetMainTasks needs at least one
    /// main row.
    /// </summary>
    private List<Task> mainTasks = new List<Task>();
    private List<Task> dailyTasks = new List<Task>();
    private Dictionary<int, List<Task>> badgeTasks = new Dictionary<int, List<Task>>();

    public TaskService()
    {
        // Row 0 is a header and is skipped; Trim drops the '\r' that CRLF line ends leave after
        // the split.
        string[] lines = ((TextAsset)Resources.Load("TaskData")).text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cols = lines[i].Trim().Split('\t');
            // Short rows are skipped, such as a trailing blank line, which splits into a single
            // column.
            if (cols.Length < 7) continue;
            // Id and target count must parse as ints or the constructor throws; column 2 is read
            // only for badge rows.
            Task task = new Task { id = int.Parse(cols[0]), targetType = cols[3], targetCount = int.Parse(cols[4]), disc = cols[5], rewards = new List<TaskReward>() };
            // Rewards are comma-separated type:count pairs, e.g. "a:3,b:10" gives two rewards; an
            // entry without a colon, or an empty column, throws here.
            foreach (string reward in cols[6].Split(','))
                task.rewards.Add(new TaskReward { rewardType = reward.Split(':')[0], rewardCount = int.Parse(reward.Split(':')[1]) });
            tasks[task.id] = task;
            // Any kind text other than exactly main or daily is filed as a badge task.
            if (cols[1] == "main") mainTasks.Add(task);
            else if (cols[1] == "daily") dailyTasks.Add(task);
            else
            {
                int level = int.Parse(cols[2]);
                if (!badgeTasks.ContainsKey(level)) badgeTasks[level] = new List<Task>();
                badgeTasks[level].Add(task);
            }
        }
    }

    /// <summary>
    /// E.g. main task 7 gives "TASK_PROGRESS_7", a daily one the same plus "_" and today's local
    /// date as yyyyMMdd; an unknown id gets null from GetAssignTask, so no date.
    /// </summary>
    private string Key(string what, int id)
    {
        return "TASK_" + what + "_" + id + (dailyTasks.Contains(GetAssignTask(id)) ? "_" + System.DateTime.Today.ToString("yyyyMMdd") : "");
    }

    /// <summary>
    /// Adds to every unfinished active task of that target type (the current main task, today's
    /// daily tasks and the badge tasks of the current badge level); a task completes at its target.
    /// </summary>
    public void OnKPIChanged(string targetType, int amount)
    {
        // Copies the list because GetTodayDailyTasks returns the stored daily list; adding to it
        // directly would grow dailyTasks on every call.
        List<Task> active = new List<Task>(GetTodayDailyTasks());
        active.Add(GetMainTasks());
        // A badge level with no rows adds nothing.
        active.AddRange(GetBadgeTasks(ServiceFactory.SharedFactory.GetBadgeService().GetBadgeLevel()));
        foreach (Task task in active)
        {
            if (task.targetType != targetType || GetTaskIsComplete(task.id)) continue;
            // Progress is not capped: with target 5, count 3 and amount 4, 7 is stored and the
            // task completes, so later calls skip it.
            int count = GetTaskProgressCurrentCount(task.id) + amount;
            SetTaskProgressCurrentCount(task.id, count);
            if (count >= task.targetCount) SetTaskIsComplete(task.id, true);
        }
    }

    public void AddActiveTask(IList<int> AddTasksIdList) { throw new System.NotImplementedException(); }
    public void ReduceUnactiveTask(IList<int> ReduceTasksIdList) { throw new System.NotImplementedException(); }
    public void AddEventMilestoneTask(Task addTask) { throw new System.NotImplementedException(); }
    public void AddSkillActiveTask(List<int> skilltasksid) { throw new System.NotImplementedException(); }
    public void ReduceEventMilestoneTask() { throw new System.NotImplementedException(); }
    public void ResetDisposableTasks() { throw new System.NotImplementedException(); }
    public void ResetOneTimeConditionTask() { throw new System.NotImplementedException(); }
    public void RemoveSkillTaskWithId(int taskid) { throw new System.NotImplementedException(); }
    /// <summary>
    /// Completion and reward are separate flags: nothing here requires completion before
    /// SetTaskIsGetReward, and GetMainTasksStep reads only the reward flag.
    /// </summary>
    public bool GetTaskIsComplete(int id) { return PlayerPrefs.GetBool(Key("COMPLETE", id)); }
    public void SetTaskIsComplete(int id, bool boolnumber) { PlayerPrefs.SetBool(Key("COMPLETE", id), boolnumber, true); }
    public bool GetTaskIsGetReward(int id) { return PlayerPrefs.GetBool(Key("REWARD", id)); }
    public void SetTaskIsGetReward(int id, bool boolnumber) { PlayerPrefs.SetBool(Key("REWARD", id), boolnumber, true); }
    public int GetTaskProgressCurrentCount(int id) { return PlayerPrefs.GetInt(Key("PROGRESS", id)); }
    public void SetTaskProgressCurrentCount(int id, int count) { PlayerPrefs.SetInt(Key("PROGRESS", id), count, true); }
    public void Initailize() { throw new System.NotImplementedException(); }
    public void LoadAllTasks() { throw new System.NotImplementedException(); }

    /// <summary>
    /// Returns null for an unknown id instead of throwing; Key depends on that for ids outside the
    /// table.
    /// </summary>
    public Task GetAssignTask(int id)
    {
        Task task;
        return tasks.TryGetValue(id, out task) ? task : null;
    }

    /// <summary>
    /// Returns the stored list itself, every daily row, the same on each day; callers must not add
    /// to it.
    /// </summary>
    public IList<Task> GetTodayDailyTasks() { return dailyTasks; }
    public bool CheckDailyTasksAreGetReward() { throw new System.NotImplementedException(); }
    public void RefreshDailyTasks() { throw new System.NotImplementedException(); }
    public bool GetCanRefreshDailyTasks() { throw new System.NotImplementedException(); }
    public int GetDailyTaskRefreshCount() { throw new System.NotImplementedException(); }
    public void SetDailyTaskRefreshCount(int detal) { throw new System.NotImplementedException(); }

    /// <summary>
    /// True while one of today's daily tasks is finished and its reward not yet taken.
    /// </summary>
    public bool GetDailyTaskTipMessage()
    {
        foreach (Task task in dailyTasks)
            if (GetTaskIsComplete(task.id) && !GetTaskIsGetReward(task.id)) return true;
        return false;
    }

    /// <summary>
    /// The main tasks run in table order: the current one is the first whose reward is not yet
    /// taken (the last one once all are).
    /// </summary>
    public Task GetMainTasks() { return mainTasks[Mathf.Min(GetMainTasksStep(), mainTasks.Count - 1)]; }

    /// <summary>
    /// Counts the leading run of rewarded main tasks: with rewards taken on rows 0 and 2 but not 1,
    /// the step is 1. It ranges from 0 to mainTasks.Count, which GetMainTasks clamps.
    /// </summary>
    public int GetMainTasksStep()
    {
        int step = 0;
        while (step < mainTasks.Count && GetTaskIsGetReward(mainTasks[step].id)) step++;
        return step;
    }

    public void SetMainTasksStep(int detal) { throw new System.NotImplementedException(); }

    public IList<Task> GetBadgeTasks(int BadgeLevel)
    {
        List<Task> list;
        // An unknown level gets a fresh empty list; a known one gets the stored list itself.
        return badgeTasks.TryGetValue(BadgeLevel, out list) ? list : new List<Task>();
    }
}
