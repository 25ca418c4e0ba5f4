using UnityEngine;

[System.Serializable]
// 49. GDD_보충동력 클래스
public class AdRefillAction
{
    // 최대 횟수 상수
    private int maxRefill;
    // 오늘 남은 횟수
    private int todayLeft;
    // 정비시간 초기화 필요
    private System.DateTime obtainTime = System.DateTime.MinValue;

    /// <summary>
    /// todayLeft stays 0 until Process_Refill first runs; MinValue makes that first run refill.
    /// </summary>
    public AdRefillAction(int tMaxRefill)
    {
        maxRefill = tMaxRefill;
    }

    // 남은 오픈가능 횟수 확인
    public int Get_LeftRefill()
    {
        Process_Refill();
        return todayLeft;
    }

    // 일일 최대 횟수 확인
    public int Get_MaxRefill()
    {
        return maxRefill;
    }

    // [~] 까지 남은 시간
    public string Get_LeftTime()
    {
        System.TimeSpan leftTime = (obtainTime.AddDays(1) - System.DateTime.Now);
        float LeftHour = (leftTime.Hours % 3600);
        float LeftMinute = (leftTime.Minutes % 3600) % 60;
        float LeftSecond = (leftTime.Seconds % 3600) % 60;

        return LeftHour.ToString("00") + ":" + LeftMinute.ToString("00") + ":" + LeftSecond.ToString("00");
    }

    // 시간 판별 이후 횟수 갱신 판별
    public bool Process_Refill()
    {
        if(obtainTime.AddDays(1) <= System.DateTime.Now)
        {
            todayLeft = maxRefill;
            // Anchors to local midnight, so the next refill lands at the next midnight; a refill
            // at 15:20 resets again at 00:00.
            obtainTime = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 0, 0, 0);
            return true;
        }
        return false;
    }

    // 횟수 차감
    public void Progress_Refilled()
    {
        // No lower bound here; Check_CankRefill is the guard.
        todayLeft--;
    }

    // 횟수 확인
    public bool Check_CankRefill()
    {
        // Uses the count from the last Process_Refill; a day change is not applied here.
        return todayLeft > 0;
    }
}
