/*
 * Fills the profile statistics popup. Refresh_Popup activates it, fetches the character DB once
 * and passes it to each panel's Refresh_Info. The free-mode panel is the exception and reads its
 * record from ItemDB itself. Each panel turns stored counters into label text and ring fill
 * amounts. Every rate is guarded against a zero total, so an empty profile shows 0 and 0.0%
 * instead of dividing by zero.
 */
using ProjectDefine;
using UnityEngine;

public class ProfileStatistics : MonoBehaviour
{
    [Header("통계 관리 스크립트들")]
    [SerializeField] private StatisticsRace statisticsRace;
    [SerializeField] private StatisticsWGP statisticsWGP;
    [SerializeField] private StatisticsSkill statisticsSkill;
    [SerializeField] private StatisticsTask statisticsTask;
    [SerializeField] private StatisticsFreeMode statisticsFreeMode;

    // 프로필 클릭 시 SetActive 되어 준비.
    public void Refresh_Popup()
    {
        gameObject.SetActive(true);

        var charDB = ItemDB.Get_CharacterDB();
        statisticsRace.Refresh_Info(charDB);
        statisticsWGP.Refresh_Info(charDB);
        statisticsSkill.Refresh_Info(charDB);
        statisticsTask.Refresh_Info(charDB);
        statisticsFreeMode.Refresh_BestTime();
    }


    // 버튼 연결.
    public void Button_Close()
    {
        gameObject.SetActive(false);
    }

}

public class StatisticsRace : MonoBehaviour
{
    [Header("레이스 카운트")]
    [SerializeField] private UILabel totalCount;
    [Header("승리 비율")]
    [SerializeField] private UILabel winRate;
    [Header("레이스 서클")]
    [SerializeField] private UISprite circle1st;
    [SerializeField] private UISprite circle2nd;
    [SerializeField] private UISprite circle3rd;
    [SerializeField] private UISprite circle4th;

    private CharacterDB charDB;


    /// <summary>
    /// Caches the DB for the private rate helpers below, which read charDB and so must run after
    /// this assignment.
    /// </summary>
    public void Refresh_Info(CharacterDB tCharDB)
    {
        charDB = tCharDB;
        var _totalRace = (int)charDB.Get_StatisticsData(E_STATISTICS_KEY.KEY_RACE_TOTAL);

        // Fills are cumulative. With 10 races, 3 firsts, 2 seconds and 1 third, the fills are 0.3,
        // 0.5 and 0.6, and circle4th stays at 1, which leaves 0.4 beyond the third ring.
        var _1st = Get_CircleRate(E_STATISTICS_KEY.KEY_RACE_1st, _totalRace);
        var _2nd = Get_CircleRate(E_STATISTICS_KEY.KEY_RACE_2nd, _totalRace) + _1st;
        var _3rd = Get_CircleRate(E_STATISTICS_KEY.KEY_RACE_3rd, _totalRace) + _2nd;

        totalCount.text = _totalRace.ToString();
        // Win rate is printed with one decimal: 3 wins in 10 races prints 30.0%.
        winRate.text = string.Format("{0:f1}%", Get_WinRate(_totalRace));

        circle1st.fillAmount = _1st;
        circle2nd.fillAmount = _2nd;
        circle3rd.fillAmount = _3rd;
        circle4th.fillAmount = 1f;
    }


    private float Get_WinRate(int totalRace)
    {
        var _1st = (int)charDB.Get_StatisticsData(E_STATISTICS_KEY.KEY_RACE_1st);
        // Both counts are cast to float before dividing, so 1 win in 3 races gives 33.3 rather
        // than integer 0.
        return (totalRace == 0) ? 0f : ((float)_1st / (float)totalRace) * 100f;
    }
    /// <summary>
    /// Share of key in totalRace, or 0 when there are no races.
    /// </summary>
    private float Get_CircleRate(E_STATISTICS_KEY key, int totalRace)
    {
        return (totalRace == 0) ? 0f : charDB.Get_StatisticsData(key) / totalRace;
    }
}


public class StatisticsWGP : MonoBehaviour
{
    [SerializeField] private UILabel totalCount;
    [SerializeField] private UILabel winRate;
    [SerializeField] private UISprite circleWin;
    [SerializeField] private UISprite circleLose;

