/// <summary>
/// Five task categories; MAIN_TASK is zero and therefore the default value.
/// </summary>
public enum TaskType
{
    MAIN_TASK,
    DAILY_TASK,
    BADGE_TASK,
    EVENT_MILESTONE_TASK,
    SKILL_TASK
}
