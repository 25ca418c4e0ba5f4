/*
 * Displays one daily quest entry. Refresh_DailyQuest stores the goal and redraws the labels,
 * reward count, highlight panel and clear panel from the goal's cleared and claimed flags. Three
 * states decide which labels show and what color they get: not cleared, cleared but unclaimed, and
 * claimed. The reward button claims through the stored DailyQuestGoal, while the guide path only
 * stores its goal.
 */
using UnityEngine;

public class QuestPrefab : MonoBehaviour
{
	// 퀘스트 정보 처리.
	private GuideQuestGoal	guideQuestData;
	private DailyQuestGoal	dailyQuestData;

	//퀘스트 정보 처리.
	[Header("정보 처리")]
	[SerializeField] private UILabel	infomationLabel;
	[SerializeField] private UILabel	goalInfoLabel;
	[SerializeField] private UILabel	afterClearLabel;

	// 클릭 분기.
	[Header("클릭 아이콘")]
	[SerializeField] private GameObject obtainReward;

	// 퀘스트 컬러 처리.
	[Header("퀘스트 생상 처리")]
	[SerializeField] private Color normalFontColor;
	[SerializeField] private Color canObtainFontColor;
	[SerializeField] private Color obtainedFontColor;

	// 퀘스트 아이콘.
	[Header("퀘스트 부분 연두색 가리개")]
	[SerializeField] private UISprite rewardActivePanel;
	[Header("보상 스프라이트")]
	[SerializeField] private UISprite rewardSprite;

	// 퀘스트 정보.
	[Header("보상 쪽 클리어 패널")]
	[SerializeField] private GameObject clearPanel;
	[SerializeField] private UILabel	rewardLabel;
	[SerializeField] private LocalizeLabel		clearLabel;

	/// <summary>
	/// Call this before the private daily helpers, since they read dailyQuestData without a null
	/// check.
	/// </summary>
	public void Refresh_DailyQuest(DailyQuestGoal tDailyQuestData)
	{
		dailyQuestData = tDailyQuestData;

		Refresh_DailyInfomation();

		// Shows the reward amount with an x prefix, e.g. 50 becomes "x50".
		rewardLabel.text = string.Format("x{0}", dailyQuestData.Get_ObtainRewardAmount());

		// Uses the same cleared-and-unclaimed condition that enables the claim icon in
		// Refresh_DailyInfomation.
		rewardActivePanel.gameObject.SetActive(Check_RewardPanelActive());

		// 보상을 획득해으면 클리어 이펙트 표시.
		clearPanel.SetActive(dailyQuestData.Check_ObtainedReward());
	}

	public void Refresh_GuideQuest(GuideQuestGoal tQuestData)
	{
		guideQuestData = tQuestData;
	}

	// 정보 갱신.
	private void Refresh_DailyInfomation()
	{
		// 퀘스트 클리어 상태인 경우.
		if (dailyQuestData.Check_IsClear() && !dailyQuestData.Check_ObtainedReward())
		{
			// Cleared but unclaimed: progress labels stay visible and the claim icon appears.
			afterClearLabel.enabled = false;
			infomationLabel.enabled = true;
			goalInfoLabel.enabled = true;
			obtainReward.SetActive(true);

			// 퀘스트 정보 갱신.
			infomationLabel.Set_TextFormat(dailyQuestData.Get_QuestKey(), dailyQuestData.Get_QuestGoal());
			goalInfoLabel.enabled = true;
			// Progress reads current/goal, e.g. 5/5 once a goal of 5 is reached.
			goalInfoLabel.text = string.Format("{0}/{1}", dailyQuestData.Get_CurrentAmount(), dailyQuestData.Get_QuestGoal());
		}
		// 보상을 이미 획득한 경우.
		else if (dailyQuestData.Check_ObtainedReward())
		{
			// Claimed: the progress labels are replaced by the after-clear label.
			infomationLabel.enabled = false;
			goalInfoLabel.enabled = false;
			afterClearLabel.enabled = true;
			obtainReward.SetActive(false);

			// 클리어 펜스 Text
			afterClearLabel.TextKey = 60002370;
			afterClearLabel.Refresh_FontType();
			// This is obtainedFontColor only if the goal still counts as cleared; a claimed goal
			// that is not cleared gets normalFontColor.
			afterClearLabel.color = Get_QuestInfoFontColor();
		}
		else
		{
			// Not yet cleared: progress labels are shown without the claim icon.
			infomationLabel.enabled = true;
			goalInfoLabel.enabled = true;
			
			afterClearLabel.enabled = false;
			obtainReward.SetActive(false);

			// 퀘스트 정보 갱신.
			infomationLabel.Set_TextFormat(dailyQuestData.Get_QuestKey(), dailyQuestData.Get_QuestGoal());
			goalInfoLabel.enabled = true;
			goalInfoLabel.text = string.Format("{0}/{1}", dailyQuestData.Get_CurrentAmount(), dailyQuestData.Get_QuestGoal());
		}

		// Colors are set after every branch, so each state repaints from Get_QuestInfoFontColor.
		infomationLabel.color = Get_QuestInfoFontColor();
		goalInfoLabel.color = Get_QuestInfoFontColor();
	}

	// 퀘스트 클리어 연출.
	private void ProgressClear()
	{
		clearPanel.SetActive(true);
		clearLabel.text = string.Format("CLEAR");
	}

	private void Progress_ObtainDailyReward()
	{
		// The goal itself checks that it is cleared and not yet claimed, so repeated clicks pay
		// the reward only once.
		dailyQuestData.Progress_ObtainReward();
	}

	// 보상 획득 알림 표시 가능 여부 체크.
	private bool Check_RewardPanelActive()
	{
		return dailyQuestData.Check_IsClear() && !dailyQuestData.Check_ObtainedReward();
	}

	// 퀘스트 컬러 판정.
	private Color Get_QuestInfoFontColor()
	{
		// 클리어고 퀘스트 보상을 받은 상태.
		if(dailyQuestData.Check_IsClear() &&  dailyQuestData.Check_ObtainedReward())
		{
			// Claimed takes priority over cleared-but-unclaimed; every other combination falls
			// through to the normal color.
			return obtainedFontColor;
		}
		// 클리어 했지만 퀘스트를 받지 않은 상태.
		else if(dailyQuestData.Check_IsClear() && !dailyQuestData.Check_ObtainedReward())
		{
			return canObtainFontColor;
		}
		else
		{
			return normalFontColor;
		}
	}

	// 보상 획득
	public void Button_ObtainReward()
	{
		// The click sound plays even when no goal is set.
		SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

		// The daily goal wins when both goals are set; a guide quest click does nothing beyond the
		// sound.
		if(dailyQuestData != null)
		{
			Progress_ObtainDailyReward();
		}
		else if(guideQuestData != null)
		{
		}
	}
}
