using UnityEngine;

/// <summary>
/// 技能的类型
/// </summary>
public enum SkillType {
    /// <summary>
    /// PERMANNTE_SKILL is 0 and the default skill type.
    /// </summary>
    PERMANNTE_SKILL,   //常规技能
    TASK_SKILL,     //任务技能
    TIME_SKILL      //时限技能
}
