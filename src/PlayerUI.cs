/*
 * Per-player race HUD. Update refreshes the HP and booster gauges from the PlayerRaceData given
 * through SetPlayer and skips until one is set. Touch handlers always act on player 1 taken from
 * DownHillRider. Depending on ride mode, they drive either the bike rider or the on-foot runner,
 * and in bike mode they also send skill-input codes 1–5. The class also spends active and passive
 * consumables through ItemDB and shows their effect text. It manages a small strip of skill-input
 * icons, switches to the slalom layout, shows result panels, and passes menu buttons to
 * PlayUIManager.
 */
using DG.Tweening;
using RGSK;
using System.Collections;
using UnityEngine;

public class PlayerUI : MonoBehaviour
{
    public int id;

    [SerializeField] PlayerRaceData player;

    [Header("슬라럼 UI")]
    [SerializeField] GameObject slalomPrefab;

    [SerializeField, Header("패널 정보")] GameObject playUPanel;
    [SerializeField] ResultUI resultUIPanel;

    [SerializeField, Header("정보 UI")] GameObject consumablePanel;
    [Header("정보 UI")] [SerializeField] RaceRank raceRank;
    [SerializeField] GameObject minimapUI;

    [SerializeField, Header("스킬 입력")] GameObject skillInputContainerUI;
    [SerializeField] UIGrid skillInputedGrid;

    [SerializeField, Header("타이머 및 스피드")] UILabel timerLabel;
    [SerializeField] UILabel speedLabel;

    [SerializeField, Header("이펙트")] GameObject boostEff;

    [Header("게이지")] [SerializeField] SlideGageUI healthGage;
    [SerializeField] SlideGageUI boosterGage;

    [Header("Consumable 아이템")] [SerializeField] GameObject activeItemSlot;
    [SerializeField] UISprite activeItem;
    [SerializeField] PassivePopup passivePopup;

    [SerializeField, Header("Active 아이템 라벨")] UILabel activeLabel;
    /// <summary>
    /// Holds the running hide timer so that a new item use can stop the old timer before starting
    /// another.
    /// </summary>
    IEnumerator activeLabelHide;

    [Header("튜토리얼 및 모바일 UI제어")]
    [SerializeField] public GameObject leftTouchBtn;
    [SerializeField] public GameObject rightTouchBtn;
    [SerializeField] public GameObject jumpTouchBtn;
    [SerializeField] public GameObject brakeTouchBtn;
    [SerializeField] public GameObject boosterTouchBtn;

    #region Get Seter Func
    /// <summary>
    /// Gauge refresh, item use and the result methods all read this field, so it should be set
    /// before play begins.
    /// </summary>
    public void SetPlayer(PlayerRaceData data)
    {
        player = data;
    }
    #endregion
    #region Unity LifeCycle Func

    private void Start()
    {
        InitUI();
    }

    private void Update()
    {
        if (player == null)
            return;

        Progress_UpdateGage();
    }
    #endregion

    void InitUI()
    {
        // Only mobile trims the touch buttons; on other platforms, InitUI only refreshes the item
        // slot.
        if (TableManager.Check_Platform(PLATFORM.MOBILE))
        {
            Init_Mobile();
        }
    
        Refresh_ActiveItem();
     

    }

    void Init_Mobile()
    {
        // Brake mode hides jump, booster and brake buttons. Slalom hides jump and booster. Other
        // modes keep all buttons.
        if(DownHillRider.Instance.Get_GameMode() == RIDING_GAME_MODE.BRAKE_MODE_GAME)
        {
            jumpTouchBtn.SetActive(false);
            boosterTouchBtn.SetActive(false);
            brakeTouchBtn.SetActive(false);
        }
        else if(DownHillRider.Instance.Get_GameMode() == RIDING_GAME_MODE.SLARUM_MODE_GAME)
        {
            jumpTouchBtn.SetActive(false);
            boosterTouchBtn.SetActive(false);
        }
    }

    public void Set_LeftButtonAble(bool value)
    {
        // Both the button script and its collider are switched, so the button stays visible but
        // takes no touches; the four setters below follow the same pattern.
        leftTouchBtn.GetComponent<UIButton>().enabled = value;
        leftTouchBtn.GetComponent<BoxCollider>().enabled = value;
    }

    public void Set_RightButtonAble(bool value)
    {
        rightTouchBtn.GetComponent<UIButton>().enabled = value;
        rightTouchBtn.GetComponent<BoxCollider>().enabled = value;
    }

