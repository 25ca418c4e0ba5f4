using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public enum TIME_TYPE
    {
        TIME_FULL = 0, // 시 분 초.
        TIME_HOUR_MIN, // 시 분.
        TIME_MIN_SEC, // 분 초.
        TIME_HOUR, // 시.
        TIME_MIN, // 분.
        TIME_SEC, // 초
    }

    // 타이머 매니저에 대한 스태틱 변수.
    private static TimeManager inst = null;

    // Start Timer
    protected float f_StartTime;

    // Update Timer
    protected bool b_IsTimmer;
    protected float f_Timmer;

    public TimeManager()
    {

    }

    // 타이머 매니저를 가져오는 함수.
    public static TimeManager GetInstance()
    {
        if (inst == null)
        {
            // Creates a host object when none exists; Awake on the new component assigns inst.
            inst = new GameObject("TimeManager").AddComponent<TimeManager>();
        }
        return inst;
    }

    /// <summary>
    /// Every new instance overwrites inst, so the last one awakened becomes the shared one.
    /// </summary>
    private void Awake()
    {
        // Inst를 자기 자신으로 임시 초기화해주기.
        inst = this;

        // 재생중에 Prefab이 사라지지 않도록.
        DontDestroyOnLoad(this);
    }

    // 기능을 어떤 기준으로 만들지 결정되지 않았으니, 일단 FixedUpdate 맞춤으로됨.
    private void FixedUpdate()
    {
        // Counts scaled fixed steps; FixedUpdate stops when timeScale is 0, so both clocks pause
        // too.
        f_StartTime += Time.fixedDeltaTime;

        if (b_IsTimmer)
        {
            f_Timmer -= Time.fixedDeltaTime;
            // Overshoot is discarded and the timer stops at exactly 0.
            if (f_Timmer <= 0.0f)
            {
                EndTimmer();
            }
        }
    }

    // 현재 리얼타임 체크.
    public string IsRealTime(TimeManager.TIME_TYPE eType)
    {
        string strTime = string.Empty;

        switch (eType)
        {
            // hh is the 12-hour clock, so 15:05:10 prints 03:05:10.
            case TIME_TYPE.TIME_FULL: strTime = System.DateTime.Now.ToString("hh:mm:ss"); break;
            case TIME_TYPE.TIME_HOUR_MIN: strTime = System.DateTime.Now.ToString("hh:mm"); break;
            case TIME_TYPE.TIME_MIN_SEC: strTime = System.DateTime.Now.ToString("mm:ss"); break;
            case TIME_TYPE.TIME_HOUR: strTime = System.DateTime.Now.ToString("hh"); break;
            case TIME_TYPE.TIME_MIN: strTime = System.DateTime.Now.ToString("mm"); break;
            case TIME_TYPE.TIME_SEC: strTime = System.DateTime.Now.ToString("ss"); break;
        }
        return strTime;
    }

    // 현재 리얼타임 체크.
    public int IsRealTimeSecond(TimeManager.TIME_TYPE eType)
    {
        int iTime = 0;

        int iHour = System.DateTime.Now.Hour;
        int iMin = System.DateTime.Now.Minute;
        int iSec = System.DateTime.Now.Second;

        switch (eType)
        {
            // Uses the 24-hour hour: 15:05:10 gives 15*3600 + 5*60 + 10 = 54310.
            case TIME_TYPE.TIME_FULL: iTime = iHour * 60 * 60 + iMin * 60 + iSec; break;
            case TIME_TYPE.TIME_HOUR_MIN: iTime = iHour * 60 * 60 + iMin * 60; break;
            case TIME_TYPE.TIME_MIN_SEC: iTime = iMin * 60 + iSec; break;
            case TIME_TYPE.TIME_HOUR: iTime = iHour * 60 * 60; break;
            case TIME_TYPE.TIME_MIN: iTime = iMin * 60; break;
            case TIME_TYPE.TIME_SEC: iTime = iSec; break;
        }
        return iTime;
    }

    // REAL TIME을 String 반환.
    public string IsRealDate()
    {
        // In a custom format, '/' is the current culture's date separator, so the output can
        // differ by locale.
        return System.DateTime.Now.ToString("yyyy/MM/dd");
    }

    // 싱글 턴이 실행되고, 00.00.000으로 Print.
    public string IsStartTime()
    {       
        float fMinute = (int)(f_StartTime / 60.0f);
        float fSecond =  (int)(f_StartTime % 60.0f);
        float fHundredths =  (int)(f_StartTime * 100.0f % 100.0f);

        return string.Format("{0:00} : {1:00} : {2:000}",fMinute, fSecond, fHundredths);
    }

    // 타이머를 특정 시간으로 설정 후 시작하기.
    public void StartTimmer(float fTimmer)
    {
        // Calling this again replaces any remaining time.
        b_IsTimmer = true;
        f_Timmer = fTimmer;
    }

    // 타이머를 강제 초기화 시켜주기.
    public void EndTimmer()
    {
        b_IsTimmer = false;
        f_Timmer = 0.0f;
    }

    // 타이머가 시작한 시간 00.00.000으로 Print.
    public string IsTimmer()
    {
        float fMinute = (int)(f_Timmer / 60.0f);
        float fSecond = (int)(f_Timmer % 60.0f);
        float fHundredths = (int)(f_Timmer * 100.0f % 100.0f);

        return string.Format("{0:00} : {1:00} : {2:000}",
            fMinute, fSecond, fHundredths);
    }
}