    private CharacterDB charDB;

    public void Refresh_Info(CharacterDB tCharDB)
    {
        charDB = tCharDB;
        var _totalRace = (int)charDB.Get_StatisticsData(E_STATISTICS_KEY.KEY_WGP_TOTAL);

        // The win share uses the same zero-total guard, so with no WGP entries the win ring is
        // empty while the lose ring below stays full.
        var _win = Get_CircleRate(E_STATISTICS_KEY.KEY_WGP_WIN, _totalRace);

        totalCount.text = _totalRace.ToString();
        winRate.text = string.Format("{0:f1}%", Get_WinRate(_totalRace));

        circleWin.fillAmount = _win;
        circleLose.fillAmount = 1f;
    }

    private float Get_WinRate(int totalRace)
    {
        var _1st = (int)charDB.Get_StatisticsData(E_STATISTICS_KEY.KEY_WGP_WIN);
        return (totalRace == 0) ? 0f : ((float)_1st / (float)totalRace) * 100f;
    }
    private float Get_CircleRate(E_STATISTICS_KEY key, int totalRace)
    {
        return (totalRace == 0) ? 0f : charDB.Get_StatisticsData(key) / totalRace;
    }
}

public class StatisticsSkill : MonoBehaviour
{
    [SerializeField] private UILabel totalCount;
    [SerializeField] private UILabel successCount;
    [SerializeField] private UISprite successCircle;
    [SerializeField] private UISprite loseCircle;

    private CharacterDB charDB;


    public void Refresh_Info(CharacterDB tCharDB)
    {
        charDB = tCharDB;
        var _totalSkillTry = (int)charDB.Get_StatisticsData(E_STATISTICS_KEY.KEY_SKILL_USE_TOTAL);
        // Success share of skill uses, returned as a 0 to 1 fill and 0 when no skill has been
        // used.
        var _successRate = Get_CircleRate(E_STATISTICS_KEY.KEY_SKILL_SUCCES, _totalSkillTry);

        totalCount.text = _totalSkillTry.ToString();
        // Same figure as a percentage with one decimal; 4 successes in 5 uses prints 80.0%.
        successCount.text = string.Format("{0:f1}%", Get_SuccesRate(_totalSkillTry));

        successCircle.fillAmount = _successRate;
        loseCircle.fillAmount = 1f;
    }


    private float Get_CircleRate(E_STATISTICS_KEY key, int totalSkillTry)
    {
        return (totalSkillTry == 0) ? 0f : charDB.Get_StatisticsData(key) / totalSkillTry;
    }
    private float Get_SuccesRate(int totalSkillTry)
    {
        var _success = (int)charDB.Get_StatisticsData(E_STATISTICS_KEY.KEY_SKILL_SUCCES);
        return (totalSkillTry == 0) ? 0f : ((float)_success / (float)totalSkillTry) * 100f;
    }
}

public class StatisticsTask : MonoBehaviour
{
    [SerializeField] private UILabel officeCount;
    [SerializeField] private UILabel gymCount;
    [SerializeField] private UILabel homeCount;

    /// <summary>
    /// Three task counters are each truncated to int before display. Nothing is divided, so no zero
    /// guard is needed.
    /// </summary>
    public void Refresh_Info(CharacterDB charDB)
    {
        var _count = (int)charDB.Get_StatisticsData(E_STATISTICS_KEY.KEY_TASK_OFFICE);
        officeCount.text = _count.ToString();
        _count = (int)charDB.Get_StatisticsData(E_STATISTICS_KEY.KEY_TASK_GYM);
        gymCount.text = _count.ToString();
        _count = (int)charDB.Get_StatisticsData(E_STATISTICS_KEY.KEY_TASK_HOME);
        homeCount.text = _count.ToString();
    }
}

public class StatisticsFreeMode : MonoBehaviour
{
    [SerializeField] private UILabel bestRecord;

    public void Refresh_BestTime()
    {
        // The record is read straight from ItemDB rather than from the DB passed to the other
        // panels. It uses the same bracketed format as the free-mode popup.
        bestRecord.text = $"[{ItemDB.Get_CharacterDB().Get_FreeModeRecord()}]";
    }
}
