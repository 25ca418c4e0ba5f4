using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Defines;
using RGSK;

/// <summary>
/// Race director of the race scene ("Santorini"). Once the course is loaded it creates the riders
/// from their prefabs at the course's start positions (the human racers from
/// GameStruct.startPlayerInfo, then the AI: three in PVE_4PLAYER, the boss in WORLD_GRAND_PRIX),
/// and it keeps the racing state, the race stopwatch and the finishing order. When every human
/// has finished, the racers still on the course retire after GetRetireTimer seconds.
/// </summary>
public class DownHillRider : UnitySingleton<DownHillRider>
{
    [SerializeField] private float retireTimer = 10f;

    private RacingState racingState = RacingState.Racing_Start;
    private readonly List<PlayerRaceData> playerDataList = new List<PlayerRaceData>();
    private readonly Dictionary<PlayerNum, OpponentControl> aiRacers = new Dictionary<PlayerNum, OpponentControl>();
    private readonly Dictionary<PlayerNum, AIData> aiDatas = new Dictionary<PlayerNum, AIData>();
    private readonly Dictionary<PlayerNum, ResultRank> finishRanks = new Dictionary<PlayerNum, ResultRank>();
    private int iFinishCount;
    private bool bRetireStarted;

    /// <summary> Item number N of skill ID 209000NN for each SteveSkill (Steve_Skill.cs key table). </summary>
    private static readonly int[] skillItemNo = { 0, 3, 1, 5, 4, 2, 6, 8, 9, 7, 10 };

    #region Property
    /// <summary> Number of human racers (one HUD panel and camera each). </summary>
    public int iRiderCount { get; private set; }

    /// <summary> Race clock; runs while riding, paused with the game. </summary>
    public RaceStopwatch sw { get; } = new RaceStopwatch();

    public GhostSaveObjMgr GhostSaveObjMgr { get; } = new GhostSaveObjMgr();

    /// <summary> Seconds from the last human finish to the retire of the others and the result. </summary>
    public float GetRetireTimer { get => retireTimer; }
    #endregion

    #region Setup
    private IEnumerator Start()
    {
        // The course scene is loaded additively after this one.
        CourseMapInfo course;
        while ((course = FindObjectOfType<CourseMapInfo>()) == null)
        {
            yield return null;
        }
        WaypointCircuit circuit = FindObjectOfType<WaypointCircuit>();
        PlayUIManager playUI = PlayUIManager.Instance;
        GameStruct gameStruct = GameStruct.Instance;

        // The tutorial is entered without registering a start player.
        gameStruct.AddStartPlayer(PlayerNum.Player_Num1, 0);
        List<PlayerNum> humans = new List<PlayerNum>(gameStruct.startPlayerInfo.Keys);
        humans.Sort();
        iRiderCount = humans.Count;
        foreach (PlayerNum num in humans)
        {
            Init_Player(num, course.GetStartPosition(gameStruct.startPlayerInfo[num]), circuit);
            playUI.dicRaceRankWeight[num] = 0;
        }

        bool grandPrix = Check_GameMode(RIDING_GAME_MODE.WORLD_GRAND_PRIX);
        int aiCount = Check_GameMode(RIDING_GAME_MODE.PVE_4PLAYER) ? 4 - iRiderCount : (grandPrix ? 1 : 0);
        for (int i = 1; i <= aiCount; i++)
        {
            // PVE opponents are the chapter's AIData rows 24000000 + chapter * 100 + slot (1..3).
            int key = grandPrix ? GlobalDataManager.GetInstance().iEnemyCharIdx : 24000000 + gameStruct.Get_ChapterIndex() * 100 + i;
            AIData data = TableManager.GetInstance().GetAIData(key);
            if (data == null)
            {
                continue;
            }
            PlayerNum num = (PlayerNum)(iRiderCount + aiRacers.Count + 1);
            OpponentControl ai = Instantiate(Resources.Load(data.Get_AIPrefabPath()) as GameObject).GetComponent<OpponentControl>();
            ai.name = data.aiName;
            ai.Set_AIPlayerNum(num);
            ai.Init_AiData(data, course.GetStartPosition((int)num - 1));
            if (circuit != null)
            {
                ai.Set_AIPath(circuit);
            }
            aiRacers.Add(num, ai);
            aiDatas.Add(num, data);
            playUI.dicRaceRankWeight[num] = 0;
        }

        playUI.Init_PlayUI();
        playUI.SetRankUI();
        CameraMgr.Instance.FlexibleCameraSetRect(iRiderCount);
    }