    public void Set_JumpButtonAble(bool value)
    {
        jumpTouchBtn.GetComponent<UIButton>().enabled = value;
        jumpTouchBtn.GetComponent<BoxCollider>().enabled = value;
    }

    public void Set_BoosterButtonAble(bool value)
    {
        boosterTouchBtn.GetComponent<UIButton>().enabled = value;
        boosterTouchBtn.GetComponent<BoxCollider>().enabled = value;
    }

    public void Set_BrakeButtonAbel(bool value)
    {
        brakeTouchBtn.GetComponent<UIButton>().enabled = value;
        brakeTouchBtn.GetComponent<BoxCollider>().enabled = value;
    }

    public void Set_TutoJumpButtonActive()
    {
        // The jump button is snapped to the tween's end position and its tween is turned off, so
        // it stays there instead of animating in.
        jumpTouchBtn.transform.localPosition = jumpTouchBtn.GetComponent<TweenPosition>().to;
        jumpTouchBtn.GetComponent<TweenPosition>().enabled = false;
    }

    #region Refresh Item Icon Func
    void Refresh_ActiveItem()
    {
        int itemKey = ItemDB.Get_CharacterDB().useActiveItem;

        // Key 0 means no active item: the slot is hidden and the icon disabled. The sprite name is
        // still looked up for key 0.
        activeItemSlot.gameObject.SetActive(itemKey != 0);
        activeItem.enabled = (itemKey != 0);

        activeItem.spriteName = TableManager.Get_ConsumableItemSpriteName(itemKey);
        activeItem.MakePixelPerfect();
    }
    #endregion
    public RiderControll Get_Rider()
    {
        return player.GetRider;
    }

    #region Getter
    public ResultUI Get_ResultUI { get => resultUIPanel; }

    public RaceRank Get_RacingRank { get => raceRank; }

    public PlayerRaceData Get_RaceData()
    {
        return player;
    }

    #endregion
    #region Slalom
    public void SetSlalomUI()
    {
        // Adds the slalom overlay, hides minimap, rank, booster and jump, and presets the timer
        // text.
        CreateSlalomUI();

        SetActiveMinimap(false);
        SetActiveRaceRank(false);
        SetActiveBooster(false);
        SetActiveJump(false);
        SetTimer("00:30:00");
    }

    void CreateSlalomUI()
    {
        GameObject slalomUI = Instantiate(slalomPrefab);
        // Assigning transform.parent keeps the world transform, so local position and scale are
        // reset next to place the overlay at the panel origin at unit scale.
        slalomUI.transform.parent = transform;
        slalomUI.transform.localPosition = Vector3.zero;
        slalomUI.transform.localScale = Vector3.one;
    }

    public void SetCrashCorn(int count)
    {

    }
    #endregion
    public void SetTimer(string text)
    {
        timerLabel.text = text;
    }

    public void Progress_RunnerUI()
    {
        Debug.Log("러너용 UI 활성화");
        // 브레이크 버튼 비활성
        brakeTouchBtn.GetComponent<UIButton>().enabled = false;
        brakeTouchBtn.GetComponent<BoxCollider>().enabled = false;
    }

    #region Check Func   
    public bool Check_OwnerGoalIn()
    {
        // Goal state comes from the assigned race data, not from the goal trigger.
        return player.Check_RaceFinish();
    }

    #endregion
    #region Set Active And Not Active Func
    public void Set_PlayUIActive(bool check)
    {
        playUPanel.SetActive(check);
    }

    public void SetResultPanel(bool check)
    {
        resultUIPanel.gameObject.SetActive(check);
    }

    public void SetShowSkillInputContainer(bool check)
    {
        skillInputContainerUI.SetActive(check);
    }

    public void SetActiveMinimap(bool check)
    {
        minimapUI.SetActive(check);
    }

    public void SetActiveBooster(bool check)
    {
        boosterTouchBtn.SetActive(check);
    }

    public void SetActiveJump(bool check)
    {
        jumpTouchBtn.SetActive(check);
    }
    #endregion

    #region Update Func

    void Progress_UpdateGage()
    {
        // Runs every frame from Update once a player is assigned.
        healthGage.Refresh_SliderValue(player.Get_HPGauge());
        boosterGage.Refresh_SliderValue(player.Get_BoosterGauge());
    }
    #endregion

    public void InitRankUI(int number)
    {
        Get_RacingRank.Refresh_RankInfo(number);
    }

    public void SetActiveRaceRank(bool check)
    {
        Get_RacingRank.gameObject.SetActive(check);
    }

    public void UpdateSpeedLabel(int curSpeed)
    {
        speedLabel.text = curSpeed.ToString();
    }

