/*
 * Runs the home screen of the game. It builds the rotating house for the chosen character, the
 * menu buttons for each room, the random boxes, the resource labels and the popups, and turns
 * touch, mouse and pad input into room spins, tasks and scene changes. Awake finds the character
 * and the scene objects in a fixed order, and Start builds the buttons and shows any pending race
 * or daily popup. Shared fields tie the steps together: a spin changes e_CurRoom and opens that
 * room's button group, a task spends a resource and plays a character animation whose end
 * notification grants the reward, and a scene change loads whatever eNextScene already holds.
 * Update checks for a new day, reads input, ticks the action point timer and launches flying boxes
 * at a randomized interval.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DownHillMasters;

public class HomeScene : BaseScene
{
    /// <summary>
    /// Static handle to the running scene. Awake sets it and OnDestroy clears it, so it is null
    /// outside the scene's lifetime.
    /// </summary>
    public static HomeScene Instance = null;

    #region home menu UI button 및 타이틀
    public GameObject blockPanel;

    private GameObject obj_Home;

    /// <summary>
    /// Button group roots found by Init_Home for the current character. The TweenPosition on each
    /// root serves as that room's open or closed state.
    /// </summary>
    private GameObject obj_StreeBtGroop;
    private GameObject obj_HomeBtGroop;
    private GameObject obj_OfficeBtGroop;
    private GameObject obj_GymBtGroop;

    /// <summary>
    /// Filled by the Progress_Create builders in Start. The lists for the three task rooms are
    /// sorted by task location after creation.
    /// </summary>
    private List<HomeMenuBT> list_StreeBtGroop = new List<HomeMenuBT>();
    private List<HomeMenuBT> list_HomeBtGroop = new List<HomeMenuBT>();
    private List<HomeMenuBT> list_OfficeBtGroop = new List<HomeMenuBT>();
    private List<HomeMenuBT> list_GymBtGroop = new List<HomeMenuBT>();

    /// <summary>
    /// Room sign tweens. Awake plays all of them in reverse, and Progress_SignLightOnOff plays
    /// forward only the sign of the room in view.
    /// </summary>
    private TweenColor meshText_Home;
    private TweenColor meshText_Street;
    private TweenColor meshText_Office;
    private TweenColor meshText_Gym;

    Animator anim_Door_Home;
    Animator anim_Door_Street;
    Animator anim_Door_Office;
    Animator anim_Door_Gym;
    Animator anim_Door_Shop;
    Animator anim_Door_Game;
    Animator anim_Door_Inven;

    [HeaderAttribute("집 오브젝트")]
    public GameObject[] homeObjs;
    public Animator anim_Street_Car,anim_lee_Street_Car;
    public Animator anim_DogAnim;

    #endregion

    /// <summary>
    /// Flying box slots. SetBoxFly activates one index picked by a weighted roll, and BoxFlyHide
    /// deactivates the slot at FocusBox.
    /// </summary>
    public GameObject[] BoxFlyAni;
    public int FocusBox;
    public bool isFlyReward = false;
    /// <summary>
    /// Start point of the room the house is turning to. Progress_SpinningHome sets it and
    /// CharacterShow uses it to move the character.
    /// </summary>
    private Transform transMove = null;


    /// <summary>
    /// Read by SetNexRaceMap and LoadNextScene. It has to be set before ChangeScene runs its
    /// delayed load.
    /// </summary>
    private KEY_SCENE_LIST eNextScene;                                        // 이동할 씬 키
    /// <summary>
    /// Set by PS4R1 and PS4L1 and cleared by CompleteTabRoom when the rotate tween ends. Swipes,
    /// key events and task checks are refused while it is true.
    /// </summary>
    private bool isHouseSpinning = false;                                     // 집 회전 중 체크
    private HOME_ROOM e_CurRoom = HOME_ROOM.STREET_ROOM;                      // 회전 타겟이 어떤 방인지 정보
    /// <summary>
    /// Progress_RotateHome indexes this array with (int)Get_Room(), so its order must follow the
    /// HOME_ROOM values. The street and home entries share the same 0° yaw.
    /// </summary>
    private Vector3[] v_HomeRotation = new Vector3[]
    {
        new Vector3(0,0,0),                                                     // STREET
        new Vector3(0,0,0),                                                     // HOME
        new Vector3(0,90,0),                                                    // OFFICE
        new Vector3(0,180,0),                                                   // GYM
        new Vector3(0,270,0),                                                   // NO ROOM!
    };

    private string nextRaceMap;                                               // 다음 레이스 맵 이름
    private CharacterBase HomeCharacter;                                      // 홈 화면 캐릭터
    private CharacterButtonInfo playerInfo;                                   // 캐릭터 버튼 정보
    private HomeMenuBT curSelectHomeBtn;                                      // 현재 선택된 버튼
    /// <summary>
    /// The task in progress. Progress_TaskStart sets it, and the animation-end handler reads it to
    /// grant rewards and refresh its button.
    /// </summary>
    private HomeTaskInfo curTask;                                             // 현재 진행 중인 태스크
    /// <summary>
    /// Queue of reserved tasks. While its coroutine runs, a room spin closes every button group and
    /// opens none.
    /// </summary>
    private TaskReservationSystem taskReservation = new TaskReservationSystem();  // 태스크 예약

    [SerializeField, HeaderAttribute("홈 화면에서 관리할 Box 오브젝트")]
    private RandomBoxObj[] activeRandomBoxObjs;                               // 좌측 하단 랜덤박스 정보
    [SerializeField]
    private RandomBoxObj[] stevRandomBoxObjs;                               // 좌측 하단 랜덤박스 정보
    [SerializeField]
    private RandomBoxObj[] devitoRandomBoxObjs;                               // 좌측 하단 랜덤박스 정보
    [SerializeField]
    private RandomBoxObj[] marieRandomBoxObjs;                                // 좌측 하단 랜덤박스 정보

    [SerializeField, HeaderAttribute("좌 상단 캐릭터 정보")]
    private HomePortrait portrait;

    [SerializeField, HeaderAttribute("우 상단 골드 및 캐쉬 정보")]
    private UILabel goldLabel;                                                // 상단 골드 정보
    [SerializeField]
    private UILabel cashLabel;                                                // 상단 캐쉬 정보
    [SerializeField]
    private UILabel actionLabel;                                              // 상단 AP 정보
    [SerializeField]
    private UILabel actionTimerLabel;                                         // AP 타이머 정보
    /// <summary>
    /// Number of action points held by pending reservations. The AP label subtracts it, so the
    /// label shows what is left after the queued tasks.
    /// </summary>
    public int actionReservationPoint = 0;
    [SerializeField]
    private UILabel actionPointEffect;                                              // AP 증감 이펙트

    /// <summary>
    /// Vector2.zero also means "no press recorded", so a press that starts exactly at the screen
    /// origin never counts as a swipe.
    /// </summary>
    Vector2 touchStartPos;

    [SerializeField, HeaderAttribute("퀘스트 패널")]
    private QuestPanel questPanel;

    #region popup object
    [SerializeField, HeaderAttribute("팝업 오브젝트")]
    private SkillPopup skillPopup;                                           // 스킬창 팝업창
    [SerializeField]
    private RaceReadyPopup raceReadyPopup;                                   // 레이스 대비 팝업창
    [SerializeField]
    private GameObject exitPopup;                                            // 나가기 팝업 창
    [SerializeField]
    private TaskRefillPopup taskRefillPopup;                                 // 태스크 횟수 충전
    [SerializeField]
    private CashShopPopup cashShopPopup;                                     // 캐쉬 상점 팝업
    [SerializeField]
    private LevelUpPopup levelUpPopup;                                       // 레벨업 팝업창
    [SerializeField]
    private RandomBoxPopup randomBoxPopup;                                   // 랜덤 박스 오픈시 팝업
    [SerializeField]
    private ProfilePopup profilePopup;                                       // 유저 목적 팝업
    [SerializeField]
    private AttendancePopup attendancePopup;                                 // 출석체크 팝업
    [SerializeField]
    private MonthPopup monthEventPopup;                                      // 월간 이벤트 팝업
    [SerializeField]
    private RandomBoxHUD randomBoxHUDPopup;                                  // 홈 하단 HUD 랜덤 박스 팝업
    [SerializeField, HeaderAttribute("1.0.3 팝업 오브젝트")]
    private GemRequirePopup gemRequirePopup;
    [SerializeField]
    private DailyFinishPopup dailyFinishPopup;
    [SerializeField, HeaderAttribute("헬스 라벨 팝업")]
    private GameObject gymLabelPopup;                                        // 헬스 라벨 이미지.
    #endregion

    private CharacterDB curDBPack;                                           // 캐릭터 구매 정보

    [SerializeField, HeaderAttribute("회전 가능 애로우 표시")]
    private GameObject swipeArrow;
    [SerializeField, HeaderAttribute("사운드 매니저")]
    private SoundMgr soundMgr;       // 사운드 매니저    

    [HeaderAttribute("홈 화면 튜토리얼 패널")]
    [SerializeField]
    private Tutorial.TutorialHomeManager homeTutorialManager;

    /// <summary>
    /// Character key taken from the character DB's bodyID. It selects the home model, the button
    /// groups, the box set and the character prefab.
    /// </summary>
    KEY_CHARACTER_LIST mName;

    /// <summary>
    /// 다음 레이스 맵 설정
    /// </summary>
    public string SetNexRaceMap
    {
        // Null values are ignored. If the next scene is the grand prix or the loading scene, only
        // the global minimap name changes and nextRaceMap keeps its old value. Otherwise both are
        // updated. eNextScene must therefore be set before this setter for the right branch to
        // run.
        set
        {
            if (value == null)
            {
                return;
            }
            if (eNextScene == KEY_SCENE_LIST.KEY_WORLD_GRAND_PRIX_VSSCENE || eNextScene == KEY_SCENE_LIST.KEY_LOADING_SCENE)
            {
                GlobalDataManager.GetInstance().miniMapName = value;
                return;
            }
            nextRaceMap = value;
            GlobalDataManager.GetInstance().miniMapName = nextRaceMap;
        }
    }

    /// <summary>
    /// The order of setup matters. Init_Home renames the active home to the home-base key and picks
    /// the button groups, Init_ObjectFind then finds that renamed object, and Init_CreateCharacter
    /// parents the character under it. If no character DB is loaded, everything after that lookup
    /// is skipped.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        ItemDB.Set_Load();
        Init_ManagerInstance();
        Progress_EventDelegate();

        curDBPack = ItemDB.Get_CharacterDB();
        if (curDBPack == null)
        {
            return;
        }
        portrait.Init_Portrait(curDBPack);
        // mName must be set here because Init_Home, Init_CreateCharacter, Get_CharacterObj and
        // Start all branch on it.
        mName = (KEY_CHARACTER_LIST)curDBPack.bodyID;

        // Paired with Progress_UnRegistDelegate in OnDestroy, which removes the same level-up
        // handler from the static ItemDB delegate.
        Progress_RegistDelegate();

        Init_Home();
        Init_ObjectFind();
        Init_CreateCharacter();

        Init_ExpBar();

        // The lists are emptied after object setup and before Start fills them in
        // Init_CreateHomeMenuButton.
        list_StreeBtGroop.Clear();
        list_HomeBtGroop.Clear();
        list_OfficeBtGroop.Clear();
        list_GymBtGroop.Clear();

        // All four signs start dimmed. Start then lights only the sign for the initial room
        // through Progress_SignLightOnOff.
        meshText_Home.PlayReverse();
        meshText_Street.PlayReverse();
        meshText_Office.PlayReverse();
        meshText_Gym.PlayReverse();
    }
    private void Progress_RegistDelegate()
    {
        ItemDB.levelUpDelegate += levelUpPopup.Init_LevelUpInfo;
    }
    private void Progress_UnRegistDelegate()
    {
        ItemDB.levelUpDelegate -= levelUpPopup.Init_LevelUpInfo;
    }
    private void OnDestroy()
    {
        Instance = null;
        Progress_UnRegistDelegate();
    }
    #region Unity method

    /// <summary>
    /// Runs after Awake. playerInfo must be built from mName before the buttons are created, and
    /// the task button builder hands each button the HomeCharacter that Awake instantiated.
    /// </summary>
    private void Start()
    {
        // 시간 스도우 방지 :1 정상속도값
        Time.timeScale = 1;

        // 도메스틱 튜토리얼 여부를 확인합니다.
        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            // 튜토리얼이 필요한 곳을 초기화 시킵니다.
            homeTutorialManager.Init_HomeTutorial(ItemDB.Get_TutorialVersionKey());
        }

        // 도메스틱 버튼 정보를 갱신합니다.
        playerInfo = new CharacterButtonInfo(mName);
        // 도메스틱 전체 라이트를 세팅합니다.
        // 처음은 거리 화면으로 만들어야 하기 때문에 고정으로 해주고 가지고 있는 캐릭터 정보에서 방을 확인 후 라이트를 관리합니다.
        Progress_SignLightOnOff(Get_Room(), true);

        // 홈 버튼을 만들어 줍니다.
        Init_CreateHomeMenuButton();
        // 초기 방 회전 및 화면의 버튼을 소환합니다.
        EventButtonList(obj_StreeBtGroop, true);
        // 골드, 캐쉬, AP 탭을 초기화 합니다.
        Progress_RefreshResourceInfo();

        // 다음 레이스 초기화
        // 캐릭터 레벨에 따라 표시되는 이벤트만 틀림.
        if (Check_ShowNextRace() == true)
        {
            // 다음 레이스 초기화
            Progress_ShowRaceMapSelectPopup();
            // The flag is cleared after the map select popup is shown, so the popup comes up only
            // on the first Start after the flag was raised.
            GlobalDataManager.GetInstance().goNextStage = false;
        }
        else if (Check_PreviewSceneISGrandPrix() == true)           //그랑프리 통과 후 레이스 맵 튕김 방지
        {
            // Progress_ShowGrandPrixPopup resets iEnemyCharIdx to 0, so this branch also fires
            // only once per return.
            Progress_ShowGrandPrixPopup();
        }

        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            // Init_HomeTutorial has already received the version key above, before this writes the
            // tutorial finish state.
            ItemDB.Set_FinishedTutorial();
        }

        // 뒤로가기 버튼 키 초기화
        InputManager.Instance().Init_ESCAction(Button_ExitPopup);

        // UI 초기화
        actionTimerLabel.text = string.Empty;

        // Credits the action points that built up since the stored due time, before the first
        // Update tick.
        Init_LoadAPData();

        HomeCharacter.Init_Obj();

        // 일일 퀘스트 동기화
        Init_SyncDailyQuest(); //퀘스트 패널 확인 루틴 -> 데이터에 저장된 퀘스트만 가지고서만 화면상 정보를 보여준다.
        // Both daily popups are gated on the tutorial being finished. On a new day attendance is
        // shown; otherwise the monthly event check runs. This method never shows both.
        if (ItemDB.Check_TutorialFinished_All())
        {
            // 출석 체크 팝업은 튜토리얼 이후로 정해짐.
            if (curDBPack.Check_NewDay() == true)
            {
                attendancePopup.Init_Popup();
            }
            else
            {
                Init_MonthEvent();
            }
        }            
        UnityAdsHelper.Instance.Init_NewGoogleRewardAD();
    }

    /// <summary>
    /// time_gap starts at 10 seconds, so the first flying box check comes 10 seconds after load.
    /// SetBoxFly then resets the gap to between 100 and 150 seconds.
    /// </summary>
    float time_val = 0f;
    float time_gap = 10f;

    public int prev_speed = 0;

    /// <summary>
    /// 계속되는 로직 체크
    /// </summary>
    private void Update()
    {
        // Checked every frame so that a day rollover is noticed while the screen stays open.
        curDBPack.Check_IsNewDay();

        Progress_Input();
        Progress_RefreshAPCharge();

        // Accumulates frame time. Once it passes time_gap, the counter restarts and SetBoxFly
        // rolls a box. Before the tutorial ends, SetBoxFly returns without changing time_gap, so
        // it retries every 10 seconds.
        time_val += Time.deltaTime;
        if (time_val > time_gap)
        {
            time_val = 0.0f;
            SetBoxFly();
        }
    }

    #endregion

    #region Tutorial Section
    public void Progress_TutorialFinishAttendence()
    {
        attendancePopup.Init_Popup();
    }

    /// <summary>
    /// 튜토리얼 중 해당 방의 버튼에 화살표를 표시합니다.
    /// </summary>
    public void Progress_TutoArrowActive(HOME_ROOM room)
    {
        // Acts only while the tutorial is unfinished. Street buttons are handled separately by
        // Progress_StreetButtonArrowActive.
        if (ItemDB.Check_TutorialFinished_All())
        {
            return;
        }

        if (room == HOME_ROOM.OFFICE_ROOM)
        {
            for (int i = 0; i < list_OfficeBtGroop.Count; i++)
            {
                list_OfficeBtGroop[i].Progress_TutoActive();
            }
        }
        else if (room == HOME_ROOM.GYM_ROOM)
        {
            for (int i = 0; i < list_GymBtGroop.Count; i++)
            {
                list_GymBtGroop[i].Progress_TutoActive();
            }
        }
        else if (room == HOME_ROOM.HOME_ROOM)
        {
            for (int i = 0; i < list_HomeBtGroop.Count; i++)
            {
                list_HomeBtGroop[i].Progress_TutoActive();
            }
        }
    }

    public void Init_TaskCount()
    {
        ItemDB.Get_UserData().Init_TutoTaskCount();
    }

    public void Progress_AddTutoTaskCount()
    {
        ItemDB.Get_UserData().Progress_AddTutorialCount();
    }

    public bool Check_TutoTaskFinish()
    {
        return ItemDB.Get_UserData().Check_TutoTaskFinish();
    }

    public void Progress_HomeTutoStreetButtonDisable()
    {
        // Street buttons are disabled and re-enabled as a group by these two tutorial helpers.
        for (int i = 0; i < list_StreeBtGroop.Count; i++)
        {
            list_StreeBtGroop[i].Progress_TutoDisable();
        }
    }

    public void Progress_HomeTutoStreetButtonActive()
    {
        for (int i = 0; i < list_StreeBtGroop.Count; i++)
        {
            list_StreeBtGroop[i].Progress_TutoEnd();
        }
    }

    public void Progress_StreetButtonArrowActive(HOME_BT_TYPE type)
    {
        // Marks every street button of the given type, not only the first one found.
        for (int i = 0; i < list_StreeBtGroop.Count; i++)
        {
            if (list_StreeBtGroop[i].Check_ButtonType(type))
            {
                list_StreeBtGroop[i].Progress_TutoActive();
            }
        }
    }
    #endregion

    /// <summary>
    /// Weighted roll. r2 is a percentage in [0, 100], compared with the running sums 10, 20, 40, 60
    /// and 100. The results 4, 3, 2, 1 and 0 come out with about 10%, 10%, 20%, 20% and 40% chance.
    /// For example, r = 0.35 gives r2 = 35, which first fits under the sum 40 at idx 2, so the
    /// result is 4 − 2 = 2. The final return 0 is reached only if r2 exceeds 100.
    /// </summary>
    int Get_RandomFlyBoxValue()
    {
        double r = UnityEngine.Random.Range(0f,1f);
        double r2 = r * 100;

        double[] boxRates = { 10, 10, 20, 20, 40 };

        double sum = (double)0;
        for(var idx = 0; idx < 5; idx++)
        {
            sum += boxRates[idx];

            if(r2 <= sum)
            {
                return 4 - idx;
            }
        }
        return 0;
    }
    public void SetBoxFly()
    {
        // The roll happens before the tutorial check, so it is thrown away when the tutorial is
        // unfinished.
        int value = Get_RandomFlyBoxValue();
        int idx = 0;
        if(ItemDB.Check_TutorialFinished_All() == false)
        {
            return;
        }

        // Next interval is 100 seconds plus up to 50 seconds. For example, a roll of 0.4 gives 120
        // seconds.
        time_gap = 100.0f + UnityEngine.Random.Range(0f, 1f) * 50;

        // Maps the roll to a BoxFlyAni slot: 4 goes to 0, 3 to 4, 2 to 1, 1 to 3 and 0 to 2.
        // BoxFlyAni therefore needs at least five entries.
        switch (value)
        {
            case 4:
                idx = 0;
                break;
            case 3:
                idx = 4;
                break;
            case 2:
                idx = 1;
                break;
            case 1:
                idx = 3;
                break;
            case 0:
                idx = 2;
                break;
        }
        BoxFlyAni[idx].gameObject.SetActive(true);
        FlyBox flybox = BoxFlyAni[idx].GetComponent<FlyBox>();
        flybox.InitOBJ();
    }
    public void BoxFlyHide()
    {
        // Hides only the slot at FocusBox. This class never assigns FocusBox itself.
        BoxFlyAni[FocusBox].gameObject.SetActive(false);
    }


    #region Gem Require 
    public void Init_GemRequirePopup()
    {
        gemRequirePopup.Init_Popup();
    }
    #endregion

    #region Daily Finish 
    public void Init_DailyFinishPopup()
    {
        dailyFinishPopup.Init_Popup();
    }
    #endregion

    #region Month Evnet Popup
    public void Init_MonthEvent()
    {
        // The monthly popup needs two conditions: a new month with no purchase, and a day on which
        // the event may be shown.
        if( curDBPack.Check_NewMonthAndNotPurched() == true && curDBPack.Check_MontEventShowDay() == true)
        {
            // 출석 체크 팝업은 튜토리얼 이후로 정해짐.
            monthEventPopup.Init_MonthEvent();
        }
    }
    #endregion

    #region Init Method
    /// <summary>
    /// 데이터 갱신 확인용 함수
    /// </summary>
    public void Init_SyncDailyQuest()
    {
        questPanel.Progress_SyncDailyQuest();
    }

    /// <summary>
    /// 매니저 인스턴스 세팅
    /// </summary>
    private void Init_ManagerInstance()
    {
        // Touches both singletons so they exist before the table and global lookups later in
        // Awake.
        TableManager.GetInstance();
        GlobalDataManager.GetInstance();
    }

    /// <summary>
    /// 홈 화면의 모델링 초기 처리 및 각 무장 별 모델 On/Off
    /// </summary>
    private void Init_Home()
    {
        // Keeps one home model active for the character and hides the other two. Each character
        // has its own four button group roots, found by key name, and its own box array.
        GameObject activeObj = null;

        if (mName == KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE)
        {
            homeObjs[1].SetActive(false);
            homeObjs[2].SetActive(false);
            activeObj = homeObjs[0];

            obj_StreeBtGroop = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_MENU_STEVE_STREET));
            obj_HomeBtGroop = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_MENU_STEVE_HOME));
            obj_OfficeBtGroop = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_MENU_STEVE_OFFICE));
            obj_GymBtGroop = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_MENU_STEVE_GYM));
            activeRandomBoxObjs = stevRandomBoxObjs;
        }
        else if (mName == KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO)
        {
            homeObjs[0].SetActive(false);
            homeObjs[1].SetActive(false);
            activeObj = homeObjs[2];

            obj_StreeBtGroop = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_MENU_DEVITO_STREET));
            obj_HomeBtGroop = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_MENU_DEVITO_HOME));
            obj_OfficeBtGroop = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_MENU_DEVITO_OFFICE));
            obj_GymBtGroop = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_MENU_DEVITO_GYM));
            activeRandomBoxObjs = devitoRandomBoxObjs;
        }
        else if (mName == KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE)
        {
            homeObjs[0].SetActive(false);
            homeObjs[2].SetActive(false);
            activeObj = homeObjs[1];

            obj_StreeBtGroop = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_MENU_MARIE_STREET));
            obj_HomeBtGroop = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_MENU_MARIE_HOME));
            obj_OfficeBtGroop = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_MENU_MARIE_OFFICE));
            obj_GymBtGroop = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_MENU_MARIE_GYM));
            activeRandomBoxObjs = marieRandomBoxObjs;
        }

        activeObj.gameObject.SetActive(true);
        // The rename lets Init_ObjectFind, and any later lookup, find the active home by the
        // KEY_HOME_BASE name.
        activeObj.name = KeyEnum.GetKeyValue(KEY_LIST.KEY_HOME_BASE);

        // Shows the right number of boxes before prompting. OpenRandBoxDlg then runs a second time
        // here, since Progress_RefreshBoxInfo already calls it.
        Progress_RefreshBoxInfo();
        OpenRandBoxDlg();
    }

    /// <summary>
    /// Chooses one box to act on, checking the live boxes in index order. The first finished box
    /// opens the HUD popup; failing that, the first box still opening is clicked; failing that, the
    /// first box that can open is clicked. If nothing matches, nothing happens.
    /// </summary>
    public void OpenRandBoxDlg()
    {
        int boxAmount = curDBPack.Get_RandomBoxAmount();

        for (int i = 0; i < boxAmount; i++)
        {
            if (activeRandomBoxObjs[i].myRandomBox.Check_OpenFinish())
            {
                Progress_RandomBoxHUDPopup(activeRandomBoxObjs[i]);
                return;
            }
        }
        for (int i = 0; i < boxAmount; i++)
        {
            if (activeRandomBoxObjs[i].myRandomBox.Check_IsOpening())
            {
                activeRandomBoxObjs[i].Click_BoxEvent();
                return;
            }
        }
        for (int i = 0; i < boxAmount; i++)
        {
            if (activeRandomBoxObjs[i].myRandomBox.Check_CanOpen())
            {
                activeRandomBoxObjs[i].Click_BoxEvent();
                return;
            }
        }
    }

    /// <summary>
    /// Clicks only the first box whose opening has finished and leaves the others alone.
    /// </summary>
    public void OpenBox()
    {
        int boxAmount = curDBPack.Get_RandomBoxAmount();

        for (int i = 0; i < boxAmount; i++)
        {
            if (activeRandomBoxObjs[i].myRandomBox.Check_OpenFinish())
            {
                activeRandomBoxObjs[i].Click_BoxEvent();
                return;
            }
        }
    }

    /// <summary>
    /// Turns off the arrows on all live boxes.
    /// </summary>
    public void SetArrowHide()
    {
        int boxAmount = curDBPack.Get_RandomBoxAmount();
        for (int i = 0; i < boxAmount; i++)
        {
            activeRandomBoxObjs[i].SetArrowActive(false);
        }
    }
    /// <summary>
    /// Clears every arrow, then marks the same target OpenRandBoxDlg would pick. The last pass has
    /// no early return, so every box that can open gets an arrow when no box is finished or
    /// opening.
    /// </summary>
    public void SetArrowState()
    {
        int boxAmount = curDBPack.Get_RandomBoxAmount();
        for (int i = 0; i < boxAmount; i++)
        {
            activeRandomBoxObjs[i].SetArrowActive(false);
        }
        for (int i = 0; i < boxAmount; i++)
        {
            if (activeRandomBoxObjs[i].myRandomBox.Check_OpenFinish())
            {
                activeRandomBoxObjs[i].SetArrowActive(true);
                return;
            }
        }
        for (int i = 0; i < boxAmount; i++)
        {
            if (activeRandomBoxObjs[i].myRandomBox.Check_IsOpening())
            {
                activeRandomBoxObjs[i].SetArrowActive(true);
                return;
            }
        }
        for (int i = 0; i < boxAmount; i++)
        {
            if (activeRandomBoxObjs[i].myRandomBox.Check_CanOpen())
            {
                activeRandomBoxObjs[i].SetArrowActive(true);
            }
        }
    }
    /// <summary>
    /// 홈 화면의 각 오브젝트 초기화 
    /// </summary>
    private void Init_ObjectFind()
    {
        // GameObject.Find skips inactive objects, so these lookups match only objects still active
        // after Init_Home hid the other homes. The home base lookup relies on Init_Home's rename.
        obj_Home = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_HOME_BASE));

        anim_Door_Home = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_HOME_DOOR)).GetComponent<Animator>();
        anim_Door_Street = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_STREET_DOOR)).GetComponent<Animator>();
        anim_Door_Office = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_OFFICE_DOOR)).GetComponent<Animator>();
        anim_Door_Gym = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_GYM_DOOR)).GetComponent<Animator>();
        // These two door objects are found by literal name rather than through KeyEnum.
        anim_Door_Game = GameObject.Find("Game_doorT").GetComponent<Animator>();
        anim_Door_Inven = GameObject.Find("Inven_doorT").GetComponent<Animator>();

        meshText_Home   = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_HOME_TITLE)).GetComponent<TweenColor>();
        meshText_Street = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_STREET_TITLE)).GetComponent<TweenColor>();
        meshText_Office = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_OFFICE_TITLE)).GetComponent<TweenColor>();
        meshText_Gym    = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_GYM_TITLE)).GetComponent<TweenColor>();

        anim_Street_Car = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_STREET_CAR)).GetComponent<Animator>();
        anim_lee_Street_Car = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_LEE_STREET_CAR)).GetComponent<Animator>();
        anim_DogAnim = GameObject.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_STREET_DOG)).GetComponent<Animator>();
    }

    /// <summary>
    /// 캐릭터 별 오프젝 세팅 및 홈 화면의 세팅 후 캐릭터 오브젝트 세팅
    /// </summary>
    private void Init_CreateCharacter()
    {
        // The prefab comes from Resources through Get_CharacterObj. It is parented under the home,
        // so it turns with the house transform.
        GameObject characterObj = Instantiate(Get_CharacterObj(), obj_Home.transform);

        // The component type must match mName. Elsewhere HomeCharacter is used through its base
        // type, except in Progress_SignLightOnOff, which casts it to MarieCharacter.
        if (mName == KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE)
        {
            HomeCharacter = characterObj.GetComponent<SteveCharacter>();
        }
        else if (mName == KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO)
        {
            HomeCharacter = characterObj.GetComponent<DevitoCharacter>();
        }
        else if (mName == KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE)
        {
            HomeCharacter = characterObj.GetComponent<MarieCharacter>();
        }
        // Places the character at the street start, which matches the initial STREET_ROOM value of
        // e_CurRoom.
        HomeCharacter.Init_CharacterTrasnform(GameObject.Find(KeyEnum.GetKeyValue(KEY_POSITION_LIST.KEY_POS_STREET_START)).transform);
        HomeCharacter.RoomTypeCharacterPart(Get_Room());
    }

    /// <summary>
    /// 홈 화면의 버튼을 만들어 줍니다.
    /// </summary>
    private void Init_CreateHomeMenuButton()
    {
        // Street buttons use their own prefab and builder; the three task rooms share
        // Progress_CreatesTaskButton. The lists are passed by ref, but the builders only add to
        // and sort them.
        Progress_CreateStreetButton(playerInfo.dicStreetButton, obj_StreeBtGroop, ref list_StreeBtGroop);
        Progress_CreatesTaskButton(playerInfo.dicHomeButton, obj_HomeBtGroop, ref list_HomeBtGroop);
        Progress_CreatesTaskButton(playerInfo.dicWorkButton, obj_OfficeBtGroop, ref list_OfficeBtGroop);
        Progress_CreatesTaskButton(playerInfo.dicGymButton, obj_GymBtGroop, ref list_GymBtGroop);
    }

    /// <summary>
    /// 캐릭터 행동 이후 초기화
    /// </summary>
    public void Init_TaskInfo()
    {
        // Drops the selected button after a task animation ends. curTask is left unchanged.
        SetCurHomeMenuBT(null);
    }

    /// <summary>
    /// 홈 화면에서 몇 초 마다 체력 회복 하는지 보여줍니다.
    /// </summary>
    private void Init_LoadAPData()
    {
        // Catches up missed charges. Each pass grants 1 AP and moves the due time 6 minutes later,
        // until AP is full or the due time lies in the future. For example, a due time 20 minutes
        // ago grants 4 AP (at −20, −14, −8 and −2 minutes) and leaves the next charge 4 minutes
        // ahead. Only the hour, minute and second parts are tested, so a span shorter than a
        // second already counts as due.
        DateTime now = System.DateTime.Now.ToLocalTime();
        TimeSpan calcTime = curDBPack.apChargeDateTime - now;

        while (!Check_APIsFull() && (calcTime.Minutes <= 0 && calcTime.Seconds <= 0 && calcTime.Hours <= 0))
        {
            ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_ACTION_POINT, 1, false);
            // The new due time is based on the old one, not on now, so the remainder of an
            // interval carries over between passes.
            curDBPack.apChargeDateTime = curDBPack.apChargeDateTime.AddMinutes(6);

            calcTime = curDBPack.apChargeDateTime - now;
        }
    }

    /// <summary>
    /// 우측 하단 경험치 바를 초기화 합니다.
    /// </summary>
    private void Init_ExpBar()
    {
        // Skips the update from level 49 upward, because level + 1 would reach the cap of 50.
        if (curDBPack.Get_Level() + 1 >= 50)
        {
            return;
        }

        LevelUpInfoData myLVInfo = TableManager.GetInstance().Get_LevelUpInfoData(curDBPack.Get_Level());
        LevelUpInfoData nextLVInfo = TableManager.GetInstance().Get_LevelUpInfoData(curDBPack.Get_Level() + 1);

        if (myLVInfo == null && nextLVInfo == null) {
            return;
        }

        // The fraction of progress within the current level. For example, a total of 1250 exp, a
        // level start of 1000 and a level-up cost of 500 give 250 / 500 = 0.5.
        int currExp = curDBPack.Get_TotalExp() - myLVInfo.iTotalExp;
        float expPercent = (float)currExp / (float)nextLVInfo.iLevelUpExp;

        portrait.Init_ExpSlider(expPercent);
    }

    private List<int> Get_AmateurBossData()
    {
        return null;
    }
    #endregion

    #region Home Object Listener
    /// <summary>
    /// Activates exactly the first boxAmount box objects and hides the rest. Each live box is
    /// refreshed from its DB slot, then the open prompt runs again.
    /// </summary>
    public void Progress_RefreshBoxInfo()
    {
        int boxAmount = curDBPack.Get_RandomBoxAmount();
        for (int i = 0; i < activeRandomBoxObjs.Length; i++)
        {
            activeRandomBoxObjs[i].gameObject.SetActive(i < boxAmount);
        }
        for (int i = 0; i < boxAmount; i++)
        {
            activeRandomBoxObjs[i].Refresh_RandomBox(curDBPack.Get_RandomBox(i));
        }
        OpenRandBoxDlg();
    }

    /// <summary>
    /// 홈 화면에서 가지고 있는 재화 정보를 초기화 합니다.
    /// </summary>
    public void Progress_RefreshResourceInfo()
    {
        Refresh_Gold();
        Refresh_Gem();
        Refresh_ActionPoint();
    }
    public void Refresh_Gold()
    {
        // The gold and gem labels show the character DB's final amounts as plain integers.
        goldLabel.text = string.Format("{0}", curDBPack.Get_FinalGold());
    }
    public void Refresh_Gem()
    {
        cashLabel.text = string.Format("{0}", curDBPack.Get_FinalCash());
    }

    public void Refresh_ActionPoint()
    {
        actionLabel.text = Get_ActionPointInfoString();
    }
    /// <summary>
    /// Countdown to the next once-per-second refresh of the AP timer.
    /// </summary>
    float fApSecond = 1f;
    /// <summary>
    /// AP 팝업 갱신
    /// </summary>
    private void Progress_RefreshAPCharge()
    {
        // Check_APIsFull also blanks the timer label, so a full bar shows no countdown.
        if (Check_APIsFull()) {
            return;
        }

        fApSecond -= Time.deltaTime; 

        if(fApSecond <= 0f)
        {
            fApSecond = 1f;

            DateTime now = System.DateTime.Now.ToLocalTime();
            TimeSpan calcTime = curDBPack.apChargeDateTime - now;
            // Only the minute and second parts of the remaining span are shown, as mm:ss. A wait
            // of 4 minutes 5 seconds shows 04:05.
            float min = calcTime.Minutes % 3600 % 60;
            float sec = calcTime.Seconds % 3600 % 60;
            actionTimerLabel.text = string.Format("{0:00}:{1:00}", min, sec);

            // When the charge is due, one AP is granted and the next charge is set 6 minutes from
            // now. This differs from the catch-up loop in Init_LoadAPData, which counts from the
            // old due time.
            if (calcTime.Minutes <= 0 && calcTime.Seconds <= 0 && calcTime.Hours <= 0)
            {
                ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_ACTION_POINT, 1, false);
                curDBPack.apChargeDateTime = now.AddMinutes(6);
            }
        }
    }

    /// <summary>
    /// 랜덤 박스 오픈시 팝업창
    /// </summary>
    /// <param name="boxInfo"></param>
    /// <param name="boxMaterial"></param>
    public void Progress_BoxOpenPopup(RandomBox boxInfo, Material boxMaterial)
    {
        randomBoxPopup.Init_RandBox(boxInfo, boxMaterial);
    }

    /// <summary>
    /// 박스 팝업 얻는 함수
    /// </summary>
    /// <returns></returns>
    public RandomBoxPopup Get_RandomboxPopup()
    {
        return randomBoxPopup;
    }

    public void Progress_RandomBoxHUDPopup(RandomBoxObj box)
    {
        randomBoxHUDPopup.Init_RandomBox(box);
    }

    /// <summary>
    /// 새 아이템이 있으면 강화 버튼에 표시합니다.
    /// </summary>
    public void Progress_HaveNewItem()
    {
        // Flags every street reinforce button as having something new.
        for (int i = 0; i < list_StreeBtGroop.Count; i++)
        {
            if (list_StreeBtGroop[i].Check_ButtonType(HOME_BT_TYPE.STREET_REINFORCE))
            {
                list_StreeBtGroop[i].Progress_NewActive(true);
            }
        }
    }
    #endregion

    #region Input(Event check)

    /// <summary>
    /// 인풋 정보 확인
    /// </summary>
    private void Progress_Input() {
        // While any popup is open the swipe start is cleared, so a press that began under a popup
        // cannot finish as a swipe after the popup closes.
        if (Check_PopupIsActive() == true)
        {
            touchStartPos = Vector2.zero;
            return;
        }

        // Swipes are ignored until the tutorial is finished.
        if(ItemDB.Check_TutorialFinished_All() == false)
        {
            return;
        }

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > 0)
            {
                // Only the Began and Ended phases matter. The touch sound plays on every Ended,
                // even when no swipe results.
                foreach (Touch touch in Input.touches)
                {
                    if (touch.phase == TouchPhase.Began) 
                    {
                        touchStartPos = touch.position;
                    }
                    else if (touch.phase == TouchPhase.Ended) 
                    {
                        if (touchStartPos != Vector2.zero){                           
                            Progress_HoemRotation(touch.position); 
                        }                            
                        soundMgr.PlayOneShot(soundMgr.touchSound);
                    }
                }
            }
        }
        else
        {
            // Desktop path: the left mouse button stands in for a single touch, without the touch
            // sound.
            if (Input.GetMouseButtonDown(0))
            {
                touchStartPos = Input.mousePosition;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if(Check_TouchDrag)
                    Progress_HoemRotation(Input.mousePosition);
            }
        }
    }

    /// <summary>
    /// True while a press start has been recorded.
    /// </summary>
    bool Check_TouchDrag
    {
        get
        {
            return touchStartPos != Vector2.zero;
        }
    }

    /// <summary>
    /// 터치의 방향을 확인 후 좌우 행동을 판단합니다.
    /// </summary>
    /// <param name="endScreenPosition">마지막 상태</param>
    private void Progress_HoemRotation(Vector2 endScreenPosition)
    {
        // No rotation while the character animates or moves, or while the house is already
        // spinning.
        if(Check_CharacterIsWorking() == true)
        {
            return;
        }

        Vector2 endPos = endScreenPosition;
        Vector2 distancePos = touchStartPos - endPos;

        // A swipe must be longer than 80 pixels. Dragging right maps to L1 and dragging left to
        // R1. For example, a start at (100, 300) and an end at (250, 310) is about 150 pixels with
        // start.x < end.x, so the L1 room order is used.
        if (distancePos.magnitude > 80f && touchStartPos.x < endPos.x) {
            Progress_EventStart(PSKEY_LIST.PSKEY_L1);
        } else if (distancePos.magnitude > 80f && touchStartPos.x > endPos.x) {
            Progress_EventStart(PSKEY_LIST.PSKEY_R1);
        }
    }

    /// <summary>
    /// 세계 그랑프리 팝업 출력
    /// </summary>
    public void Progress_ShowGrandPrixPopup() {
    
        raceReadyPopup.Show_WorldGrandPrixPopup();
        // Resetting the index keeps Check_PreviewSceneISGrandPrix from showing this popup again on
        // the next Start.
        GlobalDataManager.GetInstance().iEnemyCharIdx = 0;
    }

    /// <summary>
    /// 유저 정보 팝업 창 출력
    /// </summary>
    public void Progress_ShowProfilePopup()
    {
        profilePopup.Show_ProfilePopup();
    }
    #endregion


    #region Delegate Region

    /// <summary>
    /// Binds the four home notifications to this instance's handlers through DelegateEvent. This
    /// runs early in Awake, before any task can send a notification.
    /// </summary>
    private void Progress_EventDelegate()
    {
        DelegateEvent.Replace_NotifyInfoHomeReward(Progress_NotifyInfoHomeReward);
        DelegateEvent.Replace_NotifyHomeObjectAnimation(Progress_ChangeScene);
        DelegateEvent.Replace_NotifyHomeAnimation(Progress_CharacterAnimationPlay);
        DelegateEvent.Replace_NotifyHomeAnimationEnd(Progress_NotifyHomeCharacterAnimationEnd);
    }

    /// <summary>
    /// 받은 아이템 key 에 따라서 재화로 획득 할 수 있는 이벤트 처리
    /// </summary>
    /// <param name="eReward">아이템 key 값</param>
    public void Progress_NotifyInfoHomeReward(GameObject obj, KEY_ANIM_LIST eReward)
    {
    }

    /// <summary>
    /// 종료 된 태스크의 이벤트를 받아서 자동차가 움직일 타이밍, 씬을 전환 하는 함수
    /// </summary>
    /// <param name="eAction">종료 된 오브젝트 키 값</param>
    public void Progress_ChangeScene(GameObject characterObj, KEY_ANIM_LIST eAction)
    {
        // The notifying object is destroyed first, whatever action it reports.
        Destroy(characterObj);

        // The street car sets both car animators to the same trigger but does not set the target
        // scene. ChangeScene then loads whatever eNextScene already holds.
        if(eAction == KEY_ANIM_LIST.KEY_STREET_CAR) {
            anim_Street_Car.SetTrigger(KeyEnum.GetKeyValue(eAction));
            anim_lee_Street_Car.SetTrigger(KeyEnum.GetKeyValue(eAction)); //=> 경쟁 레이스 시작
        }
        if (eAction == KEY_ANIM_LIST.KEY_STREET_STORAGE) {
            eNextScene = KEY_SCENE_LIST.KEY_INVENTORY_SCENE;
        }
        if (eAction == KEY_ANIM_LIST.KEY_STREET_BUY) {
            eNextScene = KEY_SCENE_LIST.KEY_SHOP_SCENE;
        }
        
        // Every call ends in a scene change, including action keys that none of the branches above
        // match.
        ChangeScene();
    }

    /// <summary>
    /// 캐릭터 별 애니메이션처리
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="eAction"></param>
    public void Progress_CharacterAnimationPlay(GameObject obj, KEY_ANIM_LIST eAction)
    {
        // Hands the action key to the character, which plays the matching animation.
        HomeCharacter.AnimationController(eAction);
    }

    public void Progress_NotifyHomeCharacterAnimationEnd(GameObject obj, KEY_ANIM_LIST eAnim)
    { 
        // Rewards are granted for curTask and saved before Init_TaskInfo clears the selected button;
        // curTask itself is kept.
        Progress_ObtainTaskReward(curTask);
        ItemDB.Progress_Save();
        Init_TaskInfo();
        HomeCharacter.AnimationSettingToEnd();
    }

    private void Progress_ObtainTaskReward(HomeTaskInfo taskInfo)
    {
        // Rewards come from the task table row for this task's UID. With no row, the method
        // returns before any reward, statistic or button refresh.
        int taskUID = taskInfo.Get_TaskUID();

        CharacterTaskData taskData = TableManager.GetInstance().GetCharTaskData(taskUID);
        if (taskData == null)
        {
            return;
        }
        Dictionary<int, int> tTaskReward = TableManager.GetInstance().Get_TaskReward(taskData);
        // Grants each reward entry. In the same pass, the button for curTask restarts its clock
        // alarm from the processing time of its task info's iCurTaskID, multiplied by 60 (5
        // becomes 300). With several reward entries, the alarm is started once per entry.
        foreach (KeyValuePair<int, int> reward in tTaskReward)
        {
            ItemDB.Set_ObtainTaskReward(reward.Key, reward.Value);
            HomeTaskInfo nextCurTask = Get_TaskButton(curTask).Get_TaskInfo();
            float time = TableManager.GetInstance().GetCharTaskData(nextCurTask.Get_TaskData().iCurTaskID).iProcessingTime;
            Get_TaskButton(curTask).Progress_StartClockAlarm(time * 60.0f);
        }

        // Counts one completion for the button's task type in the character statistics.
        curDBPack.Add_StatisticsValue(taskInfo.Get_ButtonType().Get_TaskType(), 1);

        curTask.Refresh_Button();
    }
    #endregion

    /// <summary>
    /// Re-places the buttons of the three task rooms, for example after a level change may unlock
    /// more.
    /// </summary>
    public void Progress_ButtonByLevel()
    {
        Progress_ButtonRefresh(list_HomeBtGroop);
        Progress_ButtonRefresh(list_OfficeBtGroop);
        Progress_ButtonRefresh(list_GymBtGroop);
    }

    /// <summary>
    /// Walks the list from index 1 and skips reinforce buttons. Every other non-null button takes
    /// the next StreetMenuPosition slot, whether or not its level allows it. For example, with
    /// buttons at 1, 2 and 3 where 2 is still locked, 1 goes to slot 0, 2 is left as it was, and 3
    /// goes to slot 2. Buttons are shown here but never hidden.
    /// </summary>
    private void Progress_ButtonRefresh(List<HomeMenuBT> groop)
    {
        int idxPosition = 0;
        for (int i = 1; i < groop.Count; i++)
        {
            if (Check_ButtonTypeIsReinforce(groop[i].Get_ButtonType)) continue;
            if (Process_ButtonActiveByLevel(groop[i], HomeDefine.StreetMenuPosition[idxPosition])) idxPosition++;
        }
    }


    #region Level Region
    private void Progress_CreateStreetButton(Dictionary<HOME_BT_TYPE, HomeTaskInfo> dicMenu, GameObject objGroop, ref List<HomeMenuBT> listGroop)
    {
        // Street buttons skip entries with iAbleLevel below 1 and the game center entry. The rest
        // take consecutive StreetMenuPosition slots.
        float[] xPos = HomeDefine.StreetMenuPosition;
        float upValue = 15;
        int i = 0;
        GameObject menuBT = Resources.Load(KeyEnum.GetKeyValue(KEY_OBJECT_LIST.KEY_UI_HOMEMENU_BT)) as GameObject;

        foreach (KeyValuePair<HOME_BT_TYPE, HomeTaskInfo> entry in dicMenu)
        {
            if (entry.Value.iAbleLevel < 1)
            {
                continue;
            }
            if (entry.Key != HOME_BT_TYPE.STREET_GAMECENTER)
            {
                HomeMenuBT button = Get_NewButton(menuBT, objGroop);
                button.name = entry.Value.sName;
                button.Init_HomeTaskInfo(entry.Value);
                button.SetParentHomeScene(this);              // 캐릭터 데이터 정보 전달
                button.FocusState = false;
                listGroop.Add(button);
                button.transform.localPosition = new Vector3(xPos[i], 0, 0);
                i++;
            }
        }

        // The group background is widened to i × 15 + 12.5, for example 57.5 for three buttons. It
        // is left unchanged when no button was made.
        if (i != 0)
        {
            objGroop.transform.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_HOME_MENU_GROOP)).transform.localScale = new Vector3(i * upValue + 12.5f, 1, 1);
        }
    }

    // 홈 화면의 오브젝트의 타이틀을 생성합니다.
    private void Progress_CreatesTaskButton(Dictionary<HOME_BT_TYPE, HomeTaskInfo> dicMenu, GameObject objGroop, ref List<HomeMenuBT> listGroop)
    {
        // Task rooms get a button for every entry. Reinforce buttons are parked hidden at the
        // first slot. Other buttons are hidden when the task has no table row or the level check
        // fails.
        float[] xPos = HomeDefine.StreetMenuPosition;
        float upValue = 15;

        GameObject menuBT = Resources.Load(KeyEnum.GetKeyValue(KEY_OBJECT_LIST.KEY_UI_TASK_BT)) as GameObject;

        foreach (KeyValuePair<HOME_BT_TYPE, HomeTaskInfo> entry in dicMenu)
        {
            HomeMenuBT button = Get_NewButton(menuBT, objGroop);
            button.Init_HomeTaskInfo(entry.Value);
            button.SetParentHomeScene(this);              // 캐릭터 데이터 정보 전달
            button.Set_HomeCharacter(HomeCharacter);
            listGroop.Add(button);

            if (Check_ButtonTypeIsReinforce(entry.Key))
            {
                button.transform.localPosition = new Vector3(xPos[0], 0, 0);
                button.gameObject.SetActive(false);
            }
            else {
                HomeTaskInfo taskInfo = entry.Value;

                // Table lookup by task index. The result decides both the button's visibility and
                // its task order.
                CharacterTaskData checkTask = TableManager.GetInstance().GetCharTaskData(entry.Value.Get_TaskData().Get_TaskIdx());
                if (checkTask == null || !taskInfo.Check_TaskLevel())
                {
                    button.gameObject.SetActive(false);
                }
                // If, cooldown not done. Risume cooldown
                int taskID = entry.Value.taskInfo.iCurTaskID;
                var cdb = ItemDB.Get_CharacterDB();
                // The cooldown check also runs for buttons hidden above, so a locked button still
                // carries its running clock from the character DB.
                if (!cdb.Check_CoolTimeIsDone(taskID))
                {
                    button.Progress_StartClockAlarm(cdb.Get_CoolTime(taskID));
                }
                if (checkTask != null)
                {
                    button.Set_TaskOrder(checkTask.iTaskLocation);
                }
            }
        }

        // Sorts by ascending task location. List.Sort is not stable, so buttons with the same
        // location may swap order.
        listGroop.Sort(delegate (HomeMenuBT A, HomeMenuBT B)
        {
            if (A.Get_TaskLocation() > B.Get_TaskLocation()) return 1;
            else if (A.Get_TaskLocation() < B.Get_TaskLocation()) return -1;
            else return 0;
        });
        // Placement runs after sorting, so the slots follow task location order.
        Progress_ButtonRefresh(listGroop);
        // The background of a task room always uses the width of one slot, 1 × 15 + 12.5 = 27.5.
        objGroop.transform.Find(KeyEnum.GetKeyValue(KEY_LIST.KEY_HOME_MENU_GROOP)).transform.localScale = new Vector3(1 * upValue + 12.5f, 1, 1);
    }
    #endregion

    #region Popup Region
    /// <summary>
    /// 스킬 팝업 출력
    /// </summary>
    public void Progress_ShowSkillPopup(bool bActive) {
        if (skillPopup == null) { return; }
        // The popup sound plays only when the popup opens.
        if (bActive) { soundMgr.myAudio.PlayOneShot(soundMgr.popupSound); }
        skillPopup.gameObject.SetActive(bActive);
    }

    public void Progress_ShowErrorPopup(string strErrorString) {
        Debug.Log("에러출력");
    }
    #region 홈 화면 정보 팝업

    public void Progress_ShowRaceMapSelectPopup(HomeMenuBT bt) {

        raceReadyPopup.Show_MapSelectPopup(bt);
    }
    /// <summary>
    /// Finds the street race button to pass to the map select popup. If there is none, null is
    /// passed.
    /// </summary>
    private void Progress_ShowRaceMapSelectPopup() {
        HomeMenuBT bt = null;
        for(int i = 0;i < list_StreeBtGroop.Count;i++)
        {
            if (list_StreeBtGroop[i].Get_ButtonType == HOME_BT_TYPE.STREET_RACE)
            {
                bt = list_StreeBtGroop[i];
                break;
            }
        }
        Progress_ShowRaceMapSelectPopup(bt);
    }
    public void Progress_PopupJustRace()
    {
        raceReadyPopup.Show_FreeModePopup();
    }

    /* 레이스 팝업 관련 닫기 */
    public void Progress_TaskInfoPopup(bool active)
    {
    }
    #endregion

    /// <summary>
    /// 홈 화면의 행동 이벤트
    /// </summary>
    /// <param name="objGroop">타이틀의 오브젝트</param>
    /// <param name="listBT">버튼 오브젝트 리스트</param>
    private void Progress_StartButtonEvent(GameObject objGroop, List<HomeMenuBT> listBT)
    {
        // Acts only while the room's menu tween is in its play state, which EventButtonList treats
        // as open. It fires the first focused button and stops.
        if (objGroop.GetComponent<TweenPosition>().IsPlayState())
        {
            foreach (HomeMenuBT button in listBT)
            {
                if (button.FocusState)
                {
                    button.HomeMenuEvent();
                    break;
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// 홈 화면 정거장에 도착하면 현재 화면의 문을 오픈 합니다.
    /// WaitForSeconds와 함께 해당 메소드를 호출해주세요.
    /// </summary>
    public void Progress_HomeDoorOpen()
    {
        // Opens the door of the room now in view. CharacterShow calls it half a second into a
        // spin.
        if (Check_Room(HOME_ROOM.STREET_ROOM)) {
            anim_Door_Street.SetTrigger(KeyEnum.GetKeyValue(KEY_ANIM_LIST.KEY_HOME_DOOR_OPEN));
        }
        else if (Check_Room(HOME_ROOM.HOME_ROOM)) {
            anim_Door_Home.SetTrigger(KeyEnum.GetKeyValue(KEY_ANIM_LIST.KEY_HOME_DOOR_OPEN));
        }
        else if (Check_Room(HOME_ROOM.OFFICE_ROOM)) {
            anim_Door_Office.SetTrigger(KeyEnum.GetKeyValue(KEY_ANIM_LIST.KEY_HOME_DOOR_OPEN));
        }
        else if (Check_Room(HOME_ROOM.GYM_ROOM)) {
            anim_Door_Gym.SetTrigger(KeyEnum.GetKeyValue(KEY_ANIM_LIST.KEY_HOME_DOOR_OPEN));
        }
    }

    public void Progress_SteetDoorOpen()
    {
        // Reads the button last recorded by SetSelectButton. Init_TaskInfo and
        // Progress_SpinningHome reset that field to null.
        if (curSelectHomeBtn.Get_ButtonType == HOME_BT_TYPE.STREET_GAMECENTER)
        {
            anim_Door_Game.SetTrigger(KeyEnum.GetKeyValue(KEY_ANIM_LIST.KEY_HOME_DOOR_OPEN));
        }
        else if(curSelectHomeBtn.Get_ButtonType == HOME_BT_TYPE.STREET_REINFORCE)
        {
            anim_Door_Inven.SetTrigger(KeyEnum.GetKeyValue(KEY_ANIM_LIST.KEY_HOME_DOOR_OPEN));
        }

    }
    public void Progress_PlayDogNpcOpenDoor()
    {
        // The dog reacts only on the street.
        if(Check_Room(HOME_ROOM.STREET_ROOM))
        {
            anim_DogAnim.SetTrigger(KeyEnum.GetKeyValue(KEY_ANIM_LIST.KEY_STREET_DOG_IDLE02));
        }
    }


    #region Spinning Home
    /// <summary>
    /// 지정한 방으로 집을 회전합니다.
    /// </summary>
    /// <param name="afterRoom">회전 후의 방</param>
    public void Progress_SpinningHome(HOME_ROOM afterRoom)
    {
        // The box HUD closes before anything else in a spin.
        randomBoxHUDPopup.Button_Close();
        HOME_ROOM beforeRoom = Get_Room();

        // While reservations run, no menu opens after the spin. Otherwise the old room's menu
        // closes and the new room's menu opens.
        if (taskReservation.Check_IsRunning())
        {
            EventButtonList(Get_ButtonGroupByRoom(HOME_ROOM.STREET_ROOM), false);
            EventButtonList(Get_ButtonGroupByRoom(HOME_ROOM.HOME_ROOM), false);
            EventButtonList(Get_ButtonGroupByRoom(HOME_ROOM.OFFICE_ROOM), false);
            EventButtonList(Get_ButtonGroupByRoom(HOME_ROOM.GYM_ROOM), false);
        }
        else
        {
            EventButtonList(Get_ButtonGroupByRoom(beforeRoom), false);
            EventButtonList(Get_ButtonGroupByRoom(afterRoom), true);
        }

        // The start point is for the room being turned to, looked up before e_CurRoom changes.
        transMove = GameObject.Find(KeyEnum.GetKeyValue(Get_StartPositionByRoom(afterRoom))).transform;
        // The room must change before the sign lights below. Get_Room and the cat effect check in
        // Progress_SignLightOnOff both read e_CurRoom.
        e_CurRoom = afterRoom;
        // The selection is dropped because the old room's buttons leave the view.
        SetCurHomeMenuBT(null);
        anim_DogAnim.Play(KeyEnum.GetKeyValue(KEY_ANIM_LIST.KEY_STREET_DOG_IDLE01));

        // Dims the old room's sign and lights the new one.
        Progress_SignLightOnOff(beforeRoom, false);
        Progress_SignLightOnOff(Get_Room(), true);
        // Hidden for the turn; CharacterShow shows it again at the end.
        swipeArrow.SetActive(false);
        Progress_RotateHome();
    }

    /// <summary>
    /// 집 회전 애니메이션 시작
    /// </summary>
    private void Progress_RotateHome()
    {
        soundMgr.myAudio.PlayOneShot(soundMgr.homeSwipe);
        gymLabelPopup.SetActive(false);

        // The yaw comes from v_HomeRotation for the new room. A 1.5 second ease-out tween calls
        // CompleteTabRoom when it ends, which clears isHouseSpinning. CharacterShow starts at the
        // same time and runs alongside the tween.
        LTDescr tween = LeanTween.rotateLocal(obj_Home.gameObject, v_HomeRotation[(int)Get_Room()], 1.5f);
        tween.setOnComplete(CompleteTabRoom);
        tween.setEase(LeanTweenType.easeOutExpo);
        StartCoroutine(CharacterShow());
    }

    /// <summary>
    /// 방 간판 라이트 On/Off
    /// </summary>
    private void Progress_SignLightOnOff(HOME_ROOM eOnRoom, bool bOn)
    {
        TweenColor signText = null;
        if (eOnRoom == HOME_ROOM.HOME_ROOM)
        {
            signText = meshText_Home;
        }
        else if (eOnRoom == HOME_ROOM.STREET_ROOM)
        {
            signText = meshText_Street;
        }
        else if (eOnRoom == HOME_ROOM.OFFICE_ROOM)
        {
            signText = meshText_Office;
        }
        else if (eOnRoom == HOME_ROOM.GYM_ROOM)
        {
            signText = meshText_Gym;
        }

        // The cat effect follows the current room, not eOnRoom. Both calls in a spin therefore
        // leave it in the same state: shown only in the home room.
        if (GlobalDataManager.GetInstance().Check_Character(KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE))
        {
            MarieCharacter marie = (MarieCharacter)HomeCharacter;
            if (marie != null && marie.catSleepEff != null)
            {
                if (Check_Room(HOME_ROOM.HOME_ROOM))
                {
                    marie.catSleepEff.SetActive(true);
                }
                else
                {
                    marie.catSleepEff.SetActive(false);
                }
            }
        }

        // Playing forward lights the sign; playing in reverse dims it.
        if (bOn)
        {
            signText.PlayForward();
        }
        else
        {
            signText.PlayReverse();
        }
    }

    /// <summary>
    /// Half a second into the spin, the room's door opens and the default position gets a yaw for
    /// the room (street 285°, home 25°, office 160°, gym 115°). The character is then reset at that
    /// position, dressed for the room and sent to transMove.
    /// </summary>
    IEnumerator CharacterShow()
    {
        yield return new WaitForSeconds(0.5f);

        Progress_HomeDoorOpen();

        Transform trans = GameObject.Find(KeyEnum.GetKeyValue(KEY_POSITION_LIST.KEY_POS_DEFAULT)).transform;
        if (Check_Room(HOME_ROOM.STREET_ROOM)) {
            trans.rotation = Quaternion.Euler(0, 285, 0);
        }
        else if (Check_Room(HOME_ROOM.HOME_ROOM)) {
            trans.rotation = Quaternion.Euler(0, 25, 0);
        }
        else if (Check_Room(HOME_ROOM.OFFICE_ROOM)) {
            trans.rotation = Quaternion.Euler(0, 160, 0);
        }
        else if (Check_Room(HOME_ROOM.GYM_ROOM)) {
            trans.rotation = Quaternion.Euler(0, 115, 0);
        }

        HomeCharacter.InitCharcterAnimation(trans);
        HomeCharacter.RoomTypeCharacterPart(Get_Room());
        HomeCharacter.MovoStartPoint(transMove);

        // The gym label appears one second later, and only if the room is still the gym at that
        // moment.
        if (Check_Room(HOME_ROOM.GYM_ROOM)) {
            yield return new WaitForSeconds(1f);
            gymLabelPopup.SetActive(Check_Room(HOME_ROOM.GYM_ROOM));
        }

		// The daily quest drop opens only on the street, and only after the tutorial.
		if (!ItemDB.Check_TutorialFinished_All()) {
			questPanel.Progress_DailyDropToggle(false);
		} else {
			questPanel.Progress_DailyDropToggle(Check_Room(HOME_ROOM.STREET_ROOM));
		}
        swipeArrow.SetActive(true);
    }

    #endregion

    #region Task Region
    /// <summary>
    /// 버튼으로 태스크 시작
    /// </summary>
    public void Progress_TaskStart(HomeMenuBT taskButtonInfo)
    {
        // curTask is set before the checks, so it changes even when the task is refused.
        curTask = taskButtonInfo.Get_TaskInfo();
        CharacterTaskData taskData = TableManager.GetInstance().GetCharTaskData(taskButtonInfo.Get_TaskUID());
        ItemData resourceItem = TableManager.GetInstance().Get_DBItem(taskData.iUseResourceID);

        // A task whose rewards include AP is refused while AP is full.
        if (!Check_TaskCanProgress(taskData))
        {
            return;
        }
        Progress_TaskSpendAction(taskData, resourceItem);
    }

    /// <summary>
    /// 태스크 정보로 태스크 시작
    /// </summary>
    public void Progress_TaskStart(HomeTaskInfo taskButtonInfo)
    {
        if (taskButtonInfo == null)
        {
            return;
        }
        // The same flow as the button overload, starting from task info. It returns at once on
        // null.
        curTask = taskButtonInfo;
        CharacterTaskData taskData = TableManager.GetInstance().GetCharTaskData(taskButtonInfo.Get_TaskUID());
        ItemData resourceItem = TableManager.GetInstance().Get_DBItem(taskData.iUseResourceID);

        if (!Check_TaskCanProgress(taskData))
        {
            return;
        }
        // This overload also lowers the task count and saves.
        Progress_TaskSpendAction(taskButtonInfo, resourceItem);
    }

    /// <summary>
    /// Any room other than gym or home, the street included, returns the office list.
    /// </summary>
    public List<HomeMenuBT> Get_HomeMenuBTs(HOME_ROOM room)
    {
        switch (room)
        {
            case HOME_ROOM.GYM_ROOM:
                return list_GymBtGroop;
            case HOME_ROOM.HOME_ROOM:
                return list_HomeBtGroop;
            case HOME_ROOM.OFFICE_ROOM:
            default:
                return list_OfficeBtGroop;
        }
    }

    /// <summary>
    /// 태스크 예약
    /// </summary>
    public void Progress_TaskReservation(HomeMenuBT taskButtonInfo)
    {
        // Adds the button to the queue. The reservation coroutine is started only when it is not
        // already running.
        taskReservation.Progress_TaskReservation(taskButtonInfo);
        if (!taskReservation.Check_IsRunning())
        {
            StartCoroutine(taskReservation.Task);
        }
    }

    /// <summary>
    /// 예약 시 AP 감소 이펙트
    /// </summary>
    public void Progress_TaskReservationEffect()
    {
        // Both tweens restart from the beginning, so repeated taps replay the effect. The reserved
        // AP count rises, and the label drops by one.
        actionPointEffect.gameObject.SetActive(true);
        actionPointEffect.GetComponent<TweenAlpha>().ResetToBeginning();
        actionPointEffect.GetComponent<TweenAlpha>().PlayForward();
        actionPointEffect.GetComponent<TweenPosition>().ResetToBeginning();
        actionPointEffect.GetComponent<TweenPosition>().PlayForward();
        actionPointEffect.text = "-1";
        actionPointEffect.color = Color.red;
        actionReservationPoint++;
        Refresh_ActionPoint();
    }

    public void Progress_ReservationDone()
    {
        // Releases one reserved point, so the AP label no longer subtracts it.
        actionReservationPoint--;
        Refresh_ActionPoint();
    }

    /// <summary>
    /// 예약 취소 시 AP 증가 이펙트
    /// </summary>
    public void Progress_TaskUnReservationEffect()
    {
        // Mirror of the reservation effect, with "+1" in green, giving one reserved point back to
        // the label.
        actionPointEffect.gameObject.SetActive(true);
        actionPointEffect.GetComponent<TweenAlpha>().ResetToBeginning();
        actionPointEffect.GetComponent<TweenAlpha>().PlayForward();
        actionPointEffect.GetComponent<TweenPosition>().ResetToBeginning();
        actionPointEffect.GetComponent<TweenPosition>().PlayForward();
        actionPointEffect.text = "+1";
        actionPointEffect.color = Color.green;
        actionReservationPoint--;
        Refresh_ActionPoint();
    }

    public void Progress_TaskReFillPopup(HomeMenuBT taskButtonInfo)
    {
        taskRefillPopup.Init_TaskCountRefill(taskButtonInfo);
    }

    public void Progress_APFillPopup()
    {
        taskRefillPopup.Init_APRefill();
    }

    /// <summary>
    /// 태스크 리소스 소모 후 캐릭터 행동 시작
    /// </summary>
    private void Progress_TaskSpendAction(CharacterTaskData taskData, ItemData resourceItemData)
    {
        // Only gold, cash and AP IDs pass Check_TaskUseResource. For any other resource, the
        // item's English name goes into an error text.
        if (Check_TaskUseResource(taskData.iUseResourceID))
        {
            // If spending fails, the error names the resource and nothing else changes.
            if (ItemDB.Process_SpendMoneyType(taskData.iUseResourceID, taskData.iUseResourceVal))
            {
                // Starts the task's character animation through DelegateEvent and clears focus on
                // every button.
                DelegateEvent.NotifyPlayCharacterAnimation(null, curTask.Get_CharacterAni());
                AllTaskBtnNonFocus();
                // Spending AP calls UseActionPoint, which restarts the recharge timer if it had
                // stopped.
                if (resourceItemData.itemID == (int)TYPE_KEY.RESOURCE_ACTION_POINT)
                {
                    UseActionPoint();
                }
                Progress_TaskInfoPopup(false);
            }
            else
            {
                string resourceName = string.Empty;
                // The English resource name for the error message; any other ID leaves it empty.
                switch (taskData.iUseResourceID)
                {
                    case (int)TYPE_KEY.RESOURCE_GOLD:
                        resourceName = "Gold";
                        break;
                    case (int)TYPE_KEY.RESOURCE_CASH:
                        resourceName = "Gem";
                        break;
                    case (int)TYPE_KEY.RESOURCE_ACTION_POINT:
                        resourceName = "Action Card";
                        break;
                }
                Progress_TaskInfoPopup(false);
                string message = string.Format("There is not enough {0}.", resourceName);
                Progress_ShowErrorPopup(message);
            }
        }
        else
        {
            TextData textData = TableManager.GetInstance().GetTextData(resourceItemData.itemNameTextID);
            string message = textData.strEnText + "!!!I can not start because I do not have enough resources.";
            Progress_TaskInfoPopup(false);
            Progress_ShowErrorPopup(message);
        }
    }

    /// <summary>
    /// 태스크 리소스 소모 후 횟수 차감 및 캐릭터 행동 시작
    /// </summary>
    private void Progress_TaskSpendAction(HomeTaskInfo taskData, ItemData resourceItemData)
    {
        if (Check_TaskUseResource(taskData.Get_TaskUseResourceID()))
        {
            if (ItemDB.Process_SpendMoneyType(taskData.Get_TaskUseResourceID(), taskData.Get_TaskUseResourceVal()))
            {
                // The count goes down before the animation starts, and the change is saved a few
                // steps below.
                taskData.Set_CountChange(taskData.Get_Count() - 1);
                DelegateEvent.NotifyPlayCharacterAnimation(null, taskData.ePlayAnim);
                AllTaskBtnNonFocus();
                if (resourceItemData.itemID == (int)TYPE_KEY.RESOURCE_ACTION_POINT)
                {
                    UseActionPoint();
                }
                Progress_TaskInfoPopup(false);
                ItemDB.Progress_Save();
            }
            else
            {
                string resourceName = string.Empty;
                // The same resource naming as the table-data overload.
                switch (taskData.Get_TaskUseResourceID())
                {
                    case (int)TYPE_KEY.RESOURCE_GOLD:
                        resourceName = "Gold";
                        break;
                    case (int)TYPE_KEY.RESOURCE_CASH:
                        resourceName = "Gem";
                        break;
                    case (int)TYPE_KEY.RESOURCE_ACTION_POINT:
                        resourceName = "Action Card";
                        break;
                }
                Progress_TaskInfoPopup(false);
                string message = string.Format("There is not enough {0}.", resourceName);
                Progress_ShowErrorPopup(message);
            }
        }
        else
        {
            TextData textData = TableManager.GetInstance().GetTextData(resourceItemData.itemNameTextID);
            string message = textData.strEnText + "!!!I can not start because I do not have enough resources.";
            Progress_TaskInfoPopup(false);
            Progress_ShowErrorPopup(message);
        }
    }
    #endregion

    #region Enum & String
    public float Get_CharacterAniLength()
    {
        // Returns 0 while an animation is playing, otherwise the animation length.
        if (HomeCharacter.Check_PlayAnimation())
        {
            return 0.0f;
        }

        return HomeCharacter.Get_AnimatoinLength();
    }
    #endregion

    #region Check method
    public bool Check_BoxHUDPopupIsActive()
    {
       return randomBoxHUDPopup.gameObject.activeSelf;
    }

    public bool Check_CharacterIsWorking()
    {
        // Busy when an animation plays, when Check_MoveFinish is true, or when the house is
        // spinning. Progress_EventStart repeats the same test inline.
        return HomeCharacter.Check_PlayAnimation() || HomeCharacter.Check_MoveFinish || isHouseSpinning;
    }

    public bool Check_CharacterTaskMovingFinish()
    {
        return HomeCharacter.Check_MoveFinish;
    }

    /// <summary>
    /// 다음 레이스로 이동해야 하는지 확인
    /// </summary>
    private bool Check_ShowNextRace()
    {
        return GlobalDataManager.GetInstance().goNextStage;
    }

    /// <summary>
    /// 이전 씬이 그랑프리였는지 확인
    /// </summary>
    private bool Check_PreviewSceneISGrandPrix()
    {
        // A non-zero enemy index means the last scene was the grand prix.
        return GlobalDataManager.GetInstance().iEnemyCharIdx != 0;
    }
    
    /// <summary>
    /// 현재 팝업이 활성화 된 창이 하나라도 있는지 확인
    /// </summary>
    /// <returns></returns>
    public bool Check_PopupIsActive()
    {
        // Covers twelve popups. The race popup uses its own Check_IsActive; the others use
        // activeSelf.
        return skillPopup.gameObject.activeSelf || raceReadyPopup.Check_IsActive() || levelUpPopup.gameObject.activeSelf || taskRefillPopup.gameObject.activeSelf || exitPopup.gameObject.activeSelf || cashShopPopup.gameObject.activeSelf || randomBoxHUDPopup.gameObject.activeSelf || randomBoxPopup.gameObject.activeSelf || profilePopup.gameObject.activeSelf|| attendancePopup.gameObject.activeSelf || monthEventPopup.gameObject.activeSelf || gemRequirePopup.gameObject.activeSelf;
    }

    public bool Check_PopupIsActive(MonoBehaviour panel)
    {
        return panel.gameObject.activeSelf;
    }
    /// <summary>
    /// 현재 가지고 있는 보상 아이템 중 AP 포인트가 있는지 확인
    /// </summary>
    /// <param name="taskData"></param>
    /// <returns></returns>
    private bool Check_RewardIsActionPoint(CharacterTaskData taskData)
    {
        // True when any of the four reward slots holds the AP item.
        if (taskData.iRewardItemIdx1 == (int)TYPE_KEY.RESOURCE_ACTION_POINT || taskData.iRewardItemIdx2 == (int)TYPE_KEY.RESOURCE_ACTION_POINT || taskData.iRewardItemIdx3 == (int)TYPE_KEY.RESOURCE_ACTION_POINT || taskData.iRewardItemIdx4 == (int)TYPE_KEY.RESOURCE_ACTION_POINT)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 캐릭터가 바라보는 방을 체크합니다.
    /// 거리, 차량 내, 홈, 헬스장, 사무실
    /// </summary>
    /// <param name="checkRoom">지정한 방의 정보</param>
    /// <returns></returns>
    public bool Check_Room(HOME_ROOM checkRoom)
    {
        // Compares against the room last set by Progress_SpinningHome.
        return e_CurRoom.Equals(checkRoom);
    }

    /// <summary>
    /// 홈 버튼의 타입이 강화 여부 판단
    /// </summary>
    /// <param name="check">확인 할 버튼의 타입 값</param>
    /// <returns>강화 이면 true 아니면 false</returns>
    private bool Check_ButtonTypeIsReinforce(HOME_BT_TYPE check)
    {
        if(check == HOME_BT_TYPE.HOME_REINFORCE || check == HOME_BT_TYPE.OFFICE_REINFORCE || check == HOME_BT_TYPE.GYM_REINFORCE)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 버튼의 레벨 제한 비교 및 배치 재배팅
    /// </summary>
    /// <param name="button">버튼</param>
    /// <param name="position">X 축 좌표값</param>
    /// <returns></returns>
    private bool Process_ButtonActiveByLevel(HomeMenuBT button, float position)
    {
        // Returns true for any non-null button, even one left hidden by its level. This is why
        // Progress_ButtonRefresh advances its slot for locked buttons too.
        if(button == null)
        {
            return false;
        }

        if (button.Get_TaskInfo().Check_TaskLevel())
        {
            button.gameObject.SetActive(true);
            button.gameObject.transform.localPosition = new Vector3(position, 0, 0);
        }
        return true;
    }

    private bool Check_TaskCanProgress(CharacterTaskData curTaskData)
    {
        // The full-AP check applies only to tasks that reward AP; other tasks always pass.
        if (Check_RewardIsActionPoint(curTaskData) == true)
        {
            if (Check_APIsFull())
            {
                Progress_TaskInfoPopup(false);
                string message = "Action card is full. You can acquire no longer.";
                Progress_ShowErrorPopup(message);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 태스크 리소스 소모가 충분한지 확인
    /// </summary>
    /// <param name="iUseResourceItemIdx"></param>
    /// <returns></returns>
    public bool Check_TaskUseResource(int iUseResourceItemIdx)
    {
        // Accepts only the three resource IDs. It checks the kind of resource, not the amount
        // held.
        if (iUseResourceItemIdx == (int)TYPE_KEY.RESOURCE_GOLD)
        {
            return true;
        }
        else if (iUseResourceItemIdx == (int)TYPE_KEY.RESOURCE_CASH)
        {
            return true;
        }
        else if (iUseResourceItemIdx == (int)TYPE_KEY.RESOURCE_ACTION_POINT)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// AP 가 가득 찼는지 확인 후 타이터 정보 초기화
    /// </summary>
    /// <returns></returns>
    private bool Check_APIsFull()
    {
        // Has a side effect: it blanks the timer label whenever AP is full.
        if (curDBPack.Check_APIsFull())
        {
            actionTimerLabel.text = string.Empty;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 현재 태스크의 버튼 정보 반환
    /// </summary>
    /// <returns></returns>
    public HomeTaskInfo Get_CurrentTaskButton()
    {
        return curTask;
    }
    #endregion
   

    #region Getter Method
    private string Get_ActionPointInfoString()
    {
        // The label shows AP minus reserved points over the level's maximum. For example, AP 5
        // with 2 reserved and a maximum of 30 gives "3/30". AP of 0 or less shows "0/max".
        LevelUpInfoData myLVInfo = TableManager.GetInstance().Get_LevelUpInfoData(ItemDB.Get_CharacterLv());
        string strAp = curDBPack.Get_FinalAP().ToString();
        strAp = strAp.PadLeft(myLVInfo.iMaxHealthPoint.ToString().Length, '0');
        // 액션 카드 표시가 0이 아닌 예약 AP가 보이지 않도록 수정.
        if (curDBPack.Get_FinalAP() <= 0)
        {
            return string.Format("{0}/{1}", 0, myLVInfo.iMaxHealthPoint);
        }
        else
        {
            return string.Format("{0}/{1}", curDBPack.Get_FinalAP() - actionReservationPoint, myLVInfo.iMaxHealthPoint);
        }
    }

    private string Get_LevelString(int level)
    {
        // Adds a leading zero to one-character values: 7 gives "07" and 12 stays "12".
        return level.ToString().Length == 1 ? "0" + level.ToString() : level.ToString();
    }

    public HOME_ROOM Get_Room()
    {
        return e_CurRoom;
    }

    private KEY_POSITION_LIST Get_StartPositionByRoom(HOME_ROOM room)
    {
        if(room == HOME_ROOM.STREET_ROOM)
        {
            return KEY_POSITION_LIST.KEY_POS_STREET_START;
        }else if(room == HOME_ROOM.OFFICE_ROOM)
        {
            return KEY_POSITION_LIST.KEY_POS_OFFICE_START;
        }else if (room == HOME_ROOM.GYM_ROOM)
        {
            return KEY_POSITION_LIST.KEY_POS_GYM_START;
        }else if(room == HOME_ROOM.HOME_ROOM)
        {
            return KEY_POSITION_LIST.KEY_POS_HOME_START;
        }
        // Any other room maps to the default position key.
        return KEY_POSITION_LIST.KEY_POS_DEFAULT;
    }

    private GameObject Get_CharacterObj()
    {
        // Marie's prefab is the fallback when mName matches no character.
        KEY_OBJECT_LIST keyObj = KEY_OBJECT_LIST.KEY_HOME_MARIE_SETUP;

        if (mName == KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE)
        {
            keyObj = KEY_OBJECT_LIST.KEY_HOME_STEVE_SETUP;
        }
        else if (mName == KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE)
        {
            keyObj = KEY_OBJECT_LIST.KEY_HOME_MARIE_SETUP;
        }
        else if (mName == KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO)
        {
            keyObj = KEY_OBJECT_LIST.KEY_HOME_DEVITO_SETUP;
        }
        return Resources.Load(KeyEnum.GetKeyValue(keyObj)) as GameObject;
    }
    /// <summary>
    /// Returns null for a room outside the four.
    /// </summary>
    private GameObject Get_ButtonGroupByRoom(HOME_ROOM room)
    {
        if(room == HOME_ROOM.STREET_ROOM)
        {
            return obj_StreeBtGroop;
        }else if(room == HOME_ROOM.OFFICE_ROOM)
        {
            return obj_OfficeBtGroop;
        }else if(room == HOME_ROOM.GYM_ROOM)
        {
            return obj_GymBtGroop;
        }else if(room == HOME_ROOM.HOME_ROOM)
        {
            return obj_HomeBtGroop;
        }
        return null;
    }

    private HomeMenuBT Get_NewButton(GameObject uiButton, GameObject parent)
    {
        GameObject buttonObj = Instantiate(uiButton, parent.transform);
        // Local rotation and scale are reset so the button takes the group's orientation and size.
        buttonObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
        buttonObj.transform.localScale = Vector3.one;

        return buttonObj.GetComponent<HomeMenuBT>();
    }

    /// <summary>
    /// Searches home, then office, then gym, and returns the first button with the UID. Street
    /// buttons are not searched.
    /// </summary>
    public HomeMenuBT Get_TaskButton(int UID)
    {
        for (int i = 0; i < list_HomeBtGroop.Count; i++)
        {
            if(list_HomeBtGroop[i].Check_TaskUID(UID))
            {
                return list_HomeBtGroop[i];
            }
        }
        for(int i = 0; i < list_OfficeBtGroop.Count; i++)
        {
            if (list_OfficeBtGroop[i].Check_TaskUID(UID))
            {
                return list_OfficeBtGroop[i];
            }
        }
        for(int i = 0; i < list_GymBtGroop.Count; i++)
        {
            if (list_GymBtGroop[i].Check_TaskUID(UID))
            {
                return list_GymBtGroop[i];
            }
        }
        return null;
    }
    public HomeMenuBT Get_TaskButton(HomeTaskInfo info)
    {
        
        List<HomeMenuBT> list = null;
        // The list comes from info's room. The match is the button whose task info is the same
        // object as curTask.
        if(info.Get_Room() == HOME_ROOM.HOME_ROOM)
        {
            list = list_HomeBtGroop;
        }else if(info.Get_Room() == HOME_ROOM.OFFICE_ROOM)
        {
            list = list_OfficeBtGroop;
        }else if(info.Get_Room() == HOME_ROOM.GYM_ROOM)
        {
            list = list_GymBtGroop;
        }

        foreach(HomeMenuBT bt in list)
        {
            if(bt.Get_TaskInfo() == curTask)
            {
                return bt;
            }
        }

        return null;
        
    }
    public List<HomeMenuBT> Get_HomeTaskButtonList(string key)
    {
        // The string keys "1", "2" and "3" pick office, gym and home; anything else gives null.
        if (key == "1")
        {
            return list_OfficeBtGroop;
        }
        else if (key == "2")
        {
            return list_GymBtGroop;
        }
        else if (key == "3")
        {
            return list_HomeBtGroop;
        }
        return null;
    }

    /// <summary>
    /// 캐릭터의 정보를 가져옵니다.
    /// </summary>
    /// <returns>캐릭터 객체 정보</returns>
    public CharacterButtonInfo Get_CharacterButtonData()
    {
        return playerInfo;
    }
    #endregion

    #region Controller Event Region
    /// <summary>
    /// Central dispatcher for pad keys, swipes and on-screen popup buttons. Nothing happens during
    /// the tutorial, while the character is busy, or while the house spins. ClosePopup runs first,
    /// so the popup branch below runs only if a popup is still open after it.
    /// </summary>
    public void Progress_EventStart(PSKEY_LIST eKey)
    {

        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            return;
        }

        if (HomeCharacter.Check_PlayAnimation() || HomeCharacter.Check_MoveFinish || isHouseSpinning)
        {
            return;
        }

        ClosePopup();

        if (Check_PopupIsActive())
        {              
            if (Check_PopupIsActive(skillPopup))
            {
                if (eKey == PSKEY_LIST.PSKEY_O) 
                {
                    skillPopup.SetSkillBuyOrEnchant();
                }
                if (eKey == PSKEY_LIST.PSKEY_X) {
                    ClosePopup();
                }
            }
            return;
        }

        // Direction keys are handed to PS4UDRL, and no other key is checked after them.
        if(eKey == PSKEY_LIST.PSKEY_UP || eKey == PSKEY_LIST.PSKEY_DOWN || eKey == PSKEY_LIST.PSKEY_RIGHT || eKey == PSKEY_LIST.PSKEY_LEFT)
        {
            PS4UDRL(eKey);
            return;
        }
        if(eKey == PSKEY_LIST.PSKEY_R1)
        {
            PS4R1();
            return;
        }
        if(eKey == PSKEY_LIST.PSKEY_L1)
        {
            PS4L1();
            return;
        }
        if(eKey == PSKEY_LIST.PSKEY_O)
        {
            PS4O();
            return;
        }
        if(eKey == PSKEY_LIST.PSKEY_X)
        {
            PS4X();
            return;
        }
        if(eKey == PSKEY_LIST.PSKEY_TRIANGLE)
        {
            PS4Triangle();
            return;
        }
        if(eKey == PSKEY_LIST.PSKEY_SQUARE)
        {
            PS4Square();
            return;
        }
    }
    /// <summary>
    /// Lets the on-screen popup buttons reuse the path of the O and X keys.
    /// </summary>
    public void TouchPopupOBtn()
    {
        Progress_EventStart(PSKEY_LIST.PSKEY_O);
    }
    public void TouchPopupXBtn()
    {
        Progress_EventStart(PSKEY_LIST.PSKEY_X);
    }
    /// <summary>
    /// 키 패드의 오른쪽 방향키 행동 처리 -> 오른쪽으로 홈이 회전하는 이벤트
    /// </summary>
    public void PS4R1()
    {
        // Turns right in the order street → office → gym → home → street. isHouseSpinning is set
        // before the spin, so input stays blocked until CompleteTabRoom.
        if (Check_ScreenLock()) return;
        isHouseSpinning = true;
        HOME_ROOM afRoom = HOME_ROOM.STREET_ROOM;
        if(Check_Room(HOME_ROOM.STREET_ROOM))
        {
            afRoom = HOME_ROOM.OFFICE_ROOM;
        }
        else if(Check_Room(HOME_ROOM.HOME_ROOM))
        {
            afRoom = HOME_ROOM.STREET_ROOM;
        }
        else if(Check_Room(HOME_ROOM.GYM_ROOM))
        {
            afRoom = HOME_ROOM.HOME_ROOM;
        }
        else if(Check_Room(HOME_ROOM.OFFICE_ROOM))
        {
            afRoom = HOME_ROOM.GYM_ROOM;
        }
        Progress_SpinningHome(afRoom);
    }

    /// <summary>
    /// 키 패드의 왼쪽 방향키 행동 처리 -> 왼쪽으로 홈이 회전하는 이벤트
    /// </summary>
    public void PS4L1()
    {
        // The left order is street → home → gym → office → street, the reverse of PS4R1.
        if (Check_ScreenLock()) return;
        isHouseSpinning = true;
        HOME_ROOM afRoom = HOME_ROOM.STREET_ROOM;

        if (Check_Room(HOME_ROOM.STREET_ROOM))
        {
            afRoom = HOME_ROOM.HOME_ROOM;
        }
        else if (Check_Room(HOME_ROOM.HOME_ROOM))
        {
            afRoom = HOME_ROOM.GYM_ROOM;
        }
        else if (Check_Room(HOME_ROOM.GYM_ROOM))
        {
            afRoom = HOME_ROOM.OFFICE_ROOM;
        }
        else if (Check_Room(HOME_ROOM.OFFICE_ROOM))
        {
            afRoom = HOME_ROOM.STREET_ROOM;
        }
        Progress_SpinningHome(afRoom);
    }

    public void Progress_StartTaskEvent()
    {
        // Fires the focused button of the room in view, through Progress_StartButtonEvent.
        if (Check_Room(HOME_ROOM.STREET_ROOM))
        {
            Progress_StartButtonEvent(obj_StreeBtGroop, list_StreeBtGroop);
            return;
        }
        else if (Check_Room(HOME_ROOM.HOME_ROOM))
        {
            Progress_StartButtonEvent(obj_HomeBtGroop, list_HomeBtGroop);
            return;
        }
        else if (Check_Room(HOME_ROOM.GYM_ROOM))
        {
            Progress_StartButtonEvent(obj_GymBtGroop, list_GymBtGroop);
            return;
        }
        else if (Check_Room(HOME_ROOM.OFFICE_ROOM))
        {
            Progress_StartButtonEvent(obj_OfficeBtGroop, list_OfficeBtGroop);
            return;
        }
    }
    #endregion

    #region Change scene
    /// <summary>
    /// 화면 전환 시 화면 암전과 함께 씬을 전환합니다.
    /// </summary>
    public void ChangeScene()
    {            
        // The block panel covers the screen during the fade. The load waits fadeInDuration +
        // showDuration, then hands BaseScene's FadeOut the fade-out duration and a KEY_METHOD_LIST
        // key.
        blockPanel.SetActive(true);
        TableManager.GetInstance().Set_PlayMode(PLAY_MODE.PLAY_SOLO_MODE);
        StartCoroutine(FadeOut(fadeInDuration + showDuration));
    }

    IEnumerator FadeOut(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        FadeOut();
    }

    /// <summary>
    /// 화면 페이드 아웃
    /// </summary>
    public void FadeOut()
    {
        FadeOut(fadeOutDuration, KeyEnum.GetKeyValue(KEY_METHOD_LIST.KEY_LOAD_NEXT_SCENE));
    }

    /// <summary>
    /// 화면 씬 전환
    /// </summary>
    public void LoadNextScene()
    {
        // For the loading, grand prix and free mode targets, a NextSceneInfo object is made from a
        // Resources prefab and kept across the load with DontDestroyOnLoad. It carries the target
        // mode, plus nextRaceMap when one was set.
        string sceneName = string.Empty;
        NextSceneInfo nextSceneInfo = null;
        // 씬이 로딩씬, 그랑프리씬, 자유 진행 일때 초기화 해줌
        if (eNextScene == KEY_SCENE_LIST.KEY_LOADING_SCENE || eNextScene == KEY_SCENE_LIST.KEY_WORLD_GRAND_PRIX_VSSCENE || eNextScene == KEY_SCENE_LIST.KEY_JUST_ALLRACE_SCENE) {
            GameObject prefab = Resources.Load("Prefabs/NextSceneInfo") as GameObject;
            GameObject go = Instantiate(prefab);
            nextSceneInfo = go.GetComponent<NextSceneInfo>();
            go.name = "NextSceneInfo";
            DontDestroyOnLoad(nextSceneInfo);
        }
        if (eNextScene == KEY_SCENE_LIST.KEY_LOADING_SCENE)
        {
            // Race and free mode both go through NowLoadingScene; only the NextScene mode differs.
            sceneName = "NowLoadingScene";
            if (nextRaceMap != null)
            {
                nextSceneInfo.SetNextScene(NextSceneInfo.NextScene.NextScene_PVE4Play, nextRaceMap);
            }
            else
            {
                nextSceneInfo.SetNextScene(NextSceneInfo.NextScene.NextScene_PVE4Play);
            }
        }
        else if (eNextScene == KEY_SCENE_LIST.KEY_WORLD_GRAND_PRIX_VSSCENE)
        {
            sceneName = "WorldGrandFrixVSScene";
            if (nextRaceMap != null)
            {
                nextSceneInfo.SetNextScene(NextSceneInfo.NextScene.NextScene_WorldGrandPrix, nextRaceMap);
            }
            else
            {
                nextSceneInfo.SetNextScene(NextSceneInfo.NextScene.NextScene_WorldGrandPrix);
            }
        }
        else if (eNextScene == KEY_SCENE_LIST.KEY_JUST_ALLRACE_SCENE)
        {
            sceneName = "NowLoadingScene";
            if (nextRaceMap != null)
            {
                nextSceneInfo.SetNextScene(NextSceneInfo.NextScene.NextScene_FreeMode, nextRaceMap);
            }
            else
            {
                nextSceneInfo.SetNextScene(NextSceneInfo.NextScene.NextScene_FreeMode);
            }
        }
        else if (eNextScene == KEY_SCENE_LIST.KEY_INVENTORY_SCENE)
        {
            sceneName = "InventoryScene";
        }
        else if (eNextScene == KEY_SCENE_LIST.KEY_SELECT_SCENE)
        {
            sceneName = "SelectScene";
        }
        else if (eNextScene == KEY_SCENE_LIST.KEY_SHOP_SCENE)
        {
            sceneName = "ShopScene";
        }

        // Scenes are loaded by name, so each name must be in the build's scene list.
        SceneManager.LoadScene(sceneName);
    }

    #endregion


    #region private method

    #region Input check method
    /// <summary>
    /// 버튼 리스트 열기
    /// </summary>
    public bool EventButtonList(GameObject objBTGroop, bool bNextTapOpen)
    {
        // The group's TweenPosition play state serves as its open flag. The group opens only when
        // closed and closes only when open, and the method returns true when it changed something.
        TweenPosition tween_btGroop = objBTGroop.GetComponent<TweenPosition>();
        if (!tween_btGroop.IsPlayState() && bNextTapOpen)
        {
            tween_btGroop.PlayForward();
            return true;
        }
        else if (tween_btGroop.IsPlayState() && !bNextTapOpen)
        {
            tween_btGroop.PlayReverse();
            return true;
        }
        return false;
    }
    public bool EventButtonList(HOME_ROOM room, bool bNextTapOpen)
    {
        return EventButtonList(Get_ButtonGroupByRoom(room), bNextTapOpen);
    }
    /// <summary>
    /// 텍스트 색상 이벤트
    /// </summary>
    public void SetSelectButton(HomeMenuBT selectBtn)
    {
        // 해당 포커스 초기화
        List<HomeMenuBT> selectGroop = null;

        // Finds which room list holds the button. A button in none of them is ignored.
        if (list_StreeBtGroop.Contains(selectBtn))
        {
            selectGroop = list_StreeBtGroop;
        }
        else if (list_OfficeBtGroop.Contains(selectBtn))
        {
            selectGroop = list_OfficeBtGroop;
        }
        else if (list_GymBtGroop.Contains(selectBtn))
        {
            selectGroop = list_GymBtGroop;
        }
        else if (list_HomeBtGroop.Contains(selectBtn))
        {
            selectGroop = list_HomeBtGroop;
        }
        if (selectGroop == null)
        {
            return;
        }

        // Exactly one button in the group keeps focus, and it then becomes curSelectHomeBtn.
        for (int i = 0; i < selectGroop.Count; i++)
        {
            if (selectGroop[i] == selectBtn)
            {
                selectGroop[i].FocusState = true;
            }
            else
            {
                selectGroop[i].FocusState = false;
            }
        }
        selectBtn.FocusState = true;
        SetCurHomeMenuBT(selectBtn);
    }
    /// <summary>
    /// 포커스 초기화
    /// </summary>
    public void SetCurHomeMenuBT(HomeMenuBT selectMenuBT)
    {
        curSelectHomeBtn = selectMenuBT;
    }
    #endregion

    #region Home animation Section

    /// <summary>
    /// 회전 이벤트 종료 확인
    /// </summary>
    private void CompleteTabRoom()
    {
        // Completion callback of the rotate tween. It lets input and spins run again.
        isHouseSpinning = false;
    }

    public void Progress_StartRaceLoadingScene()    // 로딩 씬 으로 갈 수 있는 상황!!!
    {
        // The target scene is stored first. Progress_ChangeScene does not set it for the street
        // car and uses what is stored here.
        eNextScene = KEY_SCENE_LIST.KEY_LOADING_SCENE;
        anim_DogAnim.SetTrigger(KeyEnum.GetKeyValue(KEY_ANIM_LIST.KEY_STREET_DOG_ACTIVE_IDLE001));
        soundMgr.myAudio.clip = soundMgr.street_Dog;
        soundMgr.myAudio.Play();

        DelegateEvent.NotifyPlayCharacterAnimation(this.gameObject, KEY_ANIM_LIST.KEY_STREET_CAR);  // 자동차 및 캐릭터 움직이기 시작!!
        ClosePopup();
    }

    public void Progress_StartWorldGrandPrixVS()    // 로딩 씬 으로 갈 수 있는 상황!!!
    {
        // The same flow as the race start, aimed at the grand prix VS scene and without the dog
        // sound.
        eNextScene = KEY_SCENE_LIST.KEY_WORLD_GRAND_PRIX_VSSCENE;
        anim_DogAnim.SetTrigger(KeyEnum.GetKeyValue(KEY_ANIM_LIST.KEY_STREET_DOG_ACTIVE_IDLE001));

        DelegateEvent.NotifyPlayCharacterAnimation(this.gameObject, KEY_ANIM_LIST.KEY_STREET_CAR);  // 자동차 및 캐릭터 움직이기 시작!!
        ClosePopup();
    }

    public void Progress_StartJustRace()    // 로딩 씬 으로 갈 수 있는 상황!!!
    {
        // The same flow, aimed at the free race.
        eNextScene = KEY_SCENE_LIST.KEY_JUST_ALLRACE_SCENE;
        anim_DogAnim.SetTrigger(KeyEnum.GetKeyValue(KEY_ANIM_LIST.KEY_STREET_DOG_ACTIVE_IDLE001));

        DelegateEvent.NotifyPlayCharacterAnimation(this.gameObject, KEY_ANIM_LIST.KEY_STREET_CAR);  // 자동차 및 캐릭터 움직이기 시작!!            
        ClosePopup();
    }
    #endregion
           
    public void Progress_QuestPanelActiveTutoFinished()
    {
        questPanel.Progress_DailyDropToggle(true);
    }
    #endregion

    /// <summary>
    /// 화면 팝업창들 다 닫기
    /// </summary>
    public void ClosePopup()
    {
        // Does nothing during the tutorial. Each open popup is closed through its own close
        // method. The exit popup goes through Button_ExitCancle, which also rebinds ESC.
        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            return;
        }
        AllTaskBtnNonFocus();
        Progress_TaskInfoPopup(false);

        if (skillPopup.gameObject.activeSelf)
        {
            Progress_ShowSkillPopup(false);
        }
        if (levelUpPopup.gameObject.activeSelf)
        {
            levelUpPopup.Button_Close();
        }
        if (taskRefillPopup.gameObject.activeSelf)
        {
            taskRefillPopup.Button_Close();
        }
        if (raceReadyPopup.gameObject.activeSelf)
        {
            raceReadyPopup.Button_Close();
        }
        if (cashShopPopup.gameObject.activeSelf)
        {
            cashShopPopup.Button_ClosePopup();
        }
        if (randomBoxHUDPopup.gameObject.activeSelf)
        {
            randomBoxHUDPopup.Button_Close();
        }
        if (profilePopup.gameObject.activeSelf)
        {
            profilePopup.Button_Close();
        }
        if (attendancePopup.gameObject.activeSelf)
        {
            attendancePopup.Button_Close();
        }
        if (randomBoxPopup.gameObject.activeSelf)
        {
            randomBoxPopup.Button_ClosePopup();
        }
        if (monthEventPopup.gameObject.activeSelf)
        {
            monthEventPopup.Button_Close();
        }
        if (gemRequirePopup.gameObject.activeSelf)
        {
            gemRequirePopup.Button_Close();
        }
        if (exitPopup.gameObject.activeSelf)
        {
            Button_ExitCancle();
        }
    }

    public void AllTaskBtnNonFocus()
    {
        for (int i = 0; i < list_StreeBtGroop.Count; i++)
        {
            list_StreeBtGroop[i].FocusState = false;
        }
        for (int i = 0; i < list_HomeBtGroop.Count; i++)
        {
            list_HomeBtGroop[i].FocusState = false;
        }
        for (int i = 0; i < list_OfficeBtGroop.Count; i++)
        {
            list_OfficeBtGroop[i].FocusState = false;
        }
        for (int i = 0; i < list_GymBtGroop.Count; i++)
        {
            list_GymBtGroop[i].FocusState = false;
        }
    }

    public void TutorialSwipe() {
        // The tutorial swipe always uses the right-turn room order.
        PS4R1();
    }

    public void UseActionPoint()
    {
        DateTime nowTime = System.DateTime.Now.ToLocalTime();
        // If the due time is still ahead, the running countdown is kept. Otherwise, for example
        // when AP was full and the timer had stopped, the next charge is set 6 minutes from now.
        if (nowTime < curDBPack.apChargeDateTime)
        {
            return;
        }
        curDBPack.apChargeDateTime = nowTime.AddMinutes(6);
    }

    #region button event method

    public void Button_MonthEvent()
    {
        monthEventPopup.Init_MonthEvent();
    }
    /// <summary>
    /// 게임 나가기 패널
    /// </summary>
    public void Button_ExitPopup()
    {
        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            return;
        }

        // ESC first closes any open popup. With none open, it goes to character select and rebinds
        // ESC to Button_ExitCancle.
        if (Check_PopupIsActive())
        {
            ClosePopup();
        }
        else if (!Check_PopupIsActive() && !exitPopup.activeSelf)
        {
            Button_CharacterSelect();
            InputManager.Instance().Init_ESCAction(Button_ExitCancle);
        }
    }

    /// <summary>
    /// 게임 나가기 패널 -> 취소
    /// </summary>
    public void Button_ExitCancle()
    {
        // Acts only while the exit popup is visible. It also restores Button_ExitPopup as the ESC
        // action.
        if (exitPopup.activeSelf) {
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
            InputManager.Instance().Init_ESCAction(Button_ExitPopup);
            exitPopup.SetActive(false);
        }
    }

    /// <summary>
    /// 게임 나가기 패널 -> 진짜 종료
    /// </summary>
    public void Button_ApplicationQuit()
    {
        Application.Quit();
    }
    
    /// <summary>
    /// 상점 팝업 출력
    /// </summary>
    public void Button_Shop()
    {
        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            return;
        }

        // The click sound plays only when the screen is not locked, but the shop opens either way
        // and the screen is locked afterwards. This button and Button_ShortGem open tab 2;
        // Button_ShortGold opens tab 1.
        if(Check_ScreenLock() == false)
        {
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        }
        cashShopPopup.Init_CashShop(2);
        ScreenLock = true;
    }

    public void Button_ShortGold()
    {
        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            return;
        }

        if (Check_ScreenLock() == false)
        {
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        }
        cashShopPopup.Init_CashShop(1);
        ScreenLock = true;
    }

    public void Button_ShortGem()
    {
        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            return;
        }

        if (Check_ScreenLock() == false)
        {
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        }
        cashShopPopup.Init_CashShop(2);
        ScreenLock = true;
    }

    public void Button_MustShortGem()
    {
        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            return;
        }

        // Unlike the other shop buttons, the sound always plays and the shop opens through
        // MustShowShop.
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        cashShopPopup.MustShowShop(2);
        ScreenLock = true;
    }

    /// <summary>
    /// 구글 플레이 업적 팝업 호출
    /// </summary>
    public void Button_AchievementsUI()
    {
        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            return;
        }

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        SocialReportInfo.Progress_ShowAchievementsUI();
    }

    /// <summary>
    /// 구글 플레이 랭킹 팝업 호출
    /// </summary>
    public void Button_LeaderboardUI()
    {
        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            return;
        }

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        SocialReportInfo.Progress_ShowLeaderboardUI();
    }

    /// <summary>
    /// 캐릭터 선택 창으로 이동
    /// </summary>
    public void Button_CharacterSelect()
    {
        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            return;
        }

        // Leaves at once while the screen is locked. Otherwise the scene changes only when no
        // character animation is playing, but the lock is set in both cases.
        if (Check_ScreenLock()) {
            return;
        }
        if (!HomeCharacter.Check_PlayAnimation()) {
            blockPanel.SetActive(true);
            // Saves before the delayed scene change starts.
            ItemDB.Progress_Save();
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.menuButton);
            eNextScene = KEY_SCENE_LIST.KEY_SELECT_SCENE;
            ChangeScene();
        }
        ScreenLock = true;
    }
    #endregion
}
