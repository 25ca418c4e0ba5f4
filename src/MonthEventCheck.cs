/*
 * Tracks a monthly purchase and a "don't show today" choice, each stored as a truncated date, so
 * the checks turn true on the next month's first day or at the next midnight.
 */
using System;

[System.Serializable]
public class MonthEventCheck
{
    public bool purched = false;

    DateTime purchedTime = DateTime.MinValue;
    DateTime dontShowTime = DateTime.MinValue;

    public MonthEventCheck()
    {

    }

    public bool Check_NewMonth()
    {
        return purchedTime.AddMonths(1) <= DateTime.Now;
    }

    public bool Check_Purched()
    {
        return purched;
    }

    public void Progress_Purch()
    {
        this.purchedTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 0, 0, 0);
        this.purched = true;
    }

    public void Progress_DontShowDay()
    {
        dontShowTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
    }

    public void Progress_ShowDay()
    {
        // Resetting to MinValue makes Check_ShowDay true at once.
        dontShowTime = DateTime.MinValue;
    }

    public bool Check_ShowDay()
    {
        return dontShowTime.AddDays(1) <= DateTime.Now;
    }
}
