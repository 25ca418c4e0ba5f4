using ProjectDefine;


/// <summary> 업적 데이터 </summary>
public class AchievementData
{
    // 관찰 대상 키
    public readonly int observerKey;
    // UI에 표시될 이름 STAR_ID
    public readonly int textID;
    // 목표 달성할 시 받게 될 보상
    public readonly AchievementGoalInfo[] achievementRewards = new AchievementGoalInfo[3];

    /// <summary>
    /// The array is the one passed in, not a copy. Its length follows goalInfos, not the 3 of the
    /// field initializer.
    /// </summary>
    public AchievementData(int tKey, int tTextId, AchievementGoalInfo[] goalInfos)
    {
        observerKey = tKey;
        textID = tTextId;
        achievementRewards = goalInfos;
    }
}

/// <summary> 업적 목표 및 보상 정보 </summary>
public class AchievementGoalInfo
{
    // 목표 횟수
    public readonly int goalCount;
    // 보상 종류
    public readonly TYPE_KEY rewardType;
    // 보상 수량
    public readonly int rewardAmount;

    public AchievementGoalInfo(int tCount, TYPE_KEY tRewardType, int tRewardAmount)
    {
        goalCount = tCount;
        rewardType = tRewardType;
        rewardAmount = tRewardAmount;
    }
}
