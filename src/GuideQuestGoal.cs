using UnityEngine;

[System.Serializable]
public class GuideQuestGoal : QuestGoal
{
	private int nextGuidQuestKey;	// 다음 가이드 퀘스트 키 밸류.

	/// <summary>
	/// Progress is added first, then clear is tested on the updated amount.
	/// </summary>
	public override void Set_ValueChange(float value)
	{
		base.Set_ValueChange(value);

		// 퀘스트 완료시 
		if(Check_IsClear())
		{
			NextQuestActive();
		}
		else
		{
		}
	}

	// 다음 퀘스트 활성화.
	void NextQuestActive()
	{

	}

}