    #region 스킬사용 forMobile
    //튜토리얼에서 사용중
    public void SetInputSkillCode(int code)
    {
        // Goes through the character DB's skill manager, unlike InputSkillCode, which uses the
        // assigned player's.
        ItemDB.Get_CharacterDB().skillManager.Progress_InputSkillKey(code);
    }

    public void ShowSkillInput(bool bActive)
    {
        // Unity defers Destroy to the end of the frame, so removing children while iterating the
        // grid's transform is fine.
        foreach (Transform skillSprites in skillInputedGrid.transform)
        {
            Destroy(skillSprites.gameObject);
        }
        
        SetShowSkillInputContainer(false);
    }

    public void CreatSkillInputUI(int iKey)
    {
        GameObject objSkillUI = Resources.Load("Prefabs/Prefab_SkillInputUI") as GameObject;

        // The prefab is loaded from Resources on every call. Init_SkillInputIcon parents the new
        // icon into the grid before the count check runs.
        GameObject skillInputObj = Instantiate(objSkillUI);
        UISprite skill = skillInputObj.GetComponent<UISprite>();
        skill.depth = 23;
        Init_SkillInputIcon(skill, iKey);

        SetShowSkillInputContainer(true);
        CheckInputSkillCount();
    }

    void CheckInputSkillCount()
    {
        // The new icon counts toward the limit. With three icons shown, a fourth brings childCount
        // to 4 and all four are destroyed at frame end, so at most three stay visible.
        if(skillInputedGrid.transform.childCount >= 4)
        {
            foreach (Transform skillSprites in skillInputedGrid.transform)
            {
                Destroy(skillSprites.gameObject);
            }
        }
    }


    void Init_SkillInputIcon(UISprite skillSprite, int skillKey)
    {
        TweenScale tweenScale = skillSprite.gameObject.GetComponent<TweenScale>();

        if (TableManager.Check_Platform(PLATFORM.MOBILE))
        {
            // On mobile, keys 1 and 2 share one arrow icon, with 2 mirrored, while 3 and 4 get an
            // empty sprite name. Keys outside 1–4, such as the brake's 5, keep the prefab's sprite
            // on either platform.
            switch (skillKey)
            {
                case 1:
                    skillSprite.spriteName = "Icon_SkillInput";
                    skillSprite.flip = UIBasicSprite.Flip.Nothing;
                    break;
                case 2:
                    skillSprite.spriteName = "Icon_SkillInput";
                    skillSprite.flip = UIBasicSprite.Flip.Horizontally;
                    break;
                case 3:
                    skillSprite.spriteName = string.Empty;
                    break;
                case 4:
                    skillSprite.spriteName = string.Empty;
                    break;
            }
        }
        else
        {
            switch (skillKey)
            {
                case 1:
                    skillSprite.spriteName = "PS4Triangle";
                    break;
                case 2:
                    skillSprite.spriteName = "PS4Square";
                    break;
                case 3:
                    skillSprite.spriteName = "PS4X";
                    break;
                case 4:
                    skillSprite.spriteName = "X";
                    break;
            }
        }

        if (tweenScale != null)
        {
            // The scale tween curve is replaced with a linear ramp from 0 to 1.
            tweenScale.animationCurve = new AnimationCurve();
            tweenScale.animationCurve.AddKey(new Keyframe(0, 0));
            tweenScale.animationCurve.AddKey(new Keyframe(1, 1));
        }

        // Parenting keeps the world scale, so local scale is reset to one afterwards.
        skillSprite.transform.parent = skillInputedGrid.transform;
        skillSprite.transform.localScale = Vector3.one;

        // Asks the UIGrid to lay out its children on its next update.
        skillInputedGrid.repositionNow = true;

        // Every icon in the grid restarts its scale tween, so the whole strip pops together. Each
        // child must therefore carry a TweenScale.
        foreach (Transform icon in skillInputedGrid.transform)
        {
            icon.GetComponent<TweenScale>().ResetToBeginning();
            icon.GetComponent<TweenScale>().PlayForward();
        }
    }

