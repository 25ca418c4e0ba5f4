/// <summary>
/// Routes the player's ad-driven rewards: a timed free box through FreeBox, and three
/// AdRefillAction counters for action-point refills, task refills and box ad skips. Callers pass a
/// TaskRefillPopup.RefillType, and each getter maps it to one counter; every type other than
/// REFILL_AP reads the task counter. Queries for the uses left, the maximum, the waiting time and
/// whether a refill is allowed pass straight through to the counter. The Progress_ methods spend
/// one use.
/// </summary>
[System.Serializable]
public class ADManager
{
    FreeBox freeBox = new FreeBox();
    AdRefillAction actionCardRefill = new AdRefillAction(3);//행동력 충전 3회
    AdRefillAction actionCountRefill = new AdRefillAction(3);//레이스 충전 3회
    AdRefillAction boxAdSkipCount = new AdRefillAction(30);//박스상자 AD 스킵 30회

    public ADManager()
    {

    }

    public bool Check_CanObtain()
    {
        return freeBox.Check_CanObtain();
    }

    public string Get_BoxLeftTime()
    {
        return freeBox.Get_LeftTime();
    }

    public void Refresh_ObtainTime()
    {
        freeBox.Refresh_ObtainTime();
    }

    /// <summary>
    /// REFILL_TASK and any unlisted type both read actionCountRefill, so a new refill type reports
    /// the task counter until it gets its own case.
    /// </summary>
    public int Get_LeftRefill(TaskRefillPopup.RefillType type)
    {
        switch (type)
        {
            case TaskRefillPopup.RefillType.REFILL_AP:
                return actionCardRefill.Get_LeftRefill();
            case TaskRefillPopup.RefillType.REFILL_TASK:
                return actionCountRefill.Get_LeftRefill();
            default:
                return actionCountRefill.Get_LeftRefill();
        }
    }

    public int Get_MaxRefill(TaskRefillPopup.RefillType type)
    {
        switch (type)
        {
            case TaskRefillPopup.RefillType.REFILL_AP:
                return actionCardRefill.Get_MaxRefill();
            case TaskRefillPopup.RefillType.REFILL_TASK:
                return actionCountRefill.Get_MaxRefill();
            default:
                return actionCountRefill.Get_MaxRefill();
        }
    }

    public string Get_RefillLeftTime(TaskRefillPopup.RefillType type)
    {
        switch (type)
        {
            case TaskRefillPopup.RefillType.REFILL_AP:
                return actionCardRefill.Get_LeftTime();
            case TaskRefillPopup.RefillType.REFILL_TASK:
                return actionCountRefill.Get_LeftTime();
            default:
                return actionCountRefill.Get_LeftTime();
        }
    }

    public bool Check_CanRefill(TaskRefillPopup.RefillType type)
    {
        switch (type)
        {
            case TaskRefillPopup.RefillType.REFILL_AP:
                return actionCardRefill.Check_CankRefill();
            case TaskRefillPopup.RefillType.REFILL_TASK:
                return actionCountRefill.Check_CankRefill();
            default:
                return actionCountRefill.Check_CankRefill();
        }
    }

    /// <summary>
    /// Unlike the getters, this has no default case, so a type other than REFILL_AP or REFILL_TASK
    /// spends nothing.
    /// </summary>
    public void Progress_Refilled(TaskRefillPopup.RefillType type)
    {
        switch (type)
        {
            case TaskRefillPopup.RefillType.REFILL_AP:
                actionCardRefill.Progress_Refilled();
                break;
            case TaskRefillPopup.RefillType.REFILL_TASK:
                actionCountRefill.Progress_Refilled();
                break;
        }
    }

    public string Get_BoxAdLeft()
    {
        // Formats the uses left over the maximum; for example, 12 uses left of 30 gives "12/30".
        return string.Format("{0}/{1}", boxAdSkipCount.Get_LeftRefill(), boxAdSkipCount.Get_MaxRefill());
    }

    public void Progress_ShowBoxAD()
    {
        // Each box ad shown spends one of the 30 skip uses, from the same counter that
        // Get_BoxSkipLeft reads.
        boxAdSkipCount.Progress_Refilled();
    }

    public int Get_BoxSkipLeft()
    {
        return boxAdSkipCount.Get_LeftRefill();
    }
}
