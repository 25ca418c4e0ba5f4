using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Daily quest panel of the home screen: one QuestPrefab row per daily quest held in the save, in
/// a drop-down shown only on the street.
/// </summary>
public class QuestPanel : MonoBehaviour
{
    [SerializeField] private GameObject dailyDrop;
    [SerializeField] private QuestPrefab[] dailyQuestRows;

    /// <summary>
    /// Shows the saved daily quests, drawing the day's three first when the day has none yet (the
    /// home syncs before its first daily check); rows beyond the quest count are hidden.
    /// </summary>
    public void Progress_SyncDailyQuest()
    {
        QuestContainer quests = ItemDB.Get_CharacterDB().questContainer;
        quests.Refresh_DailyQuest();
        List<DailyQuestGoal> goals = quests.Get_DailyQuestGoals();
        for (int i = 0; i < dailyQuestRows.Length; i++)
        {
            dailyQuestRows[i].gameObject.SetActive(i < goals.Count);
            if (i < goals.Count)
            {
                dailyQuestRows[i].Refresh_DailyQuest(goals[i]);
            }
        }
    }

    public void Progress_DailyDropToggle(bool show)
    {
        dailyDrop.SetActive(show);
    }
}
