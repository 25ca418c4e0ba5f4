/*
 * Holds a character's current task, a count of tasks available per day kept between 0 and 3, and a
 * cooldown end time. Get_Count refills the count to 3 once a day has passed since the last refill,
 * and records the refill as today's midnight. Progress_TaskCountRefresh refills the count to
 * maxCount when progressTime falls on an earlier date. Set_CoolTime sets progressTime, which the
 * cooldown checks then read.
 */
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;
using UnityEngine;

[Serializable]
public class TaskData
{
    public int iCurTaskID;
    public List<int> taskIdList = new List<int>();

    [Range(0, 3)]
    private int currentCount;
    public int maxCount = 3;

    public float coolTime;
    public DateTime progressTime;

    [OptionalField]
    public DateTime prevRefillTime = DateTime.MinValue;
    [OptionalField]
    public bool todayRefill;

    public TaskData()
    {
    }

    public TaskData(int taskID)
    {
        iCurTaskID = taskID;
    }

    public int Get_Count()
    {
        if (prevRefillTime.AddDays(1) <= DateTime.Now) {
            Set_Count(3);
            todayRefill = true;
            // Example: a refill at 15:00 records today's 00:00, so the next refill happens at the
            // next midnight and not at 15:00.
            prevRefillTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
        }

        if (currentCount < 0) {
            currentCount = 0;
        } else if (currentCount > 3) {
            currentCount = 3;
        }

        return currentCount;
    }

    public void Set_Count(int amount)
    {
        currentCount = amount;

        if (currentCount > 3) {
            currentCount = 3;
        } else if (currentCount < 0) {
            currentCount = 0;
        }
    }

    // 그리드 초기화 날짜 리프레쉬
    public void Progress_TaskCountRefresh()
    {
        if (progressTime.Date < DateTime.Now.Date) {
            progressTime = DateTime.Now;
            // This skips Set_Count's clamp. A maxCount above 3 is clamped on the next Get_Count.
            currentCount = maxCount;
        }
    }

    public int Get_TaskIdx()
    {
        return iCurTaskID;
    }

    public HOME_ROOM Get_Room()
    {
        int taskTpye = TableManager.GetInstance().GetCharTaskData(Get_TaskIdx()).iTaskTpye;
        return TableManager.GetInstance().Get_Room(taskTpye);
    }

    public void Set_CoolTime(float time)
    {
        coolTime = time;
        progressTime = DateTime.Now.ToLocalTime();
        progressTime = progressTime.AddMinutes(coolTime);
    }

    // 퀘스트 끝났는지
    public bool Check_CoolTimeIsDone()
    {
        TimeSpan timeLeft = progressTime - DateTime.Now.ToLocalTime();
        // Every component must be 0 or less. Example: with 30 seconds left, Seconds is 30, so the
        // result is false.
        return timeLeft.Minutes <= 0 && timeLeft.Seconds <= 0 && timeLeft.Hours <= 0 && timeLeft.Days <= 0;
    }

    public float Get_CoolTime()
    {
        TimeSpan timeLeft = progressTime - DateTime.Now.ToLocalTime();
        // The result becomes negative once the cooldown has passed.
        return (float)timeLeft.TotalSeconds;
    }
}
