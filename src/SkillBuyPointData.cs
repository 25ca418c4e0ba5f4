/*
 * Table row of skill costs and powers per tier. SkillBtn reads iReinforceN as the cost to go from
 * tier N-1 to N, and iBuyTrickPoint for an unowned skill.
 */
using UnityEngine;

public class SkillBuyPointData
{
    public int iSkillID;
    public int iBuyTrickPoint;
    public float skillPlayTime;
    public int iReinforce1TrickPoint;
    public int iReinforce2TrickPoint;
    public int iReinforce3TrickPoint;
    public int iReinforce4TrickPoint;
    public int iReinforce5TrickPoint;
    public int iGetSkillPower1St;
    public int iGetSkillPower2St;
    public int iGetSkillPower3St;
    public int iGetSkillPower4St;
    public int iGetSkillPower5St;
}
