/// <summary>
/// One type:count pair from a task's rewards column, split by TaskService.
/// </summary>
public class TaskReward
{
    public string rewardType;
    public int rewardCount;
}
