/// <summary>
/// Carries only a description; SkillService fills it from SkillData's fourth column.
/// </summary>
public class Skill
{
    public string skillDescription;
}
