/*
 * Stores a cooldown's finish time and reports whether it has passed and how many seconds are left.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class TaskCoolTimeData
{
    DateTime finishTime;
    public TaskCoolTimeData(float time)
    {
        finishTime = DateTime.Now.ToLocalTime().AddSeconds(time);
    }

    public bool Check_CoolTimeIsDone()
    {
        TimeSpan timeDiff = finishTime - DateTime.Now.ToLocalTime();
        return timeDiff.TotalSeconds <= 0;
    }

    public float Get_CoolTime()
    {
        TimeSpan timeDiff = finishTime - DateTime.Now.ToLocalTime();
        // Goes negative after the finish; for example, with 60 seconds given and 70 passed, it
        // returns -10.
        return (float)timeDiff.TotalSeconds;
    }
}
