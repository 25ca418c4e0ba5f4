/*
 * Tracks the timed opening of one random box. A box can be opened until opening starts, is opening
 * until its end time passes, and is finished after that. Progress_StartRandomBoxOpen sets the end
 * time to the start time plus the opening minutes. Set_Minutes moves the end time earlier. The gem
 * cost and the time strings are based on the span between now and the end time.
 */
using System;
using UnityEngine;

[Serializable]
public class RandomBox
{
    private int boxID;

    /// <summary>
    /// MinValue means opening hasn't started. MaxValue keeps the end time unreachable until opening
    /// starts.
    /// </summary>
    private DateTime openStartTimer = DateTime.MinValue;
    private DateTime openEndTime = DateTime.MaxValue;

    private bool boxDismantling;

    private readonly float boxOpeningTime;

    public RandomBox(int id, float openTime)
    {
        boxID = id;

        boxDismantling = false;

        boxOpeningTime = openTime;
    }

    public void Set_Minutes(float addMin)
    {
        // Example: with 60 minutes left, addMin 30 leaves 30. A call before opening starts is
        // overwritten when Progress_StartRandomBoxOpen sets the end time.
        openEndTime = openEndTime.AddMinutes(-addMin);
    }

    // 열 수 있는 박스 체크
    public bool Check_CanOpen()
    {
        if (Check_IsOpening()) {
            return false;
        }

        bool check = Check_OpenFinish();

        if (check == true) {
            return false;
        }
        return true;
    }

    // 지금 열고있는 박스인지 채크
    public bool Check_IsOpening()
    {
        return boxDismantling;
    }

    // 박스가 열린사람
    public bool Check_OpenFinish()
    {
        // A box that isn't opening never counts as finished, whatever the end time is.
        if (Check_IsOpening() == false) {
            return false;
        }

        return (DateTime.Now >= openEndTime);
    }

    // 박스 열기 시작
    public void Progress_StartRandomBoxOpen()
    {
        // The first start time is kept, so a repeated call computes the same end time and doesn't
        // restart the timer.
        if (openStartTimer == DateTime.MinValue) {
            openStartTimer = DateTime.Now;
        }

        openEndTime = openStartTimer;
        openEndTime = openEndTime.AddMinutes(boxOpeningTime);

        boxDismantling = true;
    }

    // 박스 젬 구매가격 6분당 1젬
    public int Get_BoxOpenGemCost()
    {
        TimeSpan timeSpan = openEndTime - DateTime.Now;

        // Example: 61 minutes left gives 61/6 = 10.17, rounded up to 11 gems. Once the end time
        // has passed the result is 0 or less and becomes 1.
        int cost = (int)Math.Ceiling((timeSpan.TotalMinutes / 6));
        if (cost <= 0) {
            cost = 1;
        }

        return cost;
    }

    public string Get_LeftTime()
    {
        TimeSpan timeSpan;
        if (!boxDismantling) {
            // Before opening, this shows the full opening time. Example: 90 minutes gives hour 1,
            // minutes 30.
            DateTime boxOpenTime = DateTime.Now.AddMinutes(boxOpeningTime);
            timeSpan = (boxOpenTime - DateTime.Now);
            var hour = (int)(float)timeSpan.TotalMinutes / 60;
            var min = (float)timeSpan.TotalMinutes % 60;
            var sec = timeSpan.Seconds % 3600 % 60;
            return hour.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00");
        }

        timeSpan = (openEndTime - DateTime.Now);
        var hours = timeSpan.Hours % 3600;
        var minutes = timeSpan.Minutes % 3600 % 60;
        var seconds = timeSpan.Seconds % 3600 % 60;
        return hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
    }

    public string Get_LeftSecondTime()
    {
        if (!boxDismantling) {
            DateTime boxOpenTime = DateTime.Now.AddMinutes(boxOpeningTime);
            var timeSpan = (boxOpenTime - DateTime.Now);
            var hour = (int)(float)timeSpan.TotalHours % 60;
            var min = (float)timeSpan.TotalMinutes % 60;
            return hour.ToString("00") + ":" + min.ToString("00") + ":" + "00";
        } else {
            var timeSpan = (openEndTime - DateTime.Now);
            var hour = timeSpan.Hours % 3600;
            var min = timeSpan.Minutes % 3600 % 60;
            var sec = timeSpan.Seconds % 3600 % 60;
            return hour.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00");
        }
    }

    public int Get_BoxID()
    {
        return boxID;
    }
}
