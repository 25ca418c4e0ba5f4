using UnityEngine;

[System.Serializable]
// 53. GDD_으르렁 상자
public class FreeBox
{
    // 정해진 오픈 날짜
    private System.DateTime obtainTime = System.DateTime.MinValue;

    // 현재 오픈 가능한지 확인
    public bool Check_CanObtain()
    {
        // 5분 경과 시 true
        return obtainTime.AddMinutes(5) <= System.DateTime.Now;
    }

    // 무료 11연차 남은 시간
    public string Get_LeftTime()
    {
        // Remaining span to the 5-minute mark; for example, 4 min 30 s left prints 00:04:30.
        System.TimeSpan leftTime = (obtainTime.AddMinutes(5) - System.DateTime.Now);

        float LeftHour = (leftTime.Hours % 3600);
        float LeftMinute = (leftTime.Minutes % 3600) % 60;
        float LeftSecond = (leftTime.Seconds % 3600) % 60;

        return LeftHour.ToString("00") + ":" + LeftMinute.ToString("00") + ":" + LeftSecond.ToString("00");
    }

    // 타이머 맞추기.
    public void Refresh_ObtainTime()
    {
        // Restarts the 5-minute wait from the local clock; until the first call, MinValue keeps
        // the box open.
        obtainTime = System.DateTime.Now;
    }
}
