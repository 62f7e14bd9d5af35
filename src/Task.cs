/*
 * One task row as parsed by TaskService, with its list of rewards.
 */
using System.Collections.Generic;

public class Task
{
    public int id;
    public string disc;
    public string targetType;
    public int targetCount;
    public List<TaskReward> rewards;
}
