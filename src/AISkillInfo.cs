using UnityEngine;

public class AISkillInfo
{
    /// <summary>
    /// Plain row for one AI skill; no field is checked or defaulted.
    /// </summary>
    public SKILL_HEIGHT skillHeight;
    // 스킬 ID
    public int iSkillID;
    // 스킬 티어.
    public int iSkillTier;
    // 작동 확률.
    public int iSkillRate;

}
