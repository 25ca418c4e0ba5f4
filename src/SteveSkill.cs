/// <summary>
/// Trick being performed; SKILL_NONE when none.
/// </summary>
public enum SteveSkill
{
    SKILL_NONE = 0,
    SKILL_01,
    SKILL_02,
    SKILL_03,
    SKILL_04,
    SKILL_05,
    SKILL_06,
    SKILL_07,
    SKILL_08,
    SKILL_09,
    SKILL_10,
}
