/*
 * Keeps the player's daily quests, redrawing three random ones from the table once per calendar
 * day and registering each with the character's statistics observers so it receives progress.
 * Refresh_DailyQuest first unregisters and clears the old set, then draws until three distinct,
 * eligible quests are held. Editor_RefreshDailyQuest does the same without the date check.
 */
using System.Collections.Generic;
using System.Linq;
using System;

[System.Serializable]
public class QuestContainer
{
    Dictionary<int, GuideQuestGoal> guideQuest = new Dictionary<int, GuideQuestGoal>();
    Dictionary<int, DailyQuestGoal> dailyQuest = new Dictionary<int, DailyQuestGoal>();
    DateTime prevResetTime = DateTime.MinValue;
    public QuestContainer()
    {

    }

    bool Check_ResetDailyQuest()
    {
        DateTime nowTime = DateTime.Now;
        // Year, month and day are compared one by one, so any component of the last reset that is
        // smaller than today's triggers a reset; the default MinValue makes the first call reset,
        // and a second call on the same day does not.
        return prevResetTime.Year < nowTime.Year ||
                prevResetTime.Month < nowTime.Month ||
                prevResetTime.Day < nowTime.Day;
    }

    public void Refresh_DailyQuest()
    {
        if (Check_ResetDailyQuest())
        {
            Progress_DailyQuestListRemove();
            // The loop ends only once three quests are held, so the table must be able to supply
            // three distinct quests that pass the filters.
            while (true)
            {
                DailyQuestData data = TableManager.GetInstance().Get_RandomDailyQuest();
                if (data.id == 600000001 || //slide    
                    data.id == 600000002 || //drift
                    data.id == 600000003)   //drop
                {
                    continue;
                }

                // A repeated draw, or one rejected by Check_CanRegistDailyQuest, is dropped and
                // the loop draws again.
                if (dailyQuest.ContainsKey(data.id) == false &&
                    Check_CanRegistDailyQuest(data))
                {
                    DailyQuestGoal questGoal = new DailyQuestGoal(data);
                    dailyQuest.Add(data.id, questGoal);
                    Progress_AddReciver(questGoal);
                }

                if (3 <= dailyQuest.Count)
                {
                    break;
                }
            }
            // Stamped after the draw, so a second call on the same day does nothing.
            prevResetTime = DateTime.Now;
        }
    }

    void Progress_AddReciver(DailyQuestGoal questData)
    {
        // This quest listens on three statistics keys, 500000010 to 500000012, so progress in any
        // of them reaches it; Progress_RemoveReciver must mirror the same keys.
        if (questData.Get_QuestID() == 500000010) //누적 점프 횟수
        {
            ItemDB.Get_CharacterDB().Add_StatisticsObserverKey(500000010, questData);
            ItemDB.Get_CharacterDB().Add_StatisticsObserverKey(500000011, questData);
            ItemDB.Get_CharacterDB().Add_StatisticsObserverKey(500000012, questData);
        }
        else
        {
            ItemDB.Get_CharacterDB().Add_StatisticsObserverKey(questData.Get_QuestID(), questData);
        }
    }

    void Progress_RemoveReciver(DailyQuestGoal questData)
    {
        if (questData.Get_QuestID() == 500000010) //누적 점프 횟수
        {
            ItemDB.Get_CharacterDB().Progress_RemoveReciver(500000010, questData);
            ItemDB.Get_CharacterDB().Progress_RemoveReciver(500000011, questData);
            ItemDB.Get_CharacterDB().Progress_RemoveReciver(500000012, questData);
        }
        else
        {
            ItemDB.Get_CharacterDB().Progress_RemoveReciver(questData.Get_QuestID(), questData);
        }
    }

    /// <summary>
    /// Forces a new draw whatever the date and also skips 500000069; it still stamps prevResetTime,
    /// so a later Refresh_DailyQuest on the same day keeps this set.
    /// </summary>
    public void Editor_RefreshDailyQuest()
    {
        Progress_DailyQuestListRemove();
        while (true)
        {
            DailyQuestData data = TableManager.GetInstance().Get_RandomDailyQuest();
            if (data.id == 600000001 || //slide    
                data.id == 600000002 || //drift
                data.id == 600000003 || //drop
                data.id == 500000069)   //스킬추가
            {
                continue;
            }

            if (dailyQuest.ContainsKey(data.id) == false &&
                Check_CanRegistDailyQuest(data))
            {
                DailyQuestGoal questGoal = new DailyQuestGoal(data);
                dailyQuest.Add(data.id, questGoal);
                Progress_AddReciver(questGoal);
            }

            if (3 <= dailyQuest.Count)
            {
                break;
            }
        }
        prevResetTime = DateTime.Now;
    }

    public List<DailyQuestGoal> Get_DailyQuestGoals()
    {
        return dailyQuest.Values.ToList();
    }

    bool Check_CanRegistDailyQuest(DailyQuestData data)
    {
        // The skill purchase quest is not offered once 10 or more skills are owned.
        if (data.id == 500000045)//스킬 구매 가능
        {
            int obtainSkillCount = ItemDB.Get_CharacterDB().skillManager.Get_ObtainSkillCount();
            if (10 <= obtainSkillCount)
            {
                return false;
            }
        }
        else if(data.id == 500000070) //스킬 강화 가능
        {
            SkillManager skillManager = ItemDB.Get_CharacterDB().skillManager;
            List<SkillBuyPointData> buyPointDatas = TableManager.GetInstance().dicSkillBuyPointData.Values.ToList();
            List<SkillDataInfo> skillInfo = skillManager.Get_AllSkillInfo();
            // The upgrade quest is offered whenever any skill in the buy point table is not owned;
            // otherwise it is refused only when every held skill is at tier 5 or more, which
            // includes holding none.
            for (int i = 0; i < buyPointDatas.Count; i++)
            {
                if (skillManager.Check_SkillHave(buyPointDatas[i].iSkillID) == false)
                {                    
                    return true;
                }
            }

            bool maxTier = true;
            for (int i = 0; i < skillInfo.Count; i++)
            {
                if (skillInfo[i].iSkillTier < 5)
                {
                    maxTier = false;
                }
            }

            if (maxTier == true)
            {
                return false;
            }
        }
        return true;
    }

    void Progress_DailyQuestListRemove()
    {
        // Unregistering before Clear stops dropped quests from receiving statistics updates.
        foreach (KeyValuePair<int, DailyQuestGoal> data in dailyQuest)
        {
            Progress_RemoveReciver(data.Value);
        }
        dailyQuest.Clear();
    }

    public bool Check_AllDailyQuestFinished()
    {
        // An empty quest set counts as finished.
        foreach (KeyValuePair<int, DailyQuestGoal> data in dailyQuest)
        {
            if (data.Value.Check_ObtainedReward() == false)
            {
                return false;
            }
        }

        return true;
    }
}
