/*
 * Tracks a daily attendance reward as a day within a week and a week capped at 3; checkTime is
 * stamped at midnight, so a new day opens at the next midnight.
 */
using System;

[System.Serializable]
public class AttendanceCheck
{
    public int week;
    public int obtainDay;

    DateTime checkTime = DateTime.MinValue;

    public AttendanceCheck()
    {

    }

    public bool Check_NewDay()
    {
        return checkTime.AddDays(1) <= DateTime.Now;
    }

    public void Set_NewDay()
    {
        checkTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
    }

    public void Progress_NextDay()
    {
        obtainDay++;
        // Day 6 advances to 7, wraps to 0 and moves the week on; from week 3 the week stays 3.
        if (obtainDay >= 7)
        {
            obtainDay = 0;
            week++;
            if (week >= 4)
            {
                week = 3;
            }
        }
        Set_NewDay();
    }

    public int Get_Day()
    {
        return obtainDay >= 8 ? 0 : obtainDay;
    }

    public int Get_Week()
    {
        return week >= 4 ? 3 : week;
    }
}
