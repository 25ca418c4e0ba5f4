using UnityEngine;

/// <summary>
/// Daily quest progress measured against a table goal. The reward can be claimed once.
/// </summary>
[System.Serializable]
public class DailyQuestGoal : QuestGoal
{
	private DailyQuestData questData;

	// 생성자 초기화.
	public DailyQuestGoal(DailyQuestData tQuestData)
	{
		questData = tQuestData;
		currentAmount = 0;
		obtainReward = false;
	}

	// 클리어 했는지 여부.
	public override bool Check_IsClear()
	{
		// Clear once the amount reaches the goal, e.g. 5 of 5. A goal of 0 is clear from the
		// start.
		return currentAmount >= Get_QuestGoal();
	}

	// 퀘스트 진행 상태 갱신.
	public override void Set_ValueChange(float value)
	{
		// The home scene resyncs after every change; if HomeScene.Instance is null the resync is
		// skipped.
		base.Set_ValueChange(value);

		// 바뀐 퀘스트 상태를 전달한다.
		Refresh_HomeSceneQuest();
	}

	// 퀘스트 정보 획득..
	public int Get_QuestID()
	{
		return questData.id;
	}

	// 보상 정보 획득.
	public int Get_ObtainRewardAmount()
	{
		return questData.rewardAmount;
	}

	// 퀘스트 정보 획득.
	public int Get_QuestKey()
	{
		// Maps table quest IDs to text keys. Unknown IDs give 0.
		switch(questData.id)
		{
			case 600000001: return 60002328;		// 미팅.
			case 600000002: return 60002330;		// 트레이닝...
			case 600000003: return 60002331;		// 트레이닝...

			case 500000031: return 60002184;		// 바디
			case 500000010: return 60002332;		// 어깨
			case 500000007: return 60002333;		// 팔
			case 500000030: return 60002334;		// 복근
			case 500000029: return 60002183;		// 허리
			case 500000043: return 60002335;		// 하체
			case 500000045: return 60002336;		// 종아리
			case 500000070: return 60002337;		// 부상 관리소
			case 500000024: return 60002338;		// 스피드스터
			case 500000069: return 60002339;		// 기름 관리.
			default: return 0;
		}


	}

	// 퀘스트 진행 정보 획득.
	public int Get_CurrentAmount()
	{
		// Truncates the float, e.g. 2.7 becomes 2.
		return (int)currentAmount;
	}

	// 퀘스트 목표치 획득
	public int Get_QuestGoal()
	{
		return questData.goalAmount;
	}

	// 홈 씬 퀘스트 갱신.
	private void Refresh_HomeSceneQuest()
	{
		if(HomeScene.Instance != null)
			HomeScene.Instance.Init_SyncDailyQuest();
	}

	// 보상 획득.
	public override void Progress_ObtainReward()
	{
		// 퀘스트 완료시 보상획득
		if(Check_IsClear() && !Check_ObtainedReward())
		{
			// 보상 지급.
			ItemDB.Progress_ObtainMoneyType(questData.rewardType, questData.rewardAmount, true);

			// 보상 획득으로 변경.
			obtainReward = true;

			// obtainReward is already true here, so the refresh and the all-finished check below
			// see this quest as claimed. The statistic counts once per claim.
			CharacterDB charDB = ItemDB.Get_CharacterDB();
			charDB.Add_StatisticsValue( E_STATISTICS_KEY.KEY_DAYIL_QUEST_COMPLETE, 1 );

			// 재갱신.
			Refresh_HomeSceneQuest();

			// 모든 퀘스트를 완료한 경우 팝업 출력.
			if (ItemDB.Get_CharacterDB().Check_AllDailyQuestFinish())
			{
				if (HomeScene.Instance != null)
				{
					HomeScene.Instance.Init_DailyFinishPopup();
				}
			}
		}
	}
}
