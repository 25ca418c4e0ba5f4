/*
 * Fixed refills: five action points through ItemDB, or 3 passed to a task's count change.
 */
using UnityEngine;

public class RefillManager
{
	public void Porgress_ActionPointRefill()
	{
		ItemDB.Progress_ObtainMoneyType( TYPE_KEY.RESOURCE_ACTION_POINT, 5, false);
	}

	public void Progress_TaskPointRefill(HomeTaskInfo refillTask)
	{
		refillTask.Set_CountChange(3);
	}
}
