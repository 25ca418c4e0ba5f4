/*
 * Tracks one statistic's tiered achievement: difficult indexes the table's achievementRewards,
 * isDirty marks the current tier as claimable, and obtainedReward marks the final tier as claimed.
 * Set_ValueChange raises the claimable flag when the statistic reaches the tier goal.
 * Progress_ObtainAchievementReward pays the reward and then calls Progress_DifficultUp. The Check_
 * methods re-read the table and the character's statistics on each call.
 */
using System;

[System.Serializable]
public class DBAchievementInfo : IReciver
{
    public E_STATISTICS_KEY key;//어떠한 기록의 업적인지
    public int difficult;//난이도
    bool isDirty;
    bool obtainedReward = false;//전부 보상 받음

    public DBAchievementInfo(E_STATISTICS_KEY tKey)
    {
        this.key = tKey;
        this.difficult = 0;
        isDirty = false;
        obtainedReward = false;
    }

    //보상 받을 수 있는지.
    public bool Check_CanObtain()
    {
        return isDirty;
    }

    //보상 받음.    
    public void Progress_ObtainAchievementReward(E_STATISTICS_KEY key)
    {
        CharacterDB db = ItemDB.Get_CharacterDB();
        AchievementData data = TableManager.GetInstance().Get_AchievementData(key);
        // The tier comes from the character DB's achievement rank, not from the difficult field.
        int diff = db.Get_AchievementRank(key);
        int goalCount = data.achievementRewards[diff].goalCount;
        float currentValue = db.Get_StatisticsData(key);
        // If the goal is not yet met the call does nothing, so the claim can be made again later.
        if (goalCount <= currentValue)
        {
            isDirty = false;

            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

            ItemDB.Progress_ObtainMoneyType(data.achievementRewards[diff].rewardType, data.achievementRewards[diff].rewardAmount, true);
            
            ItemDB.CheckAchievement(key);

            Progress_DifficultUp();
        }        
    }

    //변경된 값
    public void Set_ValueChange(float value)
    {
        // The value argument is not used; the current count is read again from the character DB
        // and truncated to int.
        AchievementData data = TableManager.GetInstance().Get_AchievementData(key);
        if (data == null)
        {
            return;
        }
        //업적 존재함.
        if (difficult < data.achievementRewards.Length)
        {
            int iCurrent = (int)ItemDB.Get_CharacterDB().Get_StatisticsData(key);
            int iGoal = data.achievementRewards[difficult].goalCount;

            //목표 달성함?    
            if (iGoal <= iCurrent &&
                obtainedReward == false)
            {
                // Also flags the character DB, so it knows the achievement state has changed.
                ItemDB.Get_CharacterDB().Set_AchievementDirty(true);
                isDirty = true;
            }
        }
    }

    public void Progress_DifficultUp()
    {
        AchievementData data = TableManager.GetInstance().Get_AchievementData(key);

        // With 3 tiers, difficult moves from 0 to 1 to 2; a claim at tier 2 sets obtainedReward
        // instead of advancing.
        if (difficult < data.achievementRewards.Length - 1)
        {
            difficult++;
            // A new tier whose goal is already met is ready to claim at once.
            isDirty = Check_ObtainReward();
        }
        else
        {
            obtainedReward = true;
        }
    }

    public bool Check_ObtainReward()
    {
        AchievementData data = TableManager.GetInstance().Get_AchievementData(key);
        if (data == null)
        {
            return false;
        }

        // Once the last tier is claimed, nothing more can be claimed.
        if (difficult == data.achievementRewards.Length - 1 &&
            obtainedReward == true)
        {
            return false;
        }

        if (difficult < data.achievementRewards.Length)
        {
            int iCurrent = (int)ItemDB.Get_CharacterDB().Get_StatisticsData(key);
            int iGoal = data.achievementRewards[difficult].goalCount;

            //목표 달성함?    
            if (iGoal <= iCurrent)
            {
                return true;
            }
        }
        return false;
    }

    public bool Check_ALLRewardObtain()
    {
        AchievementData data = TableManager.GetInstance().Get_AchievementData(key);
        if (difficult == data.achievementRewards.Length - 1 &&
            obtainedReward == true)
        {
            return true;
        }
        return false;
    }
}
