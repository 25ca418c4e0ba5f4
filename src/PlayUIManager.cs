/*
 * Drives the in-race UI: it builds one PlayerUI panel per rider, lays them out, and forwards
 * speed, timer, skill input, booster, rank and result updates to the panel at PlayerNum minus one.
 * Every frame it polls skill input and recomputes ranks from dicRaceRankWeight. Goal-ins are
 * recorded once per player in arrival order and written to every panel's result panel, and one
 * shared coroutine later shows results on all panels. The pause, resume, restart, next-stage, quit
 * and home buttons adjust Time.timeScale, the race stopwatch and the ESC binding. Init_PlayUI must
 * run before methods that index playerUIList or use the BGM sources.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DownHillMasters;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class PlayUIManager : MonoBehaviour
{
    #region Singleton

    [Header("UI 관리 스크립트")]
    private static PlayUIManager instance = null;
    private DownHillRider downHillRider;

    public static PlayUIManager Instance {
        get {
            return instance;
        }
    }

    #endregion


    #region inspector

    [SerializeField]
    private GameObject playerUIPrefab;


    [SerializeField]
    private TweenAlpha fadeTexture;

    public GameObject trafficLightPanel;

    #endregion

    #region Field

    private bool bPause = false;
    /// <summary>
    /// Number of riders that have reached the goal so far; the next finisher gets this plus one as
    /// its rank.
    /// </summary>
    private int iResultRankIdx = 0;

    /// <summary>
    /// Panel for PlayerNum n sits at index n - 1, in the order Init_PlayerUISetting created them.
    /// </summary>
    private List<PlayerUI> playerUIList = new List<PlayerUI>();

    public Dictionary<int, PlayerNum> dicPlayerRank = new Dictionary<int, PlayerNum>();

    /// <summary>
    /// Per-player progress weight; UpdateRank ranks a larger weight ahead.
    /// </summary>
    public Dictionary<PlayerNum, double> dicRaceRankWeight = new Dictionary<PlayerNum, double>();
    
    private AudioSource bgm1 = null;
    private AudioSource bgm2 = null;

    private List<double> listDist = new List<double>();
    private List<int> listRank = new List<int>();

    /// <summary>
    /// Holds the result coroutine once started, so later goal-ins or retires do not start a second
    /// one.
    /// </summary>
    private IEnumerator result = null;

    /// <summary>
    /// Players whose goal-in has been processed, used to drop repeated goal-in calls.
    /// </summary>
    private List<PlayerNum> goalInList = new List<PlayerNum>();

    public GameObject popupMenu;
    public RGSK.OpponentControl aiOpponentControl;

    #endregion

    #region Unity Event Method

    private void Awake()
    {
        instance = this;
        downHillRider = FindObjectOfType<DownHillRider>();

        Application.targetFrameRate = 60;

        ItemDB.Set_Load();
        TableManager.GetInstance();
        ItemDB.Get_Instance();
        ItemDB.Init_CharBasicDataInsert();

        dicPlayerRank.Clear();
    }

    // Start is called before the first frame update
    void Start()
    {
        // ESC opens the pause menu; Button_PopupPauseMenu and Button_Return swap this binding back
        // and forth.
        InputManager.Instance().Init_ESCAction(Button_PopupPauseMenu);

    }

    private void Update() {
        // In multiplayer each rider's own skill manager reads that rider's input; otherwise the
        // single character's skill manager is polled.
        if (DownHillRider.Instance.Get_GameMode() == RIDING_GAME_MODE.MULTY_GAME) {
            for(int i = 0; i < DownHillRider.Instance.GetPlayerDataList().Count; ++i) {
                PlayerRaceData playerData = DownHillRider.Instance.GetPlayerDataList()[i];
                playerData.skillManager.UpdateSkillInputMultyPlay(playerData.Get_PlayerNum());
            }
        } else {
            ItemDB.Get_CharacterDB().skillManager.UpdateSkillInput();
        }
        UpdateRank();
    }

    #endregion

    #region PublicMethod

    /// <summary>
    /// Builds the panels for the current rider count, picks background music and applies
    /// single-rider mode UI; the tutorial trigger is turned off in every mode except the tutorial.
    /// </summary>
    public void Init_PlayUI() {
        Init_GameUIBarsInfoList(downHillRider.GetRiderCount());
        Set_BGM();

        SetModeUI();

        if(DownHillRider.Instance.Get_GameMode() != RIDING_GAME_MODE.TUTORIAL) {
            GameObject tutorialTrigger = GameObject.Find("TutorialTrigger");
            if(tutorialTrigger != null) {
                tutorialTrigger.SetActive(false);
            }
        }
    }

    private void Set_BGM() {
        // Roll from 1 to 100: 50 or less plays the first track, above 50 the second, so each is
        // picked about half the time.
        int randBGMIndex = UnityEngine.Random.Range(0, 100) + 1;
        bgm1 = GameObject.Find("AudioBGM").GetComponent<AudioSource>();
        bgm2 = GameObject.Find("AudioBGM2").GetComponent<AudioSource>();

        if (randBGMIndex <= 50) {
            bgm1.gameObject.SetActive(true);
            bgm2.gameObject.SetActive(false);
        } else if (randBGMIndex > 50) {
            bgm1.gameObject.SetActive(false);
            bgm2.gameObject.SetActive(true);
        }

    }


    #region UI
    public void Init_GameUIBarsInfoList(int iPlayerCount)
    {
        Init_PlayerUISetting();
        UIPanelsSetActive(playerUIList, true);
        Init_PlayersUIPanelPosition(playerUIList, iPlayerCount);
    }

    private void Init_PlayerUISetting()
    {
        for (int i = 0; i < DownHillRider.Instance.GetRiderCount(); i++) {

            PlayerUI playerUI = Instantiate(playerUIPrefab).GetComponent<PlayerUI>();
            playerUIList.Add(playerUI);
            playerUI.transform.parent = transform;
            playerUI.transform.localPosition = Vector3.zero;
            playerUI.transform.localScale = Vector3.one;

            playerUI.id = i;

            if(DownHillRider.Instance.GetPlayerData(i) != null) {
                playerUI.SetPlayer(DownHillRider.Instance.GetPlayerData(i));
            }
        }
    }

    /// <summary>
    /// Panels hidden here are shown again by StartPlayTrafficEffect or Progress_TutorialUIActive
    /// for the riders in use.
    /// </summary>
    private void UIPanelsSetActive(List<PlayerUI> panels, bool active)
    {
        for(int i = 0; i < panels.Count; ++i) {
            panels[i].gameObject.SetActive(false);
        }
    }

    private void Init_PlayersUIPanelPosition(List<PlayerUI> panels, int iPlayerCount)
    {
        // One rider gets a full-size centred panel; any other count places the first four panels
        // in four quadrants at half scale, so the list needs at least four entries then.
        if(iPlayerCount == 1) {
            panels[0].gameObject.transform.localPosition = Vector3.zero;
            panels[0].gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        } else {
            Vector3 tScale = new Vector3(0.5f , 0.5f, 0.5f);

            panels[0].gameObject.transform.localPosition = new Vector3(-480f, 270f, 0f);
            panels[0].gameObject.transform.localScale = tScale;

            panels[1].gameObject.transform.localPosition = new Vector3(480f, 270f, 0f);
            panels[1].gameObject.transform.localScale = tScale;

            panels[2].gameObject.transform.localPosition = new Vector3(-480f, -270f, 0f);
            panels[2].gameObject.transform.localScale = tScale;

            panels[3].gameObject.transform.localPosition = new Vector3(480f, -270f, 0f);
            panels[3].gameObject.transform.localScale = tScale;
        }

    }

    public PlayerUI Get_PlayerUI(int key) {
        // An out-of-range index falls back to the first panel instead of throwing.
        try {
            return playerUIList[key];
        } catch {
            return playerUIList[0];
        }
    }

    public PlayerUI Get_PlayerUI(PlayerNum playerNum) {
        try {
            // PlayerNum values start at 1, so for example player 2 maps to index 1.
            return playerUIList[(int) playerNum - 1];
        } catch {
            return playerUIList[0];
        }
    }

    public void BackTitleScene()
    {
        StartCoroutine(GoTitleScene());
    }

    private IEnumerator GoTitleScene()
    {
        // Ghost data, player objects, the game setup object and cameras are cleared before the
        // title scene loads.
        downHillRider.GhostSaveObjMgr.ClearGhostData();
        downHillRider.DestroyPlayerObject();
        downHillRider.DestroyGameStruct();

        CameraMgr.Instance.DestroyAllCamera();

        SceneManager.LoadScene(KeyEnum.GetKeyValue<KEY_SCENE_LIST>(KEY_SCENE_LIST.KEY_TITLE_SCENE));

        yield return null;
    }

    public void SetSpeedLabel(PlayerNum playerNum, int speed)
    {
        playerUIList[(int)playerNum-1].UpdateSpeedLabel(speed);
    }

    public void PlayTrafficEffect()
    {
        StartCoroutine(StartPlayTrafficEffect());
    }

    public void Progress_TutorialUIActive() {
        int playerCount = downHillRider.GetRiderCount();
    
        for (int i = 0; i < playerCount; ++i) {
            playerUIList[i].gameObject.SetActive(true);
        }
    }

    private IEnumerator StartPlayTrafficEffect()
    {
        // All panels are hidden first and then only the panels of active riders shown again.
        int playerCount = downHillRider.GetRiderCount();

        for (int i = 0; i < playerUIList.Count; ++i) {
            playerUIList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < playerCount; ++i) {
            playerUIList[i].gameObject.SetActive(true);
        }

        int itemKey = ItemDB.Get_CharacterDB().usePassiveItem;

        // A nonzero passive item key adds two one-second steps that show and then hide the passive
        // item notice on the first panel before the countdown.
        if (itemKey != 0) {
            yield return new WaitForSeconds(1f);
            playerUIList[0].Progress_UsePassiveItem();
            yield return new WaitForSeconds(1f);
            playerUIList[0].Progress_PassiveNotShow();
        } 

        //Wait for traffic lights UI anim offset
        yield return new WaitForSeconds(0.8f);

        trafficLightPanel.SetActive(true);
        // The countdown object is expected to call EndTrafficGameGo when it ends, starting the
        // course and the riding state.
        trafficLightPanel.GetComponent<TraffocCountMgr>().Progress_CountDownStart();
    }

    public void EndTrafficGameGo()
    {
        FindObjectOfType<CourseMapInfo>().GameStart();
        downHillRider.Set_RacingStateChange(RacingState.Raicng_Riding);
    }

    public void UpdateRaceTimer(int iPlayerCount, long timer)
    {
        if(playerUIList.Count == 0) {
            return;
        }

        long second = 0, minute = 0;

        // The timer is in milliseconds, e.g. 83456 gives 83 s, minute 1, second 23 and hundredths
        // 45, shown as 01:23:45; minutes wrap every hour.
        long totalSecond = timer / 1000;

        minute = (totalSecond % 3600) / 60;
        second = (totalSecond % 3600) % 60;

        long hundredths = timer % 1000;
        hundredths = hundredths / 10;

        string timeText = string.Format("{0:D2}", minute) + ":" + string.Format("{0:D2}", second) + ":"+ string.Format("{0:D2}", hundredths);

        for(int i = 0; i < playerUIList.Count; ++i) {
            // Panels whose rider has finished keep their frozen time.
            if(!playerUIList[i].Check_OwnerGoalIn()) {
                playerUIList[i].SetTimer(timeText);
            }
        }
    }
    
    /// <summary>
    /// Only the human player reports a world clear on first place in grand prix mode and saves a
    /// free-mode record; every caller then gets the shared goal-in handling.
    /// </summary>
    public void Progress_PlayerRaceGoalInUI(PlayerNum playerNum, int bodyId, bool isPlayer ,ResultRank raceRank) {
        if(isPlayer) {
            if (raceRank == ResultRank.Rank_1ST && GameStruct.Instance.Check_GameMode(RIDING_GAME_MODE.WORLD_GRAND_PRIX)) {
                SocialReportInfo.Progress_WorldClearReport(downHillRider.CallGetResultTime(), GameStruct.Instance.woldIndex);
            }

            if(downHillRider.Check_GameMode(RIDING_GAME_MODE.FREE_MODE)) {
                ItemDB.Get_CharacterDB().Set_FreeModeRecord(downHillRider.CallGetResultTime());
            }
        }

        Progress_RaceGoalInUI(playerNum, bodyId);
    }

    public void Progress_RaceGoalInUI(PlayerNum playerNum, int typeID)
    {
        // The finish time is read from the race timer at the moment of the call, in the same
        // minutes:seconds:hundredths format as UpdateRaceTimer.
        long timer = downHillRider.CallGetResultTime();

        long second = 0, minute = 0;

        long hundredths = 0;

        long totalSecond = timer / 1000;

        minute = (totalSecond % 3600) / 60;
        second = (totalSecond % 3600) % 60;

        hundredths = timer % 1000;
        hundredths = hundredths / 10;

        string timeText = string.Format("{0:D2}:{1:D2}:{2:D2}", minute, second, hundredths);

        // 최고기록 저장하기
        if(downHillRider.Check_GameMode(RIDING_GAME_MODE.PVE_4PLAYER)) {
            // The best chapter time is saved before the duplicate check below, so it is written on
            // every call for these three characters.
            switch ((KEY_CHARACTER_LIST)typeID) {
                case KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE:
                case KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE:
                case KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO:
                    ItemDB.Get_CharacterDB().chapterDataContainer.Set_ChapterBestTime(GameStruct.Instance.chapterIndex, timer);
                    break;
            }
        }



        bool firstGoalIn = true;
        for (int i = 0; i < goalInList.Count; ++i) {
            if(goalInList[i] == playerNum) {
                firstGoalIn = false;
            }
        }

        //만약 goalIn 한번이라도 입력 되었으면 return
        if (firstGoalIn == false) {
            return;
        }

        //입력 되지않았으면 Add
        goalInList.Add(playerNum);

        // First finisher gets row 0 and rank 1, second gets row 1 and rank 2, and so on.
        iResultRankIdx++;

        for (int j = 0; j < playerUIList.Count; ++j) {
            try {
                var panelResult = playerUIList[j].Get_ResultUI;
                panelResult.Get_ResultPanel().Init_RiderResultData(iResultRankIdx - 1, playerNum, iResultRankIdx, timeText, typeID);
            } catch {
                continue;
            }
        }

        if (downHillRider.Check_GameMode(RIDING_GAME_MODE.FREE_MODE)) {
            ItemDB.Get_CharacterDB().Set_FreeModeRecord(downHillRider.CallGetResultTime());
        }
    }
    #endregion

    public void Pve4PlayerModeAIRetire() {
        if (result == null) {
            result = Call_ViewResult(10f);
            StartCoroutine(result);
        }
    }

    private IEnumerator Call_ViewResult(float waitTime) {
        // The wait length comes from the rider manager's retire timer.
        yield return new WaitForSeconds(DownHillRider.Instance.GetRetireTimer);

        Progress_ShowRaceResult();
    }

    public void Progress_ShowRaceResult() {
        // Both music sources are silenced, so Set_BGM must have run first.
        bgm1.gameObject.SetActive(false);
        bgm2.gameObject.SetActive(false);

        for (int i = 0; i < playerUIList.Count; i++) {
            playerUIList[i].Progress_ShowRaceResult();
        }
    }

    public void ViewResultUIPlayer(PlayerNum playerNum)
    {

        // The tutorial shows its popup at once; grand prix mode falls through and shows nothing
        // here.
        if(DownHillRider.Instance.Check_GameMode(RIDING_GAME_MODE.TUTORIAL)) {
            playerUIList[(int)playerNum - 1].ShowPopUpResult();
            return;
        }
        
        if (!DownHillRider.Instance.Check_GameMode(RIDING_GAME_MODE.WORLD_GRAND_PRIX))
        {
            // 라스트를 하면서 다른 바퀴의 사람들을 보여주면 UI 가 꼬이니까 마지막 바퀴에 도착한 사람이 도착한 이후로 대충 시간딜레이를 준 다음 모든 사람들을 retire 시키기
            PlayerRaceData data = DownHillRider.Instance.GetPlayerData(playerNum);
            if (result == null) {
                result = Call_ViewResult(10f);
                StartCoroutine(result);
            }

            // With a single rider whose result rank casts to 1, the popup goes to the first panel;
            // otherwise it goes to the finishing player's panel.
            if((downHillRider.iRiderCount == (int)data.Get_ResultRank()) && downHillRider.iRiderCount == 1) {
                playerUIList[0].ShowPopUpResult();
            } else {
                playerUIList[(int)playerNum - 1].ShowPopUpResult();
            }
        }

    }
    #region SkillManager

    /// <summary>
    /// 스킬 입력 스크롤 뷰 보여주기
    /// </summary>
    public void Set_SkillInputSkillScrollView(bool bActive) {
        // Overloads without a PlayerNum always target the first panel, the single-player case.
        playerUIList[0].ShowSkillInput(bActive);
    }

    public void Set_SkillInputSkillScrollView(PlayerNum playerNum ,bool bActive) {
        playerUIList[(int)playerNum -1].ShowSkillInput(bActive);
    }

    /// <summary>
    /// 스킬 입력 
    /// </summary>
    public void Set_AddInputSkillUI(int iKey) {
        playerUIList[0].CreatSkillInputUI(iKey);
    }

    public void Set_AddInputSkillUI(PlayerNum playerNum, int key) {
        playerUIList[(int)playerNum-1].CreatSkillInputUI(key);
    }

    #endregion // SkillManager

    #region GetAndSet

    /// <summary>
    /// 퍼즈 여부 확인 프로퍼티
    /// </summary>
    public bool Check_IsPause {
        get {
            return bPause;
        }
    }
    /// <summary>
    /// 선수 Num 가중치 데이터 가지고 있는지 여부 체크
    /// </summary>
    /// <param name="num"> 체크할 선수 넘 </param>
    /// <returns></returns>
    public bool Check_RaceWeightHaveKey(PlayerNum num) {
        return dicRaceRankWeight.ContainsKey(num);
    }

    public void SetModeUI() {
        //싱글모드가 아님 리턴
        if (downHillRider.GetRiderCount() > 1)
            return;

        //리타이어 모드에선 랭크UI를 끈다
        if(DownHillRider.Instance.Get_GameMode() == RIDING_GAME_MODE.BRAKE_MODE_GAME) {
            playerUIList[0].SetActiveRaceRank(false);
            return;
        }
        //슬라럼 모드라면 UI바꾸기
        if(DownHillRider.Instance.Get_GameMode() == RIDING_GAME_MODE.SLARUM_MODE_GAME) {
            playerUIList[0].SetSlalomUI();
        }
    }

    public void Set_HighSpeedEffect(PlayerNum playerNum, bool active) {
        playerUIList[(int)playerNum - 1].BoosterEffectActive(active);
    }

    #endregion

    public void GamePause(bool bIsPause) {
        bPause = bIsPause;
        if (bPause) {
            // The scale is set near zero rather than to zero, and the race stopwatch stops so
            // paused time is not counted.
            Time.timeScale = 0.00001f;
            downHillRider.sw.Stop();
        }

        else {
            Time.timeScale = 1f;
            // Resuming restarts the stopwatch only while riding, so unpausing before the start or
            // after the race leaves it stopped.
            if (downHillRider.Check_RacingState(RacingState.Raicng_Riding)) {
                downHillRider.sw.Start();
            }
        }

    }

    /// <summary>
    /// 등수 갱신 1등이 8등을 Overtake하면 2등 8등을 스왑할 거임
    /// 그렇게 스왑하고 2등한테 순위가 바뀌었다는 사실을 보냄
    /// </summary>
    public void UpdateRank() {
        // Ranks are computed only in the multi-rider modes.
        if (DownHillRider.Instance.Get_GameMode() != RIDING_GAME_MODE.MULTY_GAME &&
            DownHillRider.Instance.Get_GameMode() != RIDING_GAME_MODE.PVE_4PLAYER &&
            DownHillRider.Instance.Get_GameMode() != RIDING_GAME_MODE.WORLD_GRAND_PRIX)
            return;

        listDist.Clear();
        listRank.Clear();

        for (int i = 0; i < dicRaceRankWeight.Count; i++) {
            // Weights are read by PlayerNum 1 to Count, so the dictionary keys must run from 1
            // without gaps.
            listDist.Add(dicRaceRankWeight[(PlayerNum)(i + 1)]);
            listRank.Add(1);
        }
        //각자 등수 체크하기
        for(int i = 0; i < listDist.Count; ++i) {
            // A rider's rank is one plus the number of riders with a larger weight, so ties share
            // a rank, e.g. weights 10, 30, 30, 5 give ranks 3, 1, 1, 4.
            for(int j = 0; j < listDist.Count; ++j) {
                if(listDist[i] < listDist[j]) {
                    listRank[i]++;
                }
            }
        }

        // Needs at least iRiderCount weights and panels, since both lists are indexed up to the
        // rider count.
        for(int i = 0; i < DownHillRider.Instance.iRiderCount; ++i) {
            playerUIList[i].Get_RacingRank.Refresh_RankInfo(listRank[i]);
        }

    }

    public void SetRankUI() {
        int riderCount = dicRaceRankWeight.Count;

        // Rank UI stays hidden until the race tutorial is finished, except in multiplayer.
        if(!ItemDB.Check_TutorialFinished_Race() && DownHillRider.Instance.Get_GameMode() != RIDING_GAME_MODE.MULTY_GAME) {
            foreach(var item in playerUIList) {
                item.SetActiveRaceRank(false);
            }
        }

        foreach(var item in playerUIList) {
            item.InitRankUI(riderCount);
        }

    }

    public void UpdatePlayerRankUI(ResultRank resultRank, PlayerNum playerNum) {

        // The first player to claim a rank keeps it; later claims for the same rank are ignored.
        if (dicPlayerRank.ContainsKey((int)resultRank)) {
            return;
        }

        dicPlayerRank.Add((int)resultRank, playerNum);
    }

    public void SetRecordRankWeight(PlayerNum playerNum, double weightVal) {

        //체크하고 dicRaceRankWeight 없으면 return
        if (!Check_RaceWeightHaveKey(playerNum)) {
            return;
        }

        //데이터 변경하기
        dicRaceRankWeight[playerNum] = weightVal;
    }

    #endregion

    #region PopUpPanel Button Event

    public void Button_PopupPauseMenu() {

        // The pause menu is blocked until every tutorial is finished.
        if(!ItemDB.Check_TutorialFinished_All()) {
            return;
        }

        // The menu opens only when the race is not ending and the menu is not already open; ESC is
        // rebound to close it.
        if (!downHillRider.Check_RacingState(RacingState.Racing_Ending) && !popupMenu.activeSelf) {
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
            InputManager.Instance().Init_ESCAction(Button_Return);
            popupMenu.SetActive(true);
            this.GamePause(true);
        }
    }

    public void Button_NextStage() {

        // The chosen chapter and stage are stored globally before leaving, then the home path
        // runs.
        GlobalDataManager.GetInstance().goNextStage = true;
        GlobalDataManager.GetInstance().Set_CurrentChapterAndStage(GameStruct.Instance.chapterIndex, GameStruct.Instance.stageIndex);

        Time.timeScale = 1f;
        this.Button_GoHome();
    }

    public void Button_QuitGame() {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        Time.timeScale = 1f;
        Application.Quit();
    }

    public void Button_ReStart() {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        fadeTexture.gameObject.SetActive(true);
        fadeTexture.ResetToBeginning();

        // Time scale is restored because pausing leaves it near zero and the restart would
        // otherwise run frozen.
        Time.timeScale = 1f;

        DownHillRider.Instance.PushRestartGame();
    }

    public void Button_Return() {
        if (popupMenu.gameObject.activeSelf) {
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
            InputManager.Instance().Init_ESCAction(Button_PopupPauseMenu);
            popupMenu.SetActive(false);
            this.GamePause(false);
        }
    }

    public void Button_GoHome() {
        // Unpausing first restores the time scale and ESC state before the scene change.
        this.GamePause(false);
        fadeTexture.gameObject.SetActive(true);
        fadeTexture.ResetToBeginning();
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        Time.timeScale = 1f;
        if (DownHillRider.Instance.Get_GameMode() == RIDING_GAME_MODE.MULTY_GAME) {
            StartCoroutine(DownHillRider.Instance.GoMultyPlayerSettingScene());
        }
        else {
            StartCoroutine(DownHillRider.Instance.GoHomeScene());
        }

        // A leftover scene-transfer object is destroyed so it does not carry into the next scene.
        GameObject loadScene = GameObject.Find("NextSceneInfo");
        if (loadScene != null) {
            Destroy(loadScene);
        }
    }

    #endregion
}