    #endregion
    #region Click Event Func
    void Progress_UseActiveItem()
    {
        // Item use works only while riding and while HP is above zero.
        if (!DownHillRider.Instance.Check_RacingState(RacingState.Raicng_Riding))
            return;

        if (player.Get_HPGauge() <= 0)
            return;

        // The key is captured before spending, so the effect and label use the item that was
        // spent, whatever the DB holds afterwards.
        int iActiveItemKey = ItemDB.Get_CharacterDB().useActiveItem;

        if (ItemDB.Get_CharacterDB().Process_SpendActiveItem() == true)
        {
            player.Progress_UseActiveItem(iActiveItemKey);

            // 아이템 텍스트 출력창..
            activeLabel.text = Get_ItemEffectString(iActiveItemKey);
            // Tweens are rewound before the label is shown so each use replays the pop-in from the
            // start. The coroutine hides the label one second after the last use.
            activeLabel.GetComponent<TweenScale>().ResetToBeginning();
            activeLabel.GetComponent<TweenAlpha>().ResetToBeginning();
            activeLabel.gameObject.SetActive(true);
            activeLabel.GetComponent<TweenScale>().enabled = true;
            activeLabel.GetComponent<TweenAlpha>().enabled = true;

            if (activeLabelHide != null)
                StopCoroutine(activeLabelHide);
            activeLabelHide = Progress_StartActiveLabel();
            StartCoroutine(activeLabelHide);
        }
        // The slot is refreshed even when spending fails, so the icon follows the DB's current
        // item.
        Refresh_ActiveItem();
    }

    IEnumerator Progress_StartActiveLabel()
    {
        yield return new WaitForSeconds(1f);

        activeLabel.gameObject.SetActive(false);
    }
    string Get_ItemEffectString(int itemKey)
    {
        // Maps a consumable key to its label text; any other key gives an empty string.
        switch ((CONSUM_KEY)itemKey)
        {
            case CONSUM_KEY.CONSUMABLEITEM_ACTIVE_00: // HP 회복
                return "MAX HP";
            case CONSUM_KEY.CONSUMABLEITEM_ACTIVE_01: // 파워 최대
                return "MAX POWER";
            case CONSUM_KEY.CONSUMABLEITEM_ACTIVE_02: // 스피드 최고속도
                return "MAX SPEED";
            case CONSUM_KEY.CONSUMABLEITEM_PASSIVE_00:
                return "HP+ 20%";
            case CONSUM_KEY.CONSUMABLEITEM_PASSIVE_01:
                return "POWER+ 20%";
            case CONSUM_KEY.CONSUMABLEITEM_PASSIVE_02:
                return "SPEED+ 20%";
            default:
                return string.Empty;
        }
    }

    public void Progress_UsePassiveItem()
    {
        // As with the active item, the key is read before spending, and the popup and effect
        // happen only when the spend succeeds.
        int key = ItemDB.Get_CharacterDB().usePassiveItem;

        if(ItemDB.Get_CharacterDB().Process_SpendPassiveItem() == true)
        {
            passivePopup.Refresh_PassivePopup(key);
            player.Progress_UsePassiveItem(key);
        }
    }

    public void Progress_PassiveNotShow()
    {
        passivePopup.gameObject.SetActive(false);
    }

    public void ShowPopUpResult()
    {
        // Turns the result panel on here, whereas Progress_ShowRaceResult leaves showing it to
        // ResultUI.
        SetResultPanel(true);
        Set_PlayUIActive(false);
        resultUIPanel.Refresh_ShowPopupResult(player);
    }

    public void Progress_ShowRaceResult()
    {
        Set_PlayUIActive(false);
        Get_ResultUI.Progress_ShowRaceResult(Get_RaceData());
    }

    public void BoosterEffectActive(bool check)
    {
        // BoostEffectAlpha handles the fade; turning it off clears the alpha before hiding.
        boostEff.GetComponent<BoostEffectAlpha>().SetActive(check);
    }

    public void LeftBtnPress()
    {
        // This local shadows the player field, so touch input always drives player 1 from
        // DownHillRider. On a bike, left records skill code 1 and steers -1; when carrying the
        // bike, the runner turns instead. In any other ride mode nothing happens.
        PlayerRaceData player = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1);

