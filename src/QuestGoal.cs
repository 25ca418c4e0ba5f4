using UnityEngine;

/// <summary>
/// Base quest progress. Amounts accumulate with no cap, and the base clear check is always false.
/// </summary>
[System.Serializable]
public class QuestGoal : IReciver
{
	protected float currentAmount;			// 현재까지 달성도.
	protected bool	obtainReward = false;				// 보상을 획득 했는지 여부.

	// 클리어검사.
	public virtual bool Check_IsClear()
	{
		return false;
	}

	// 퀘스트 진행상태 갱신.
	public void Add_CurrentValue(float value)
	{
		// No clamping: negative values lower the amount and large ones overshoot the goal.
		currentAmount += value;
	}

	// 퀘스트 진행상태 갱신.
	public virtual void Set_ValueChange(float value)
	{
		Add_CurrentValue(value);
	}

	// 보상 획득.
	public virtual void Progress_ObtainReward()
	{
		
	}

	public bool Check_ObtainedReward()
	{
		return obtainReward;
	}
}
