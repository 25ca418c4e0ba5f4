/*
 * Immutable record of one daily quest: its id, the amount needed to finish it, and the reward key
 * type and amount, all set once by the constructor.
 */
using UnityEngine;

[System.Serializable]
public class DailyQuestData
{
    public readonly int id;
    public readonly int goalAmount;
    public readonly TYPE_KEY rewardType;
    public readonly int rewardAmount;

    public DailyQuestData(int tID, int tGoalAmount, TYPE_KEY tKey, int tRewardAmount)
    {
        id = tID;
        goalAmount = tGoalAmount;
        rewardType = tKey;
        rewardAmount = tRewardAmount;
    }
}