        if (player.Check_RiderState(RideMode.RideBike))
        {
            SetInputSkillCode(1);
            player.GetRider.Set_Steer(-1);
        }
        else if (player.Check_RiderState(RideMode.CarryBike))
            player.GetRunner.RunnerTurn(-1);
    }

    public void LeftBtnRelease()
    {
        // Release sets steering back to neutral in whichever mode is active.
        PlayerRaceData player = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1);

        if (player.Check_RiderState(RideMode.RideBike))
            player.GetRider.Set_Steer(0);
        else if(player.Check_RiderState(RideMode.CarryBike))
            player.GetRunner.RunnerTurn(0);
    }
    public void RightBtnPress()
    {
        PlayerRaceData player = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1);

        if (player.Check_RiderState(RideMode.RideBike))
        {
            SetInputSkillCode(2);
            player.GetRider.Set_Steer(1);
        }
        else if (player.Check_RiderState(RideMode.CarryBike))
            player.GetRunner.RunnerTurn(1);
    }

    public void RightBtnRelease()
    {
        PlayerRaceData player = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1);

        if (player.Check_RiderState(RideMode.RideBike))
            player.GetRider.Set_Steer(0);
        else if (player.Check_RiderState(RideMode.CarryBike))
            player.GetRunner.RunnerTurn(0);
    }

    public void JumpBtnPress()
    {
        PlayerRaceData player = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1);

        if (player.Check_RiderState(RideMode.RideBike))
        {
            // Code 3 is recorded even while airborne; the lean only starts on the ground. The jump
            // itself happens on release, and a runner jumps only on release.
            SetInputSkillCode(3);

            if (player.GetRider.Check_IsAir())
                return;

            player.GetRider.Progress_LeaningForTheJump();
        }
    }

    public void JumpBtnRelease()
    {
        PlayerRaceData player = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1);

        if (player.Check_RiderState(RideMode.RideBike))
            player.GetRider.Progress_Jump();
        else if (player.Check_RiderState(RideMode.CarryBike))
            player.GetRunner.RunnerJump();
    }

    public void BoostBtnPress()
    {
        PlayerRaceData player = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1);

        if (player.Check_RiderState(RideMode.RideBike))
        {
            // Boost records code 4 on a bike; a runner gets BoostUP and sends no skill code.
            SetInputSkillCode(4);
            player.GetRider.Progress_StartBoost();
        }
        else if (player.Check_RiderState(RideMode.CarryBike))
            player.GetRunner.BoostUP();
    }

    public void BrakeBtnPress()
    {
        PlayerRaceData player = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1);

        if (player.Check_RiderState(RideMode.RideBike))
        {
            // Code 5 is recorded before the air check, so an airborne press still counts as skill
            // input but applies no brake. A runner brakes with -1 and releases with 0.
            SetInputSkillCode(5);

            if (player.GetRider.Check_IsAir())
                return;

            player.GetRider.Set_Brake(true);
        }
        else if (player.Check_RiderState(RideMode.CarryBike))
            player.GetRunner.RunnerBreake(-1);
    }

    public void BrakeBtnRelease()
    {
        PlayerRaceData player = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1);

        if (player.Check_RiderState(RideMode.RideBike))
            player.GetRider.Set_Brake(false);
        else if (player.Check_RiderState(RideMode.CarryBike))
            player.GetRunner.RunnerBreake(0);
    }

    public void RestartTouchBtn()
    {
        // Restart and return-to-title do nothing in the tutorial.
        if (DownHillRider.Instance.Get_GameMode() == RIDING_GAME_MODE.TUTORIAL)
            return;
        PlayUIManager.Instance.Button_ReStart();
    }

    public void GoTitleTouchBtn()
    {
        if (DownHillRider.Instance.Get_GameMode() == RIDING_GAME_MODE.TUTORIAL)
            return;
        StartCoroutine(DownHillRider.Instance.GoTitleScene());
    }

    public void GoHomeTouchBtn()
    {
        // Time scale is set back to 1 before going home, so the next scene does not inherit a
        // changed Time.timeScale.
        Time.timeScale = 1;
        PlayUIManager.Instance.Button_GoHome();
    }




    //Skill Use
    public void InputSkillCode(int code)
    {
        // Clears the player's obtained-skill state before feeding the code to the assigned
        // player's own skill manager.
        player.Init_AllSkillObtain();
        player.skillManager.Progress_InputSkillKey(code);
    }

    public void Button_UseActiveItem()
    {
        // Button entry point; the riding, HP and spend checks live in Progress_UseActiveItem.
        Progress_UseActiveItem();
    }

    public void Button_NextStage()
    {
        PlayUIManager.Instance.Button_NextStage();
    }

    public void Button_QuitGame()
    {
        Application.Quit();
    }

    public void Button_ReStart()
    {
        PlayUIManager.Instance.Button_ReStart();
    }

    public void Button_ActiveConsum()
    {
        // Only opens the consumable panel; nothing here closes it.
        consumablePanel.SetActive(true);
    }

    public void Button_Return()
    {
        PlayUIManager.Instance.Button_Return();
    }

    public void Button_GoHome()
    {
        PlayUIManager.Instance.Button_GoHome();
    }

    public void Button_ESC()
    {
        PlayUIManager.Instance.Button_PopupPauseMenu();
    }

    #endregion
}
