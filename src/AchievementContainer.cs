/*
 * Holds one DBAchievementInfo per statistics key and forwards per-key queries and reward claims to
 * it, plus a dirty flag that callers set and read.
 */
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;

[System.Serializable]
public class AchievementContainer
{
    /// <summary>
    /// OptionalField lets saves without this flag deserialize, leaving it false.
    /// </summary>
    [OptionalField]
    private bool isDirty = false;

    Dictionary<E_STATISTICS_KEY, DBAchievementInfo> achievements = new Dictionary<E_STATISTICS_KEY, DBAchievementInfo>(); 

    public AchievementContainer()
    {

    }

    public bool Check_HaveAchievements(E_STATISTICS_KEY key)
    {
        return achievements.ContainsKey(key);
    }

    public bool Check_Achieved()
    {
        foreach (var info in achievements)
        {
            if (info.Value.Check_CanObtain() == true)
            {
                return true;
            }
        }
        return false;
    }

    public void Add_AchievementInfo(DBAchievementInfo newInfo)
    {
        // A key already present keeps its first entry, and later infos for that key are ignored.
        if (achievements.ContainsKey(newInfo.key) == false)
        {
            achievements.Add(newInfo.key, newInfo);
        }        
    }

    /// <summary>
    /// This method, Get_DBAchievementInfo and Progress_ObtainAchievementReward index the dictionary
    /// directly, so a key never added throws KeyNotFoundException; check it with
    /// Check_HaveAchievements first.
    /// </summary>
    public bool Check_ObtainItem(E_STATISTICS_KEY key)
    {
        return achievements[key].Check_ObtainReward();
    }

    public DBAchievementInfo Get_DBAchievementInfo(E_STATISTICS_KEY key)
    {
        return achievements[key];
    }

    public int Get_AchievementRewardRank(E_STATISTICS_KEY key)
    {
        // A missing key reports rank 0, the same as an entry still on its first tier.
        if (Check_HaveAchievements(key) == false)
        {
            return 0;
        }
        return achievements[key].difficult;
    }

    public void Progress_ObtainAchievementReward(E_STATISTICS_KEY key)
    {
        achievements[key].Progress_ObtainAchievementReward(key);
    }

    public void Set_IsDirty(bool dirty)
    {
        this.isDirty = dirty;
    }
    public bool Get_IsDirty()
    {
        return this.isDirty;
    }

}