    /// <summary> Creates one human racer's bike and runner from the character's prefabs. </summary>
    private void Init_Player(PlayerNum num, Transform startPosition, WaypointCircuit circuit)
    {
        CharacterDB db = ItemDB.Get_CharacterDB();
        string riderPath = StrRiderModelPath.SteveRiderSetup, runnerPath = StrRiderModelPath.SteveRunnerSetup;
        if (db.bodyID == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO)
        {
            riderPath = StrRiderModelPath.DevitoRiderSetup;
            runnerPath = StrRiderModelPath.DevitoRunnerSetup;
        }
        else if (db.bodyID == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE)
        {
            riderPath = StrRiderModelPath.MarieRiderSetup;
            runnerPath = StrRiderModelPath.MarieRunnerSetup;
        }
        // Multiplayer racers wear the cloth table row of their number; others their own gear.
        int clothIdx = Check_GameMode(RIDING_GAME_MODE.MULTY_GAME) ? (int)num : -1;

        RiderControll rider = Instantiate(Resources.Load(riderPath) as GameObject).GetComponent<RiderControll>();
        RunnerControll runner = Instantiate(Resources.Load(runnerPath) as GameObject).GetComponent<RunnerControll>();
        runner.Init_Player(this, num, clothIdx);
        rider.Init_PlayerParts(startPosition, num, (int)num, clothIdx);
        InGameStatData stat = new InGameStatData(db);
        rider.Init_LvPerInGameStat(stat);
        runner.Init_LvPerInGameStat(stat);
        if (circuit != null)
        {
            rider.GetComponent<ProgressTracker>().SetCircuit(circuit);
        }
        playerDataList.Add(new PlayerRaceData(num, db.bodyID, rider, runner));

        CamBasePos camBase = CameraMgr.Instance.GetCamBasePos(num);
        camBase.InitCamBasePos(num);
        camBase.SetTarget(RideMode.RideBike);
    }
    #endregion

    private void Update()
    {
        if (racingState == RacingState.Raicng_Riding)
        {
            PlayUIManager.Instance.UpdateRaceTimer(iRiderCount, CallGetResultTime());
        }
    }

    #region Mode and state
    public RIDING_GAME_MODE Get_GameMode()
    {
        return GameStruct.Instance.mode;
    }

    public bool Check_GameMode(RIDING_GAME_MODE mode)
    {
        return Get_GameMode() == mode;
    }

    public bool Check_RacingState(RacingState state)
    {
        return racingState == state;
    }

    /// <summary>
    /// Riding starts the clock (the first time, after the countdown, also every racer); any other
    /// state stops it.
    /// </summary>
    public void Set_RacingStateChange(RacingState state)
    {
        RacingState before = racingState;
        racingState = state;
        if (state != RacingState.Raicng_Riding)
        {
            sw.Stop();
            return;
        }
        sw.Start();
        if (before != RacingState.Racing_Start)
        {
            return;
        }
        foreach (PlayerRaceData player in playerDataList)
        {
            player.GetRider.Progress_StartRacing();
        }
        foreach (OpponentControl ai in aiRacers.Values)
        {
            ai.Progress_StartRacing();
        }
    }

    /// <summary> Race time in milliseconds. </summary>
    public long CallGetResultTime()
    {
        return sw.ElapsedMilliseconds;
    }
    #endregion

    #region Racers
    public int GetRiderCount()
    {
        return iRiderCount;
    }

    public List<PlayerRaceData> GetPlayerDataList()
    {
        return playerDataList;
    }

    /// <summary> The human racer with that number, or null (an AI or an unused number). </summary>
    public PlayerRaceData GetPlayerData(PlayerNum num)
    {
        return playerDataList.Find(p => p.Check_PlayerNum(num));
    }

    /// <summary> The human racer at that 0-based index, or null. </summary>
    public PlayerRaceData GetPlayerData(int index)
    {
        return index >= 0 && index < playerDataList.Count ? playerDataList[index] : null;
    }

    public bool IsRetirePlayer(PlayerNum num)
    {
        PlayerRaceData player = GetPlayerData(num);
        ResultRank rank;
        return player != null ? player.Check_ResultRank(ResultRank.Rank_Retire)
            : finishRanks.TryGetValue(num, out rank) && rank == ResultRank.Rank_Retire;
    }

    /// <summary> Boost an AI gets for a landed trick: the trick's first-tier skill power. </summary>
    public float Get_SkillBoostEnergy(SteveSkill skill)
    {
        SkillBuyPointData data = TableManager.GetInstance().GetSkillBuyPointData(20900000 + skillItemNo[(int)skill]);
        return data == null ? 0f : data.iGetSkillPower1St;
    }

    /// <summary> An AI crossed the finish line: it takes the next place and wins if first. </summary>
    public void AIGoalIn(PlayerNum num)
    {
        if (finishRanks.ContainsKey(num) || !aiRacers.ContainsKey(num))
        {
            return;
        }
        ResultRank rank = Progress_Finish(num);
        aiRacers[num].Set_ResultRank(rank);
        aiRacers[num].Set_Winnder(rank == ResultRank.Rank_1ST);
    }

