/*
 * Shows one achievement row for the serialized statistics key. It reads the table entry, the
 * character's rank and the current statistic, then fills the reward text, tier stars, progress bar
 * and percentage, title, count and background color. Refresh_PrefabInfo must run before
 * Button_GetReward, because it stores the CharacterDB that the button and the disable check use.
 * After a claim, the row redraws itself through the same refresh.
 */
using UnityEngine;

public class AchievementPrefab : MonoBehaviour {
    /// <summary>
    /// Indexed directly by the achievement rank, so it needs one color per rank that can be
    /// reached.
    /// </summary>
    [Header ("업적 백 색상 티어별 할당")]
    [SerializeField] Color [] rankTierColors;
    [Header ("업적 키")]
    [SerializeField] E_STATISTICS_KEY achievementKey;
    [Header("업적 정보 관련")]
    [SerializeField] UILabel titleLabel;
    [SerializeField] UILabel contentsLabel;

    [Header("업적 진행도 관련")]
    [SerializeField] UISlider progressSlider;
    [SerializeField] UILabel progressLabel;
    /// <summary>
    /// Star sprites in order; star i is lit when i is at or below the current rank.
    /// </summary>
    [Header("업적 이미지 별")]
    [SerializeField] UISprite[] achievementTier;
    [Header ("업적 이미지 관련")]
    [SerializeField] UISprite achievementSprite;
    [SerializeField] UISprite achievementBackSprite;
    [Header("업적 보상관련")]
    [SerializeField] UILabel achievementRewardLabel;
    [Header("비활성화 콜라이더")]
    [SerializeField] GameObject blockPanel;
    /// <summary>
    /// Cached by Refresh_PrefabInfo; Check_DisableActive and Button_GetReward read it, so it is
    /// null until the first refresh.
    /// </summary>
    CharacterDB charDB;
    public void Refresh_PrefabInfo(CharacterDB tCharDB) {
        charDB = tCharDB;

        // For the skill-learning key, the statistic is raised to the number of learned skills, and
        // only a positive difference is added. For example, 5 skills with a stored 3 adds 2, while
        // 3 skills with a stored 5 changes nothing.
        if (achievementKey == E_STATISTICS_KEY.KEY_SKILL_LEAN)
        {
            if (charDB.skillManager.dicSkillDataInfo.Count > (int)charDB.Get_StatisticsData(achievementKey))
            {
                charDB.Add_StatisticsValue(E_STATISTICS_KEY.KEY_SKILL_LEAN, charDB.skillManager.dicSkillDataInfo.Count - (int)charDB.Get_StatisticsData(achievementKey));
            }
        }

        AchievementData info = TableManager.GetInstance().Get_AchievementData(achievementKey);
        int level = charDB.Get_AchievementRank(achievementKey);
        int currentStatistict = (int)charDB.Get_StatisticsData(achievementKey);

        // The current rank also indexes achievementRewards, so goal and reward always belong to
        // the next tier to claim.
        int goalCount = info.achievementRewards[level].goalCount;
        achievementRewardLabel.text = Get_Reward (info.achievementRewards [level]);
        
        Refresh_AchievementStarLevel (level);
        
        // Clamped so the bar and count never pass the goal: 12 against a goal of 10 shows 10/10
        // and 100.0%.
        if (currentStatistict >= goalCount)
            currentStatistict = goalCount;

        // The label uses one decimal: 3 of 8 gives 0.375 and shows 37.5%.
        progressSlider.value = (float)currentStatistict / (float)goalCount;
        progressLabel.text = string.Format ("{0:f1}%", progressSlider.value * 100f);

        // The block panel is shown whenever CharacterDB reports that this reward cannot be
        // obtained yet.
        blockPanel.SetActive (Check_DisableActive ());

        // The title key is formatted with the goal count of the current tier.
        titleLabel.Set_TextFormat (Get_AchievementTitleKey (achievementKey), goalCount);
        contentsLabel.text = string.Format ("{0}/{1}", currentStatistict, goalCount); 
        achievementBackSprite.color = rankTierColors [level];
    }
    string Get_Reward(AchievementGoalInfo info) {
        return string.Format ("X{0}", info.rewardAmount);
    }
    /// <summary>
    /// Rank 0 lights the first star only; rank 2 lights the first three.
    /// </summary>
    void Refresh_AchievementStarLevel(int rank) {
        for (int i = 0; i < achievementTier.Length; i++)
            achievementTier [i].spriteName = i <= rank ? "icon-Star_on" : "icon-Star_off";
    }
    bool Check_DisableActive() {
        return !charDB.Check_AchievementRewarCanObtain (achievementKey);
    }
    /// <summary>
    /// CharacterDB carries out the claim; the refresh then reads the new rank, goal and claimable
    /// state.
    /// </summary>
    public void Button_GetReward() {
        charDB.Progress_ObtainAchievementReward (achievementKey);
        Refresh_PrefabInfo (charDB);
    }
    /// <summary>
    /// Returns a fixed integer per statistics key for the title label; any key not listed gives 0.
    /// </summary>
    public int Get_AchievementTitleKey(E_STATISTICS_KEY key) {
        switch (key) {
            case E_STATISTICS_KEY.KEY_RACE_1st:
                return 60002162;
            case E_STATISTICS_KEY.KEY_RACE_2nd:
                return 60002163;
            case E_STATISTICS_KEY.KEY_RACE_3rd:
                return 60002164;
            case E_STATISTICS_KEY.KEY_RACE_4th:
                return 60002165;
            case E_STATISTICS_KEY.KEY_WGP_BOSS_CLEAR_COUNT:
                return 60002166;
            case E_STATISTICS_KEY.KEY_WGP_WIN:
                return 60002167;
            case E_STATISTICS_KEY.KEY_SKILL_LEAN:
                return 60002168;
            case E_STATISTICS_KEY.KEY_SKILL_ENCHANT_MAX:
                return 60002169;
            case E_STATISTICS_KEY.KEY_ITEM_D_OBTAIN:
                return 60002170;
            case E_STATISTICS_KEY.KEY_ITEM_C_OBTAIN:
                return 60002171;
            case E_STATISTICS_KEY.KEY_ITEM_B_OBTAIN:
                return 60002172;
            case E_STATISTICS_KEY.KEY_ITEM_A_OBTAIN:
                return 60002173;
            case E_STATISTICS_KEY.KEY_ITEM_S_OBTAIN:
                return 60002174;
            case E_STATISTICS_KEY.KEY_ITEM_SS_OBTAIN:
                return 60002175;
            case E_STATISTICS_KEY.KEY_ITEM_SET_OBTAIN:
                return 60002176;
            case E_STATISTICS_KEY.KEY_ITEM_B_MAX_ENCHANT:
                return 60002177;
            case E_STATISTICS_KEY.KEY_ITEM_A_MAX_ENCHANT:
                return 60002178;
            case E_STATISTICS_KEY.KEY_ITEM_S_MAX_ENCHANT:
                return 60002179;
            case E_STATISTICS_KEY.KEY_ITEM_SS_MAX_ENCHANT:
                return 60002180;
            case E_STATISTICS_KEY.KEY_ACTIVE_CONSUM_OBTAIN:
                return 60002181;
            case E_STATISTICS_KEY.KEY_PASSIVE_CONSUM_OBTAIN:
                return 60002182;
            case E_STATISTICS_KEY.KEY_ENCHANT_OBTAIN:
                return 60002183;
            case E_STATISTICS_KEY.KEY_GOLD_OBTAIN:
                return 60002184;
            case E_STATISTICS_KEY.KEY_BOX_BRONZE_OBTAIN:
                return 60002185;
            case E_STATISTICS_KEY.KEY_BOX_SILVER_OBTAIN:
                return 60002186;
            case E_STATISTICS_KEY.KEY_BOX_GOLD_OBTAIN:
                return 60002187;
            case E_STATISTICS_KEY.KEY_BOX_CRYSTAL_OBTAIN:
                return 60002188;
            case E_STATISTICS_KEY.KEY_BOX_DIAMOND_OBTAIN:
                return 60002189;
            case E_STATISTICS_KEY.KEY_TASK_OFFICE:
                return 60002190;
            case E_STATISTICS_KEY.KEY_TASK_GYM:
                return 60002191;
            case E_STATISTICS_KEY.KEY_TASK_HOME:
                return 60002192;
            case E_STATISTICS_KEY.KEY_DAYIL_QUEST_COMPLETE:
                return 60002193;
        }
        return 0;
    }
}