    /// <summary>
    /// Records a finisher and gives its place. Once every human is in, the result is scheduled
    /// and the race ends, at once if everyone is in, else when the others retire.
    /// </summary>
    internal ResultRank Progress_Finish(PlayerNum num)
    {
        ResultRank rank = (ResultRank)(++iFinishCount);
        finishRanks[num] = rank;
        if (!playerDataList.TrueForAll(p => finishRanks.ContainsKey(p.Get_PlayerNum())))
        {
            return rank;
        }
        if (Check_GameMode(RIDING_GAME_MODE.TUTORIAL))
        {
            // The race tutorial is done (saved): the next start goes on to the character select.
            ItemDB.Set_TutorialVersion((int)ETUTORIAL_VERSION.EQUIPMENT);
        }
        if (aiRacers.Count > 0)
        {
            PlayUIManager.Instance.Pve4PlayerModeAIRetire();
        }
        if (finishRanks.Count == playerDataList.Count + aiRacers.Count)
        {
            Set_RacingStateChange(RacingState.Racing_Ending);
        }
        else if (!bRetireStarted)
        {
            bRetireStarted = true;
            StartCoroutine(Progress_RetireRiders());
        }
        return rank;
    }

    /// <summary> The AI still racing retire ("--:--:--" result rows) and the race ends. </summary>
    private IEnumerator Progress_RetireRiders()
    {
        yield return new WaitForSeconds(retireTimer);
        foreach (KeyValuePair<PlayerNum, OpponentControl> ai in aiRacers)
        {
            if (finishRanks.ContainsKey(ai.Key))
            {
                continue;
            }
            finishRanks[ai.Key] = ResultRank.Rank_Retire;
            ai.Value.Set_Winnder(false);
            PlayUIManager.Instance.Progress_RaceGoalInUI(ai.Key, aiDatas[ai.Key].iAIIndex);
        }
        Set_RacingStateChange(RacingState.Racing_Ending);
    }
    #endregion

    #region Leaving the race
    public void DestroyPlayerObject()
    {
        foreach (PlayerRaceData player in playerDataList)
        {
            Destroy(player.GetRider.gameObject);
            Destroy(player.GetRunner.gameObject);
        }
        foreach (OpponentControl ai in aiRacers.Values)
        {
            Destroy(ai.gameObject);
        }
    }

    public void DestroyGameStruct()
    {
        GameStruct gameStruct = FindObjectOfType<GameStruct>();
        if (gameStruct != null)
        {
            Destroy(gameStruct.gameObject);
        }
        GameStruct.Instance = null;
    }

    /// <summary> Plays the same race again: the race scene and its course are reloaded. </summary>
    public void PushRestartGame()
    {
        Progress_LeaveRace();
        string course = Check_GameMode(RIDING_GAME_MODE.TUTORIAL)
            ? KeyEnum.GetKeyValue(KEY_SCENE_LIST.KEY_TUTORIAL_SCENE) : GlobalDataManager.GetInstance().miniMapName;
        SceneManager.LoadScene("Santorini");
        SceneManager.LoadScene(course, LoadSceneMode.Additive);
    }

    public IEnumerator GoHomeScene()
    {
        Progress_LeaveRace();
        SceneManager.LoadScene(KeyEnum.GetKeyValue(KEY_SCENE_LIST.KEY_HOME_SCENE));
        yield return null;
    }

    /// <summary> Multiplayer players go back to choosing their riders (the select scene). </summary>
    public IEnumerator GoMultyPlayerSettingScene()
    {
        Progress_LeaveRace();
        SceneManager.LoadScene(KeyEnum.GetKeyValue(KEY_SCENE_LIST.KEY_SELECT_SCENE));
        yield return null;
    }

    public IEnumerator GoTitleScene()
    {
        Progress_LeaveRace();
        DestroyGameStruct();
        CameraMgr.Instance.DestroyAllCamera();
        SceneManager.LoadScene(KeyEnum.GetKeyValue(KEY_SCENE_LIST.KEY_TITLE_SCENE));
        yield return null;
    }

    /// <summary> Leaving the race: the save written, normal time again, ghost data and racers gone. </summary>
    private void Progress_LeaveRace()
    {
        ItemDB.Progress_Save();
        Time.timeScale = 1f;
        GhostSaveObjMgr.ClearGhostData();
        DestroyPlayerObject();
    }
    #endregion
}

/// <summary>
/// The race clock: like System.Diagnostics.Stopwatch, it counts real time (not scaled game time)
/// while started.
/// </summary>
public class RaceStopwatch
{
    private float startedAt;
    private float elapsed;

    public bool IsRunning { get; private set; }

    public long ElapsedMilliseconds { get => (long)((elapsed + (IsRunning ? Time.realtimeSinceStartup - startedAt : 0f)) * 1000f); }

    public void Start()
    {
        if (!IsRunning)
        {
            IsRunning = true;
            startedAt = Time.realtimeSinceStartup;
        }
    }

    public void Stop()
    {
        if (IsRunning)
        {
            elapsed += Time.realtimeSinceStartup - startedAt;
            IsRunning = false;
        }
    }
}
