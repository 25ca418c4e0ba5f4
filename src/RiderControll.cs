/*
 * Controls one player's downhill bike rider. Public setters take steering and brake input. Each
 * physics step turns that input into wheel-collider torque, steering angle, friction and center of
 * mass, and each frame mirrors the state into Animator parameters, sounds, effects and the UI.
 * Update runs the gameplay timers in a fixed order: air delay, skills, invulnerability, booster
 * drain and charge, speed label, animation, sound, stuck check and rank weight. FixedUpdate
 * applies the wheel physics, and LateUpdate clamps roll and pitch. These paths share private flags
 * (brake, boostUp, fallBike, goalIn, isDamaged) and the booster gauge. Start reads the player
 * number, standby animation index and stats, so Init_PlayerParts and Init_LvPerInGameStat must run
 * before it for those values to take effect.
 */
using UnityEngine;
using System.Collections;
using System;
using RGSK;
using SWS;
using Defines;
using SSAD;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Animator))]
public class RiderControll : MonoBehaviour, IRespawn
{
    /// <summary>
    /// Filled by the first read of Get_DownHillRider. Start makes that read, so code that uses this
    /// field directly after Start finds it set.
    /// </summary>
    private DownHillRider downHillRider;
    public DownHillRider Get_DownHillRider
    {
        get
        {
            // The scene search runs only while the cache is null. After the first hit every later
            // read returns the stored reference.
            if (downHillRider == null) downHillRider = FindObjectOfType<DownHillRider>();
            return downHillRider;
        }
    }

    #region 필드 ===========================================================
    private FlexibleCam flexibleCam;
    private PlayerRaceData playerData;
    private PlayUIManager playUIManager;
    private CharacterDB curDBPack;
    /// <summary>
    /// Every stat getter reads this object. It stays a default-constructed InGameStatData until
    /// Init_LvPerInGameStat replaces it, and the tutorial and multiplayer modes override whatever
    /// is passed in.
    /// </summary>
    private InGameStatData curLvPerInGameStat = new InGameStatData();

    private Rigidbody myRigidbody;
    private Animator myAnimator;
    public MinimapCamera myMinimap;
    public WorldFollow worldFollower;
    public SkillDataInfo curSkillDataInfo;
    RGSK.ProgressTracker progressTracker;
    RaceEffectController effectController;

    [Header("부스터 이펙트 OBJ")]
    EffectObj boosterEff;
    EffectObj boosterTailEff;
    
    [Header("드리프트 이펙트 OBJ")]
    [SerializeField] GameObject effectObj;
    public float fMaxSteerAngle = 5;
    public float fDriftAngle    = 10;
    public SteveSkill skill = SteveSkill.SKILL_NONE;
    
    [Header("바퀴 콜라이더")]
    [SerializeField] WheelCollider frontWheelCol;
    [SerializeField] WheelCollider backWheelCol;

    /// <summary>
    /// -1 sets every bit, so the default hits all layers. Start replaces it with a mask that leaves
    /// out three layers.
    /// </summary>
    public LayerMask crashHitLayerMask = -1;

    private PlayerNum playerNum;
    [Range(-1f, 1f)]
    public float fSteer;
    private bool brake      = false; //브레이크
    private bool beforeBrake = false;
    private bool boostUp    = false; //부스터
    private bool trickyMove = false; //트리키 무브
    private bool fallBike   = false; //넘어진 바이크
    private bool goalIn     = false; //골인 확인(컷씬)
    /// <summary>
    /// Latched by Set_Steer. It turns on only at a full -1 input and then stays on for any nonzero
    /// value until an exact 0 arrives. The right flag mirrors this for +1.
    /// </summary>
    private bool left       = false; //왼쪽 터치
    private bool right      = false; //오른쪽 터치
    private bool skillSuccess;
    private bool skillFail;

    /// <summary>
    /// Set by Progress_RiderCrash and cleared by Progress_InvisibleState one second later. While it
    /// is true, further crashes are ignored and the damage sensors stay off.
    /// </summary>
    private bool isDamaged      = false; //데미지 딜레이(크래시 딜레이)
    /// <summary>
    /// Check_IsAir raises this when neither wheel is grounded. Progress_JumpStateCheck then grows
    /// airDelayTime, and only past 0.4 s does Check_IsAir report true.
    /// </summary>
    private bool airDelay       = false;
    private int  iCrashCount    = 0; //충돌 횟수.
    private int iStanbyAniIdx   = 0;

    /// <summary>
    /// Charged by Progress_BoosterCharge up to Get_MaxBoosterGage. While boosting it is recomputed
    /// every frame from boostTime rather than decremented.
    /// </summary>
    private float boostGage = 0f; //남은 부스터 게이지 양
    /// <summary>
    /// Progress_StartBoost sets this to gauge × 0.05, and Progress_Booster sets gauge = boostTime ×
    /// 20, so the gauge drains 20 units per second. For example, a gauge of 60 gives 3 s of boost.
    /// </summary>
    private float boostTime = 0f; //부스터 남은 시간
    /// <summary>
    /// Largest roll in degrees that Progress_AdjustRiderRotation keeps while boosting.
    /// </summary>
    private float rollAngle = 12f;
    
    /// <summary>
    /// Percent modifiers applied as (1 + value / 100). For example, modiSpeed 10 makes the top
    /// speed 1.1 × bikeTopSpeed, and modiHP and modiBooster scale the health and booster maximums
    /// the same way.
    /// </summary>
    public float modiSpeed = 0;
    public float modiHP = 0;
    public float modiBooster = 0;
    public float volumSet = 0.3f;
    private Vector3 vStartPos;

    /// <summary>
    /// Position from the previous Update, used by Progress_RespawnCheck to detect a rider that has
    /// stopped moving.
    /// </summary>
    private Vector3 vecBeforePos;
    /// <summary>
    /// Countdown for the stuck check. The first stop therefore respawns after 1 s, and any later
    /// stop after 2 s, because each movement refills the timer to 2.
    /// </summary>
    private float fRemainPosTime = 1;
    private float airDelayTime = 0f; //에어 상태 체크용 딜레이 타임
    private float driftDelayTime = 0f; //드리프트 상태 체크용 딜레이 타임(드리프트 유지)
    private float fSkillInputTimer = 0f;
    /// <summary>
    /// Seconds since the last accepted crash. It counts only while isDamaged is true.
    /// </summary>
    private float invisibleTime = 0f; //무적 시간 체크용.
   
    public float fAdditionalBoosterVal = 0f;
    /// <summary>
    /// Added to the current X angle in every LateUpdate, so a nonzero value keeps accumulating
    /// frame after frame.
    /// </summary>
    public float fAdditionalAngle = 0.0f;

    private CamBasePos camBasePos;

    private splineMove splineMover;
    #endregion

    #region AnimationCurve Property =========================================
    // 최고 속도에 도달했을때 들어가는 토크를 더 줄여서 최고속도에서 유지되는걸 완화함
    public AnimationCurve steerRateCurve;

    // 기본 동작
    public AnimationCurve simpleCurve;
    #endregion

    #region 부딪혔을때 사이드 체크용 픽서 모델 테스트 ==========================
    public GameObject respawnObj;
    [SerializeField] GameObject fiexBoxCollider; //테스트용 픽스 박스 콜라이더
    [SerializeField] GameObject rightColliderCenser; //오른쪽 충돌검사
    [SerializeField] GameObject leftColliderCenser; //왼쪽 충돌검사
    [SerializeField] GameObject frontColliderCenser; //앞쪽 충돌검사
    [SerializeField] GameObject frontWheelObjParent; //앞바퀴 오브젝트 부모
    [SerializeField] GameObject backWheelObjParent;  //뒷바퀴 오브젝트 부모
    [SerializeField] GameObject frontWheelBoneFrameParent; //원래 앞바퀴 본프레임 부모
    [SerializeField] GameObject backWheelBoneFrameParent;  //원래 뒷바퀴 오브젝트 부모
    public GameObject boneHandle; //본 핸들
    public GameObject boneHead; //본 머리
    public GameObject boneFrame; //본 프레임(바이크 파츠)
    public GameObject boneLFoot;
    public GameObject boneRFoot;
    public GameObject boneSpine;
    public GameObject effHighSpeed;
    public GameObject brakeEffect;
    #endregion

    #region 사운드 플레이 ====================================================
    [SerializeField] AudioSource ridingSoundNormal;
    [SerializeField] AudioSource ridingSoundFast;

    public bool bBrakeModeSuccess;
    public bool bSlalomModeSuccess;
    public bool bGameEnd;
    #endregion

    private GameObject rankMakerObj;
    /// <summary>
    /// Rank value sent to the UI: the source weight plus 1% of the horizontal distance to the rank
    /// marker.
    /// </summary>
    public double dRankWeight;
    public double dRankWeightSourse;

    #region 프로퍼티 =========================================================
    public PlayerNum Get_PlayerNum { get { return playerNum; } }
    public Rigidbody Get_Rigidbody { get { return myRigidbody; } }
    public Animator Get_Animator { get { return myAnimator; } }

    public Vector3 Get_StartPos() { return vStartPos; }
    #endregion

    #region 함수 =============================================================
    /// <summary>
    /// Caches components in Awake so they exist before any Start in the scene calls into this
    /// rider.
    /// </summary>
    void Awake() { Init_Setting(); }
    
    // Use this for initialization
    void Start()
    {
        // myAnimator is assigned only here. Methods that touch the animator depend on Start having
        // run.
        myAnimator = GetComponentInChildren<Animator>();

        progressTracker.Call_TargetOffset(5);

        // The tensor is read before the center of mass moves and written back afterwards, so it
        // keeps its value across the shift. The center of mass sits 0.15 below the origin for
        // stability.
        Vector3 originalInertiaTensor = myRigidbody.inertiaTensor;
        myRigidbody.centerOfMass = new Vector3(0f, -0.15f, 0f);
        myRigidbody.inertiaTensor = originalInertiaTensor;
        myRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
        boostUp = false;
        bGameEnd = false;

        rollAngle = 12f;
        // The race starts with 15% of the maximum gauge; for example, a maximum of 100 gives 15.
        // The tutorial starts empty, and brake mode starts at a flat 100 that is not clamped to
        // the maximum.
        boostGage = Get_MaxBoosterGage() * 0.15f;
        if( Get_DownHillRider.Get_GameMode() == RIDING_GAME_MODE.TUTORIAL )
            boostGage = 0f;
        // 테스트용 부스터 게이지 
        else if(Get_DownHillRider.Get_GameMode() == RIDING_GAME_MODE.BRAKE_MODE_GAME)
            boostGage = 100f;
        

        //부스터 준비 모션
        // An index of 3 plays "Ready03". An index of 10 or more gives names like "Ready010".
        myAnimator.Play("Ready0" + iStanbyAniIdx, 0, 0);

        #region 부딪혔을때 사이드 체크용 픽서 모델 테스트
        Set_BikeCollider(false);
        // Subtracting a single set bit from -1 clears just that bit, so the mask covers every
        // layer except Player, SavePoint and PlayerBody. If a name is missing, NameToLayer returns
        // -1; C# masks the shift count to 5 bits, so 1 << -1 becomes 1 << 31.
        crashHitLayerMask = (LayerMask)(-1  - (1 << LayerMask.NameToLayer("Player"))
                                            - (1 << LayerMask.NameToLayer("SavePoint"))
                                            - (1 << LayerMask.NameToLayer("PlayerBody")));

        //카메라
        camBasePos = CameraMgr.Instance.GetCamBasePos(playerNum);
        // Aligns the camera anchor with the rider's starting facing.
        camBasePos.transform.localRotation = gameObject.transform.localRotation;
        
        myRigidbody.angularDrag = 5;
        fMaxSteerAngle = 7f;

        playerData = Get_DownHillRider.GetPlayerData(playerNum);

        // Mass 200 is the normal value. JumpFly raises it to 2000, and landing, skill success or
        // failure, and respawn put it back to 200.
        myRigidbody.mass = 200f;
        frontWheelCol.mass = 80f;
        backWheelCol.mass = 80f;
        // Puts the wheel colliders under their ride-time parents and zeroes their local
        // transforms. Wheel colliders stay inactive here until Progress_SkillState re-enables
        // them.
        Progress_WheelColliderParentChage();

        playUIManager.SetSpeedLabel(playerNum, 0);
        Init_Effect();
        #endregion
    }

    void Update()
    {
        // Freezes all frame logic once the race is ending, or once the bike has fallen and the
        // player's result is no longer Rank_Playing.
        if (Get_DownHillRider.Check_RacingState( RacingState.Racing_Ending) || (fallBike && !playerData.Check_ResultRank( ResultRank.Rank_Playing)))
        {
            return;
        }

        // Gameplay runs only in the riding state, so countdown and other states skip every timer
        // below.
        if(!Get_DownHillRider.Check_RacingState( RacingState.Raicng_Riding) )
        {
            return;
        }
        
        if (playUIManager.Check_IsPause) return;
        

        // After the goal, velocity is eased toward zero by deltaTime × 10 per frame, about 17% at
        // 60 fps, and snapped to zero below 0.5. FixedUpdate does the same, so both loops damp it.
        if (Check_IsGoalIn())
        {
            Vector3 curVel = myRigidbody.velocity;
            myRigidbody.velocity = new Vector3(
                                Mathf.Lerp(curVel.x, 0f, Time.deltaTime * 10),
                                Mathf.Lerp(curVel.y, 0f, Time.deltaTime * 10),
                                Mathf.Lerp(curVel.z, 0f, Time.deltaTime * 10)
            );

            if(myRigidbody.velocity.magnitude < 0.5f)
            {
                myRigidbody.velocity = Vector3.zero;
            }
            return;
        }
        // skill mirrors curSkillDataInfo every frame, so a value written to skill elsewhere lasts
        // only until the next Update.
        skill = curSkillDataInfo.skill;
        // Runs first because it advances airDelayTime, which every later Check_IsAir call in this
        // frame reads.
        Progress_JumpStateCheck();
        Progress_SkillState();

        Progress_InvisibleState();
        
        Progress_Booster();
        Progress_BoosterCharge();

        #region 랭킹관련 UI
        Progress_RiderInfoUI();
        #endregion

        #region 애니메이션
        Progress_Animator();
        #endregion
        
        #region 속도와 사운드이펙트 관련
        Progress_SpeedAndPlay();
        #endregion

        Progress_RespawnCheck();

        // Only the horizontal offset counts, because y is zeroed. For example, a source of 3 and a
        // marker 50 units away give a weight of 3.5.
        if (rankMakerObj != null)
        {
            Vector3 riderPos = transform.localPosition;
            riderPos.y = 0;

            Vector3 otherPos = rankMakerObj.transform.localPosition;
            otherPos.y = 0;


            Vector3 diff = otherPos - riderPos;
            dRankWeight = dRankWeightSourse + diff.magnitude * 0.01f;
            playUIManager.SetRecordRankWeight(playerNum, dRankWeight);
        }
    }

    void FixedUpdate()
    { 
        // Physics stops entirely on pause, after the player's result is decided, while ending, or
        // after a critical fall. During the start countdown velocity is held at zero.
        if (playUIManager.Check_IsPause) return;
        if (!playerData.Check_ResultRank( ResultRank.Rank_Playing)) return;
        if (Get_DownHillRider.Check_RacingState( RacingState.Racing_Ending) || fallBike) return;
        if(Get_DownHillRider.Check_RacingState( RacingState.Racing_Start))
        {
            Progress_ZeroVeclocity();
            return;
        }

        if (Check_IsGoalIn())
        {
            Vector3 curVel = myRigidbody.velocity;
            myRigidbody.velocity = new Vector3(
                                Mathf.Lerp(curVel.x, 0f, Time.deltaTime * 10),
                                Mathf.Lerp(curVel.y, 0f, Time.deltaTime * 10),
                                Mathf.Lerp(curVel.z, 0f, Time.deltaTime * 10)
            );

            if(myRigidbody.velocity.magnitude < 0.5f)
            {
                myRigidbody.velocity = Vector3.zero;
            }
            return;
        }

        #region 바퀴 동작
        // Braking acts only while at least one wheel is grounded. Otherwise the drive branch
        // restores full friction stiffness (5) and the normal center of mass, which undoes the
        // drift settings from Progress_Brake.
        if (brake && Check_IsGround()) Progress_Brake(Get_EngineTorque(simpleCurve));
        else
        {
            backWheelCol.motorTorque = Get_EngineTorque(simpleCurve);
            backWheelCol.brakeTorque = 0.0f;
            WheelFrictionCurve tempFrictionCurve = backWheelCol.forwardFriction;
            tempFrictionCurve.stiffness = 5;
            backWheelCol.forwardFriction = tempFrictionCurve;

            tempFrictionCurve = backWheelCol.sidewaysFriction;
            tempFrictionCurve.stiffness = 5;
            backWheelCol.sidewaysFriction = tempFrictionCurve;
            myRigidbody.centerOfMass = new Vector3(0f, -0.15f, 0f);
        }
        beforeBrake = brake;

        // At or above top speed, drive torque is cut unless boosting. The booster force from
        // Progress_UseBooster can therefore push past the limit.
        if (Check_ReachLimitSpeed() && !Check_IsBoost())
        {
            backWheelCol.motorTorque = 0f;
        }

        // Front-wheel angle in degrees from Get_CalculateSteer, recomputed every physics step.
        frontWheelCol.steerAngle = Get_CalculateSteer();
        // Adds to whatever motorTorque already holds. A moving bike below top speed gets twice the
        // base torque, while a braking one gets the added torque alone.
        Progress_MortorTorque();
        #endregion

        #region 스페셜 무브 동작 
        if (trickyMove)
        {
            // 스페셜 무브 동작 *실험영역*
            myRigidbody.AddForce(transform.forward * 5f * Time.timeScale, ForceMode.Acceleration);
        }
        #endregion

        if (fallBike) Progress_ZeroVeclocity();
        // The brake effect shows only while braking at more than 1 unit/s.
        brakeEffect.SetActive(Check_IsStop() ? false : brake);
    }

    void LateUpdate ()
    {
        // Rotation correction stops after a critical fall so the fall animation is not fought.
        if (Get_DownHillRider.Check_RacingState( RacingState.Racing_Ending) || fallBike)  return;
        Progress_AdjustRiderRotation();
    }

    #region 초기 세팅 =================================================
  
    /// <summary>
    /// Only components are cached here. Other objects may call into this rider between Awake and
    /// Start, so these references must already exist then.
    /// </summary>
    void Init_Setting()
    {
        playUIManager = PlayUIManager.Instance;
        curDBPack = ItemDB.Get_CharacterDB();
        myRigidbody = GetComponent<Rigidbody>();
        effectController = GetComponent<RaceEffectController>();
        splineMover = GetComponent<splineMove>();
        progressTracker = GetComponent<ProgressTracker>();
    }

    void Init_Effect()
    {
        // Effects assigned in the Inspector are kept. Missing ones are spawned on this object and
        // then registered with the effect controller and hidden until needed.
        if(brakeEffect == null) brakeEffect = (EffectMgr.GetInstance().FireEffect
                        ( EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_BRAKE_HIGH, gameObject, Vector3.zero)).gameObject;

        if(effHighSpeed == null) effHighSpeed = (EffectMgr.GetInstance().FireEffect
                        ( EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_HIGH_SPEED, gameObject, Vector3.zero)).gameObject;

        effectController.Set_AddOwnedEffect(brakeEffect.GetComponent<EffectObj>());
        effectController.Set_AddOwnedEffect(effHighSpeed.GetComponent<EffectObj>());

        brakeEffect.SetActive(false);
        effHighSpeed.SetActive(false);
    }

    // 컨트롤러 레벨 고정 스탯 데이터
    // LvPerGameStatDBManager Lv에 따른 스탯 데이터 필요
    public void Init_LvPerInGameStat(InGameStatData lvPerGameStat)
    {
        // The passed stats are used only outside the tutorial and multiplayer modes, which replace
        // them with fixed values.
        curLvPerInGameStat = lvPerGameStat;

        // 튜토리얼
        if (Get_DownHillRider.Get_GameMode() == RIDING_GAME_MODE.TUTORIAL)
            curLvPerInGameStat = new InGameStatData(40, 230, 10, 4, 4, 1);

        // 오픈 초기 횡스타일 4P 예외처리.
        if (Get_DownHillRider.Get_GameMode() == RIDING_GAME_MODE.MULTY_GAME)
            curLvPerInGameStat = new InGameStatData(43.6f, 211.6f, 16, 3.51096f, 6.72f, 1.86f);

    }

    // 경기 시작전 외양 정보 세팅.
    public void Init_PlayerParts(Transform startTransform, PlayerNum num, int stanbyAniIdx, int iMultyModeClothIdx)
    {
        // Stores the player number and standby animation index that Start later reads.
        playerNum = num;
        iStanbyAniIdx = stanbyAniIdx;
        
        transform.position = startTransform.position;
        transform.rotation = startTransform.rotation;

        // A table entry for the cloth index selects a fixed outfit. A null entry falls back to the
        // equipment stored in the character data.
        MultyRacingClothData tempMultyClothData = TableManager.GetInstance().GetMultyRacingClothData(iMultyModeClothIdx);
        if(tempMultyClothData != null) Init_MultyRaceClothData(tempMultyClothData);
        else if(tempMultyClothData == null)
        {
            // 의상 갈아입히기.
            Init_ClothObjectData();
            Init_BikeObjectData();
        }

        vStartPos = startTransform.position;
    }

    // 멀티모드 의상 정보
    private void Init_MultyRaceClothData(MultyRacingClothData multyModeClothData )
    {
        // 각각의 파츠 장착.
        if(multyModeClothData.strHelmatPath != null && 
           multyModeClothData.strHelmatMatPath != null)
           AddEquipmentPartsByItemData(multyModeClothData.strHelmatPath,
                                       multyModeClothData.strHelmatMatPath);

        // Each part, the helmet above included, is equipped only when both its prefab path and its
        // material path are non-null. Empty strings still pass these checks.
        if(multyModeClothData.strJerseyPath != null && 
           multyModeClothData.strJerseyMatPath != null) 
           AddEquipmentPartsByItemData(multyModeClothData.strJerseyPath, 
                                       multyModeClothData.strJerseyMatPath);

        if(multyModeClothData.strPantsPath != null && 
           multyModeClothData.strPantsMatPath != null) 
           AddEquipmentPartsByItemData(multyModeClothData.strPantsPath, 
                                       multyModeClothData.strPantsMatPath);
      
        if(multyModeClothData.strGlovePath != null && 
           multyModeClothData.strGloveMatPath != null) 
           AddEquipmentPartsByItemData(multyModeClothData.strGlovePath, 
                                       multyModeClothData.strGloveMatPath);

        if(multyModeClothData.strShosePath != null && 
           multyModeClothData.strShoseMatPath != null) 
           AddEquipmentPartsByItemData(multyModeClothData.strShosePath, 
                                       multyModeClothData.strShoseMatPath);

        if(multyModeClothData.strSafePadPath != null && 
           multyModeClothData.strSafePadMatPath != null)
           AddEquipmentPartsByItemData(multyModeClothData.strSafePadPath, 
                                       multyModeClothData.strSafePadMatPath);


        // 바이크 파츠 셋팅
        if(multyModeClothData.strFramePath != null && 
           multyModeClothData.strFrameMatPath != null) 
           AddEquipmentPartsByItemData(multyModeClothData.strFramePath, 
                                       multyModeClothData.strFrameMatPath);

        if(multyModeClothData.strSusPath != null && 
           multyModeClothData.strSusMatPath != null)
           AddEquipmentPartsByItemData(multyModeClothData.strSusPath, 
                                       multyModeClothData.strSusMatPath);

        if(multyModeClothData.strCrankPath != null && 
           multyModeClothData.strCrankMatPath != null) 
           AddEquipmentPartsByItemData(multyModeClothData.strCrankPath, 
                                       multyModeClothData.strCrankMatPath);

        if(multyModeClothData.strFrontWPath != null && 
           multyModeClothData.strFrontWMatPath != null) 
           AddEquipmentPartsByItemData(multyModeClothData.strFrontWPath, 
                                       multyModeClothData.strFrontWMatPath); 

        if(multyModeClothData.strRearWPath != null && 
           multyModeClothData.strRearWMatPath != null) 
           AddEquipmentPartsByItemData(multyModeClothData.strRearWPath, 
                                       multyModeClothData.strRearWMatPath); 

        if(multyModeClothData.strSeatPath != null && 
           multyModeClothData.strSeatMatPath != null) 
           AddEquipmentPartsByItemData(multyModeClothData.strSeatPath, 
                                       multyModeClothData.strSeatMatPath); 
    }
    
    //프리팹 파일 패스의 에셋 파일을 읽고, 부모 오브젝트 붙이는 메서드.
    private void AddEquipmentPartsByItemData(string setupPath, string materialPath)
    {
        // Hands both paths and this rider to the assembly code, which attaches the part to this
        // object.
        AssemblyCharacter.Process_CharacterAssembly(gameObject, setupPath, materialPath, 0);
    }

    // 아이템 정보에서 장비들을 착용
    private void Init_ClothObjectData()
    {
      AssemblyCharacter.Progress_WearEquip(gameObject, curDBPack);
    }

     // 아이템 정보에서 장비들을 착용
    private void Init_BikeObjectData()
    {
      AssemblyCharacter.Progress_BikeEquip(gameObject, curDBPack);
    }
    #endregion

    #region SKILL ===========================================================
    public void Init_SkillParameter()
    {
        // Clears skill state and pending skill triggers when a jump is being prepared.
        skill = SteveSkill.SKILL_NONE;
        skillSuccess = false;
        skillFail = false;
        Progress_SkillTriggerReset();
    }

    void Init_Skill()
    {
        // Both fields are cleared because Update copies curSkillDataInfo.skill into skill every
        // frame.
        skill = SteveSkill.SKILL_NONE;
        curSkillDataInfo.skill = SteveSkill.SKILL_NONE;
    }
    #endregion

    #region 체크함수 ==========================================================
    public bool Check_Brake() { return brake;}
    public bool Check_IsGoalIn(){ return goalIn;}
    public bool Check_IsBoost() { return boostUp;}

    private bool Check_IsStop()
    {
        // 1 unit/s of velocity, which Get_CurrentSpeed shows as 2.7.
        return  (myRigidbody.velocity.magnitude <= 1f);
    }

    private bool Check_IsDrift()
    {
        // An active drift needs brake, steering and ground contact together, and it restarts the
        // hold timer.
        if (brake && Check_IsSteer() && Check_IsGround())
        {
            driftDelayTime = 0f;//리셋(드리프트용 딜레이 타임)
            return true;
        }
        // driftDelay는 드리프트 상태 유지하기 위한 타이머
        else if (myAnimator.GetBool("Drift") && !Check_IsSteer())
        {
            // After steering is released while the Drift parameter is still set, drift is held
            // until the timer passes 0.2 s. Each call adds deltaTime, and one Update can call this
            // up to three times.
            driftDelayTime += Time.deltaTime;
            if (driftDelayTime > 0.2f) //일정 딜레이 후 드리프트 상태 해제.
            {
                driftDelayTime = 0f;
                return false;
            }
            return true;
        }
        else
        {
            driftDelayTime = 0f;
            return false;
        }
    }
    
    private bool Check_IsSteer()
    {
        if (fSteer != 0f)
            return true;
        else
            return false;
    }

    public bool Check_IsAir()
    {
        // Any grounded wheel clears the air state and its timer at once.
        if (frontWheelCol.isGrounded || backWheelCol.isGrounded)
        {
            airDelay = false;
            airDelayTime = 0f;
            return false;
        }

        airDelay = true;
        // Short hops under 0.4 s still count as grounded, so steering, brake tricks and sounds do
        // not flicker on bumps.
        if (airDelayTime <= 0.4f) return false;

        return true;
    }

    public bool Check_IsGround()
    {
        if (!frontWheelCol.isGrounded && !backWheelCol.isGrounded)
        {
            return false;
        }
        return true;
    }

    public bool Check_IsHighSpeed
    {
        get
        {
            // 30 in displayed units, about 11.1 units/s of rigidbody velocity.
            if (Get_CurrentSpeed() >= 30f) return true;
            return false;
        }
    }

    public bool Check_IsWilly()
    {
        // Pressing both sides means a wheelie, so steering is dropped while it lasts.
        if (left && right) fSteer = 0f;
        return left && right;
    }

    private bool Check_ReachLimitSpeed()
    {
        // Compared in displayed units, because Get_CurrentSpeed includes the 2.7 factor.
        return Get_CurrentSpeed() >= Get_StatMaxSpeed();
    }

    private bool Check_CanJump()
    {
        if (Check_IsAir()) return false;
        return true;
    }

    public bool Check_IsDamageState()
    {
        // True while layer 0 is in any of the five listed damage or fall states.
        AnimatorStateInfo animState = myAnimator.GetCurrentAnimatorStateInfo(0);
        if (animState.IsName("Damage.BikeFallCriticalFront") ||
            animState.IsName("Damage.BikeFallCriticalLeft") ||
            animState.IsName("Damage.BikeFallCriticalRight") ||
            animState.IsName("Damage.damageLeft") ||
            animState.IsName("Damage.damageRight")
            ) return true;
        return false;
    }

    bool Check_IsCriticalDamage()
    {
        // With modiHP 0 the maximum is 10, so the tenth counted crash is critical.
        if (Get_DamageCount() >= Get_MaxHealthPoint()) return true;
        return false;
    }

    public void Check_CarryBike()
    {
        if (Check_IsCriticalDamage())
        {
            // A critical state switches to carrying the bike, except in the brake and slalom
            // modes, where nothing happens. A non-critical state respawns instead.
            if( Get_DownHillRider.Get_GameMode()  != RIDING_GAME_MODE.BRAKE_MODE_GAME &&
                Get_DownHillRider.Get_GameMode() != RIDING_GAME_MODE.SLARUM_MODE_GAME)
                playerData.Set_PlayerMode(RideMode.CarryBike, worldFollower, myMinimap);
        }
        else Progress_Respawn();
    }
    #endregion

    #region 기본 정보 Get =====================================================
    public float Get_StatMaxSpeed() 
    {
        // Example: bikeTopSpeed 43.6 with modiSpeed 10 gives 47.96.
        return curLvPerInGameStat.bikeTopSpeed * (1f + modiSpeed / 100);
    }

    public int Get_MaxHealthPoint() 
    {
        // The cast truncates. For example, modiHP 25 gives 12.5, which becomes 12.
        return (int)(10 * (1f + modiHP / 100));
    }

    public  float Get_StatBoosterChargePerSeconds()
    {
        return curLvPerInGameStat.powerCharge;
    }

    public float Get_StatHandling() 
    {
        return fMaxSteerAngle;
    }

    public float Get_StatJumpForce() 
    {
        return curLvPerInGameStat.jumpPower;
    }

    public float Get_MaxBoosterGage()
    {
         // Example: maxPower 16 with modiBooster 25 gives 20.
         return curLvPerInGameStat.maxPower * (1f + modiBooster / 100);
    }

    public float Get_ZeroToHundred()
    {
        return curLvPerInGameStat.ZTH;
    }

    //체력 게이지.
    public float Get_ClampHp01()
    {
        float curHp = 0f;
        float maxHp = 0f;
        // Example: maximum 10 with 3 crashes gives 7 / 10 = 0.7.
        curHp = Get_MaxHealthPoint() - Get_DamageCount();
        maxHp = Get_MaxHealthPoint();
        return curHp / maxHp;
    }

    //부스터 게이지 보정치 
    public float Get_ClampBooster01()
    {
        return Get_LeftBoosterGage() / Get_MaxBoosterGage();
    }

    public float Get_LeftBoosterGage()
    {
        return boostGage;
    }

    public float Get_BoosterPercentage()
    { 
        // Divides by a fixed 100, not by Get_MaxBoosterGage, unlike Get_ClampBooster01.
        return boostGage / 100f;
    }

    public int Get_DamageCount()
    {
        return iCrashCount;
    }

    public int Get_CharacterID()
    {
        return playerData.characterID;
    }

    /// <summary>
    /// Rigidbody velocity magnitude scaled by 2.7; all speed thresholds in this class use this
    /// scale.
    /// </summary>
    public float Get_CurrentSpeed()
    {
        // 현재 시속 공식.
        return myRigidbody.velocity.magnitude * 2.7f;
    }

    private float Get_CalculateSteer()
    {
        // fSteer는 [-1, 1] 범위 값임.
        float rate = Get_StatHandling();
        // Both ends of the blend are the handling value, so finalRate equals fMaxSteerAngle at any
        // speed. For example, 7 × fSteer -0.5 gives -3.5 degrees.
        float percent = Get_StatHandling();
        float speedRate = 1.0f- Get_CurrentSpeed() / Get_StatMaxSpeed();
        float finalRate = percent + (rate - percent) * speedRate;

        return finalRate * fSteer;
    }

    // 모터토크 계산식
    private float Get_EngineTorque(AnimationCurve curve)
    {
         // Both ends of the Lerp are the same value, so the result equals Get_ZeroToHundred() for
         // any curve sample.
         return Mathf.Lerp(Get_ZeroToHundred(), Get_ZeroToHundred(), curve.Evaluate(Get_CurrentSpeed() / Get_StatMaxSpeed()));
    }

    private Transform Get_ChildByName(string ThisName, Transform ThisGObj)
    {
        // Depth-first search that checks the node itself, then each child subtree in order. It
        // returns the first match, or null.
        if (ThisGObj.name == ThisName)
            return ThisGObj;

        foreach (Transform child in ThisGObj)
        {
            Transform found = Get_ChildByName(ThisName, child);
            if (found != null)
                return found;
        }
        return null;
    }

    public PlayerRaceData Get_PlayerData()
    { 
        return playerData;
    }
    #endregion

    #region Set ===============================================================
    public void Set_AddBoosterEnergy(float point)
    {
        // Only the upper bound is clamped. A negative point value can take the gauge below zero.
        boostGage += point;
        if (boostGage > Get_MaxBoosterGage()) boostGage = Get_MaxBoosterGage();
    }

    public void Set_Steer(float value)
    {
        // Example: input -0.5 leaves left off; -1 turns it on; -0.3 keeps it on; an exact 0 turns
        // it off.
        left =  left ? value == 0f ? false : true : value <= -1f;
        right = right ? value == 0f ? false : true : value >= 1f;

        // The latches above are updated first, so air time still records which side is held.
        if (Check_IsAir()) value = 0f;
        fSteer = value;
    }

    public void Set_Brake(bool brake)
    {
        this.brake = brake;

        // Brake pressed in the air selects a trick: steering right or left picks one skill, and
        // neither picks a vertical-input skill. Each needs fSkillInputTimer above zero.
        if (this.brake && Check_IsAir())
        {
            if (fSteer > 0 && fSkillInputTimer > 0f)
            {
                skill = SteveSkill.SKILL_06;
                myAnimator.SetTrigger("SteveSkill06Trigger");
            }
            else if (fSteer < 0f && fSkillInputTimer > 0f)
            {
                skill = SteveSkill.SKILL_04;
                myAnimator.SetTrigger("SteveSkill04Trigger");
            }
            else
            {
                // The stick axis wins if nonzero, otherwise the d-pad axis is used. The axis names
                // carry the player's suffix.
                float verticalInput = 0f;
                if (Input.GetAxis("LVertical" + Defines.PublicFunc.GetPlayerSuffix(playerNum)) != 0f) 
                    verticalInput = Input.GetAxis("LVertical" + Defines.PublicFunc.GetPlayerSuffix(playerNum));
                else if (Input.GetAxis("Cross_Vertical" + Defines.PublicFunc.GetPlayerSuffix(playerNum)) != 0f) 
                    verticalInput = Input.GetAxis("Cross_Vertical" + Defines.PublicFunc.GetPlayerSuffix(playerNum));

                if (verticalInput > 0 && fSkillInputTimer > 0f)
                {
                    skill = SteveSkill.SKILL_05;
                    myAnimator.SetTrigger("SteveSkill05Trigger");
                }
                // Returning here also skips the brake-release animation handling and the
                // beforeBrake update below.
                return;
            }
        }

        // Releasing the brake without steering while in StrateBrake leaves that state. It goes to
        // booster start if boosting, or to the brake-end pose otherwise.
        if(this.brake == false && fSteer == 0f)
        {
            if(myAnimator.GetCurrentAnimatorStateInfo(0).IsName("StrateBrake"))
            {
                if(Check_IsBoost()) 
                    myAnimator.SetTrigger("BoosterStartTrigger");
                else myAnimator.SetTrigger("StrateBrakeEndTrigger");
            }
        }

        beforeBrake = this.brake;
    }

    public void Set_FlexiblCamera(FlexibleCam value) { flexibleCam = value; }

    public void Set_BikeCollider(bool value)
    {
        // Wheel colliders and the fixed box collider are always toggled opposite each other, so
        // exactly one set is active.
        frontWheelCol.gameObject.SetActive(value);
    	backWheelCol.gameObject.SetActive(value);
    	fiexBoxCollider.SetActive(!value);
    }

    public void Set_RankWeight(double rankWeight, GameObject rankMarker)
    {
        dRankWeightSourse = rankWeight;
        rankMakerObj = rankMarker;
        // Sends the bare source weight now. Update adds the distance term every frame afterwards.
        playUIManager.SetRecordRankWeight(playerNum, dRankWeightSourse);
    }

    #region respawn용 오브젝트 세팅
    public void Set_RespawnTransform(GameObject respawnSaveObj)
    { 
        respawnObj = respawnSaveObj;
    }
    #endregion

    #region Jump Cam ==========================================================
    public void Set_JumpCamera(bool value) 
    { 
        camBasePos.SetJumpCam(value) ;
    }
    #endregion

    public void Set_DamageSensorActive(bool bOn)
    {
        // All three crash sensors switch together. Crashes turn them off, and
        // Progress_InvisibleState turns them back on.
        frontColliderCenser.SetActive(bOn);
        rightColliderCenser.SetActive(bOn);
        leftColliderCenser.SetActive(bOn);
    }
    #endregion

    #region Progress ==========================================================
    public void Progress_Jump()
    {
        // 점프.
        myAnimator.SetBool("Jump", false);
        // Clears both jump parameters and cancels any boost when the jump happens.
        myAnimator.SetBool("NotJump", false);
        boostUp = false;

        if (Check_IsAir())
        {
            return;
        }
    }

    #region 부스터
    public void Progress_StartBoost()
    {
        // 부스터 실행
        if (Check_IsBoost() || DownHillRider.Instance.Check_RacingState( RacingState.Racing_Start) 
            || DownHillRider.Instance.Check_RacingState( RacingState.Racing_Ending)) return;
        // Boost needs more than 20% of the maximum gauge; for example, a maximum of 100 needs over
        // 20. The start and ending race states also refuse it.
        if(Get_LeftBoosterGage() <= Get_MaxBoosterGage() * 0.2f) return;
        boostUp = true;

        // Converts the gauge to seconds at 20 units per second, which Progress_Booster then counts
        // down.
        boostTime = Get_LeftBoosterGage() * .05f;

        // 카메라로
        flexibleCam.SetBoostCameraFiledOfView(Get_DownHillRider.GetRiderCount());
        playUIManager.Set_HighSpeedEffect(playerNum,  true);
        // 이펙트 나오는거.
        if(boosterEff == null)
        {
            // Booster effects are spawned once per boost, the tail one on the handle bone, and are
            // freed by Progress_RemoveBoosterEffect.
            boosterEff = EffectMgr.GetInstance().FireEffect
                        ( EffectMgr.EFFECT_TYPE.PLAYSCENE_BOOSTER, gameObject, Vector3.zero);
            boosterTailEff = EffectMgr.GetInstance().FireEffect
                    ( EffectMgr.EFFECT_TYPE.PLAYSCENE_BOOSTER_TAIL, boneHandle, Vector3.zero);

            effectController.Set_AddOwnedEffect(boosterEff);
            effectController.Set_AddOwnedEffect(boosterTailEff);
        }
    }
    
    private void Progress_UseBooster()
    {
        // 부스터 동작
        myRigidbody.AddForce(
            5f * transform.forward * Time.timeScale , ForceMode.Acceleration);
    }

    private void Progress_Booster()
    {
        // In the air the drain pauses, because this returns before the timer is decremented.
        if (Check_IsAir()) return;
        if (Check_IsBoost())
        {
            // 타이머로 부스터 사용량을 결정
            boostGage = (boostTime -= Time.deltaTime) * 20f;
            // Boost ends when the gauge runs out or the brake is held. A negative remainder is
            // floored to 0.
            if (boostGage <= 0  || Check_Brake())
            {
                boostUp = false;
                Progress_RemoveBoosterEffect();
                if(boostGage < 0) boostGage = 0;
                return;
            }
            
            Progress_UseBooster();

            // 카메라로
            flexibleCam.SetBoostCameraFiledOfView(Get_DownHillRider.GetRiderCount());
        }
    }

    private void Progress_BoosterCharge()
    {
        // Charging waits until a boost has ended.
        if (Check_IsBoost()) return;
        // Charges at twice powerCharge per second; for example, 6.72 gives 13.44 per second.
        Set_AddBoosterEnergy(Get_StatBoosterChargePerSeconds() * Time.deltaTime * 2);
        // Runs every non-boost frame, which also frees booster effects left after a boost ends.
        Progress_RemoveBoosterEffect();
    }
    #endregion

    private void Progress_Brake(float fCurMotorTorque)
    {
        backWheelCol.motorTorque = 0;
        // Brake torque starts equal to the drive torque. The straight-brake branch below scales it
        // further.
        backWheelCol.brakeTorque = fCurMotorTorque;
        if (Check_IsSteer())
        {
            // 바퀴 마찰 각도 바꿈
            // 드리프트다!!!!!!
            WheelFrictionCurve sidewaysFric = backWheelCol.sidewaysFriction;
            // Dropping both friction stiffnesses from 5 to 0.5 lets the rear wheel slide for a
            // drift.
            sidewaysFric.stiffness = 0.5f;
            backWheelCol.sidewaysFriction = sidewaysFric;

            WheelFrictionCurve forwardFric = backWheelCol.forwardFriction;
            forwardFric.stiffness = 0.5f;
            backWheelCol.forwardFriction = forwardFric;

            // Shifted center of mass used during a drift. The drive branch in FixedUpdate sets it
            // back.
            Vector3 velocity = new Vector3(0, -0.15f, 0.45f);
            if (fSteer > 0f)
            {
                // The start trigger fires only on the first drift frame, while the center of mass
                // still differs. Both sides use the same vector, so switching sides mid-drift
                // fires no second start trigger.
                if (myRigidbody.centerOfMass != velocity) 
                {
                    myRigidbody.centerOfMass = velocity;
                    myAnimator.SetTrigger("DriftRightStartTrigger");
                }
                // Yaw acceleration of fDriftAngle in the steering direction on each physics step
                // of the drift.
                myRigidbody.AddTorque(new Vector3(0, fDriftAngle, 0), ForceMode.Acceleration);
            }
            else if (fSteer < 0f)
            {
                if (myRigidbody.centerOfMass != velocity) 
                {
                    myRigidbody.centerOfMass = velocity;
                    myAnimator.SetTrigger("DriftLeftStartTrigger");
                }
                myRigidbody.AddTorque(new Vector3(0, -1 * fDriftAngle, 0), ForceMode.Acceleration);
            }
        }
        else if(brake)
        {
            float normalizedTime = myAnimator.GetCurrentAnimatorStateInfo( 0).normalizedTime;
            // Straight braking scales with speed and how far the current animation has played. For
            // example, torque 4 at speed 27 with normalizedTime 0.5 gives 54. Looping states can
            // push normalizedTime above 1.
            backWheelCol.brakeTorque = fCurMotorTorque * Get_CurrentSpeed()* 1.00f * normalizedTime;
        }

        if(brakeEffect == null) brakeEffect = (EffectMgr.GetInstance().FireEffect
                        ( EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_BRAKE_HIGH, gameObject, Vector3.zero)).gameObject;
        // The brake effect shows only above stop speed, matching the check in FixedUpdate.
        brakeEffect.SetActive(Check_IsStop() ? false : brake);


    }
    
    private void Progress_MortorTorque()
    {
        // No curve torque is added at top speed or at near-zero velocity.
        if (!Check_ReachLimitSpeed() && !Check_IsStop())
        {
            float torque = Get_EngineTorque(steerRateCurve);
            backWheelCol.motorTorque = backWheelCol.motorTorque + torque;

        }
    }

    private void Progress_InvisibleState()
    {
        // The timer runs only after a crash. After 1 s the crash sensors come back.
        if(!isDamaged) return;

        invisibleTime += Time.deltaTime;
        if(invisibleTime >= 1f)
        {
            isDamaged = false;
            Set_DamageSensorActive(true);
        }
    }

    private void Progress_SpeedAndPlay()
    {
        
        // Riding loops are muted in the air but keep playing, so landing restores them at
        // volumSet.
        if (Check_IsAir()) {
            ridingSoundNormal.volume = 0;
            ridingSoundFast.volume = 0;
        } else {
            ridingSoundNormal.volume = volumSet;
            ridingSoundFast.volume = volumSet;
        }
        // Once the result is decided, both loops stop and player effects are turned off for good.
        if(!playerData.Check_ResultRank( ResultRank.Rank_Playing))
        {
            ridingSoundNormal.Stop();
            ridingSoundFast.Stop();
            effectController.Set_PlayerEffectActive(false);
            return;
        }

        if (Check_IsHighSpeed)
        {
            // Loops swap only if the other one is already playing. If neither plays, nothing
            // starts here; Progress_StartRacing starts the normal loop.
            if (ridingSoundNormal.isPlaying)
            {
                ridingSoundNormal.Stop();
                ridingSoundFast.Play();
                playUIManager.Set_HighSpeedEffect(playerNum, true);
            }
        }
        else
        {
          if (ridingSoundFast.isPlaying)
            {
                ridingSoundNormal.Play();
                ridingSoundFast.Stop();
            }

          // The screen speed effect stays on during a boost even below high speed.
          if (!Check_IsBoost()) playUIManager.Set_HighSpeedEffect(playerNum, false);
        }
        
        if(!Check_IsGoalIn())
        {
            effHighSpeed.SetActive(Check_IsHighSpeed);
        }else effHighSpeed.SetActive(false); 
        
        // Drift effects are not updated while stopped, so they keep their last state.
        if(!Check_IsStop())
        {
            effectController.Set_DriftEffect(Check_IsDrift());
        }
    }

    private void Progress_Animator()
    {
        // Eases halfway to the input each frame. From 0 toward 1 the values run 0.5, 0.75, 0.875
        // and so on.
        myAnimator.SetFloat("Steer", Mathf.Lerp(myAnimator.GetFloat("Steer"), fSteer, 0.5f));

        //bSter 좌우 움직임이 있을 경우 동작
        myAnimator.SetBool("bSteer", Check_IsSteer());
        myAnimator.SetBool("Drift", Check_IsDrift());
        myAnimator.SetBool("Stop", Check_IsStop());
        myAnimator.SetBool("Brake", brake);
        myAnimator.SetBool("Booster", Check_IsBoost());
        myAnimator.SetBool("IsInAir", Check_IsAir());
        myAnimator.SetBool("Willy", Check_IsWilly());

        #region 드리프트 환경음 출력
        // The drift sound plays once on the frame drift begins. isDrift keeps it from repeating
        // until drift ends.
        if (Check_IsDrift() && !isDrift) 
        {
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.driftSound);
            isDrift = true;
        } else if (!Check_IsDrift()) 
            isDrift = false;
        #endregion
    }

    private void Progress_RiderInfoUI()
    {
        playUIManager.SetSpeedLabel(playerNum, (int)Get_CurrentSpeed());
    }

    private void Progress_RespawnCheck()
    {
        // Standing still while braking is never treated as being stuck.
        if(brake) return;

        Vector3 curPos = gameObject.transform.localPosition;

        // Moving under 0.05 units in one frame counts as stuck, so the threshold is per frame and
        // depends on frame rate.
        if((curPos - vecBeforePos).magnitude < 0.05f)
        {
            fRemainPosTime -= Time.deltaTime;
            // The respawn moves the rider, so the next frame sees a large offset and resets the
            // timer.
            if(fRemainPosTime < 0)
            {
                Progress_Respawn();
            }
    
        }else fRemainPosTime = 2f;

        vecBeforePos = curPos;
    }

    private void Progress_AdjustRiderRotation()
    {
        float fZRotate = 0;
        // Roll is kept only during a boost, clamped to ±rollAngle. Otherwise Z is forced to 0
        // every LateUpdate.
        if (Check_IsBoost() || trickyMove)
        {
            fZRotate = gameObject.transform.eulerAngles.z;

            if (Check_IsBoost()) rollAngle = 12f;
            else if (trickyMove) rollAngle = 15f;

            // Maps 180–360 to -180–0. For example, 350 becomes -10, which stays within ±12, while
            // 20 is clamped to 12.
            if (fZRotate >= 180) fZRotate -= 360;

            if (fZRotate > rollAngle) fZRotate = rollAngle;
            else if (fZRotate < -rollAngle) fZRotate = -rollAngle;
        }
        // Writes the X angle, plus fAdditionalAngle, back each frame along with Y and the clamped
        // Z.
        gameObject.transform.localRotation = Quaternion.Euler(gameObject.transform.eulerAngles.x + fAdditionalAngle
                                            ,  gameObject.transform.eulerAngles.y, fZRotate);

        Progress_XRotation();
    }

    private void Progress_XRotation()
    {
        Vector3 vecOldEuler = transform.localEulerAngles;

        // Pitch is corrected only while Check_IsAir is true. Angles from 35 to 90 ease toward 35,
        // and angles from 90 to 330 ease toward 330, at deltaTime × 4 per frame. Y and Z keep
        // their old values.
        if(Check_IsAir())
        {
            // 바이크 X축 회전 보정 2018.3.30
            if (transform.localEulerAngles.x > 35f
                && transform.localEulerAngles.x < 90f)
            {
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, new Vector3(35f, vecOldEuler.y, vecOldEuler.z), Time.deltaTime * 4f);
            }
            else if (transform.localEulerAngles.x >= 90f
                && transform.localEulerAngles.x < 330f)
            {
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, new Vector3(330f, vecOldEuler.y, vecOldEuler.z), Time.deltaTime * 4f);
            }
        }
    }

    // 점프 준비
    public void Progress_LeaningForTheJump()
    {
        // A jump can be prepared only while Check_IsAir is false, which includes the first 0.4 s
        // after leaving the ground.
        if (Check_CanJump())
        {
            myAnimator.SetBool("Jump", true);
            myAnimator.SetBool("NotJump", false);
            Init_SkillParameter();
        }
    }

    private void Progress_JumpStateCheck()
    {
        // The only place the air timer grows. Check_IsAir resets it on contact.
        if(airDelay)
        {
            airDelayTime += Time.deltaTime;
        }

        // 스킬 트릭 수행중일 경우 체크.
        if (Check_IsAir()
            || myAnimator.GetCurrentAnimatorStateInfo(0).IsName("jumping")
            || myAnimator.GetCurrentAnimatorStateInfo(0).IsName("normalJumping"))
        {
            
            // Restores normal mass after the heavy in-air mass that JumpFly sets.
            if (Check_IsGround())
            {
                myRigidbody.mass = 200;
            }
        }
    }
    
    //플레이어가 입력한 트리거 정보로 스킬 플레이, 성공/실패 상태 셋팅.
    public void Progress_SkillPlay(SkillDataInfo skillDataInfo)
    {
        // Stores the skill before firing its trigger. Update copies the stored skill into the
        // skill field.
        curSkillDataInfo = skillDataInfo;
        myAnimator.SetTrigger(curSkillDataInfo.strAniTriggerName);
    }

    public void Progress_SuccessSkill()
    {
        // Restores normal mass and marks success so that Progress_SkillState fires the success
        // trigger on landing.
        myRigidbody.mass = 200;
        skillSuccess = true;
        skillFail = false;
    }

    public bool Check_SkillSuccess() { return skillSuccess;}

    public void Progress_SkillFail()
    {
        // Failure counts only after landing without a success. The statistic increments only when
        // a skill was actually set.
        if (Check_IsGround() && !skillSuccess)
        {
            myRigidbody.mass = 200;
            if (curSkillDataInfo.skill != SteveSkill.SKILL_NONE)
            {
                ItemDB.Get_CharacterDB().Add_StatisticsValue( E_STATISTICS_KEY.KEY_SKILL_FAIL, 1);
            }
            Init_Skill();
            myAnimator.SetTrigger("FailSkillTrigger");
            myAnimator.ResetTrigger("SteveSkill01Trigger");
            myAnimator.ResetTrigger("SteveSkill02Trigger");
            myAnimator.ResetTrigger("SteveSkill03Trigger");
            myAnimator.ResetTrigger("SteveSkill04Trigger");
            myAnimator.ResetTrigger("SteveSkill05Trigger");
            myAnimator.ResetTrigger("SteveSkill06Trigger");
        }
    }

    private void Progress_RemoveBoosterEffect()
    {
        // Each effect is freed and then nulled, so repeated calls are harmless and the next boost
        // spawns fresh ones.
        if(boosterEff != null)
        {
          boosterEff.DeadSelf();
          boosterEff = null;  
        }
        if(boosterTailEff != null) 
        {
            boosterTailEff.DeadSelf();
            boosterTailEff = null;
        }
    }

    public void Progress_Respawn()
    {
        // No respawn in the brake or slalom modes, or after the result is decided. respawnObj must
        // already be set.
        if( Get_DownHillRider.Get_GameMode() == RIDING_GAME_MODE.BRAKE_MODE_GAME ||
            Get_DownHillRider.Get_GameMode() == RIDING_GAME_MODE.SLARUM_MODE_GAME) return;
        if (!playerData.Check_ResultRank( ResultRank.Rank_Playing)) return;
        // Without a GizmoObject on the save point, the rider goes to a random start position.
        // Otherwise it takes the save point's position and rotation.
        GizmoObject savePointGizmoObject = respawnObj.GetComponent<GizmoObject>();
        if(savePointGizmoObject == null) {
            transform.position =CourseMapInfo.Instance.GetRandomStartPosition().position;
            Progress_ZeroVeclocity();
        } else {
            transform.position = savePointGizmoObject.transform.position;
            transform.rotation = savePointGizmoObject.transform.rotation;
        } 

        // Wheels are reparented and zeroed before physics and colliders are reset.
        Progress_WheelColliderParentChage();

        myRigidbody.mass = 200;
        fallBike = false;
        Progress_ZeroVeclocity();

        Set_BikeCollider(true);
        Progress_AnimationTriggerAllReset();
        myAnimator.SetTrigger("ResetPosTrigger");

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.respawnSound);
        EffectMgr.GetInstance().FireEffectByDeadTime(EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_RESPAWN, 
        gameObject, 8, Vector3.zero);
    }

    public void Progress_WheelColliderParentChage()
    {
        // Ride-time parents. Progress_WheelColliderReinstatement moves the wheels back under the
        // bone-frame parents.
        frontWheelCol.transform.parent = frontWheelObjParent.transform;
        backWheelCol.transform.parent = backWheelObjParent.transform;
        Progress_ResetTrasnformWheelCollider();
    }

    public void Progress_WheelColliderReinstatement()
    {
        frontWheelCol.transform.parent = frontWheelBoneFrameParent.transform;
        backWheelCol.transform.parent = backWheelBoneFrameParent.transform;
        Progress_ResetTrasnformWheelCollider();        
    }

    public void Progress_ResetTrasnformWheelCollider()
    {
        // Zeroing after reparenting puts each wheel exactly on its new parent.
        frontWheelCol.transform.localPosition = Vector3.zero;
        frontWheelCol.transform.localRotation = Quaternion.identity;
        backWheelCol.transform.localPosition = Vector3.zero;
        backWheelCol.transform.localRotation = Quaternion.identity;
    }

    public void Progress_StartRacing()
    {
        ridingSoundNormal.Play();
        myAnimator.SetBool("GameStart", true);
        // Launch impulse from jump power; for example, jumpPower 16 gives 11.6. At mass 200 that
        // changes velocity by 0.058 at time scale 1.
        float force = Get_StatJumpForce() * 0.1f + 10f;

        myRigidbody.AddForce(transform.forward * force * Time.timeScale, ForceMode.Impulse);
    }
    
    // AnimationTrigger 상태 모두 리셋.
    private void Progress_AnimationTriggerAllReset()
    {
        // Clears every trigger that could be pending, so ResetPosTrigger, set right after in
        // Progress_Respawn, runs without queued transitions.
        myAnimator.ResetTrigger("JumpReadyTrigger");
        myAnimator.ResetTrigger("JumpGoTrigger");
        myAnimator.ResetTrigger("SteveSkill01Trigger");
        myAnimator.ResetTrigger("SteveSkill02Trigger");
        myAnimator.ResetTrigger("SteveSkill03Trigger");
        myAnimator.ResetTrigger("SteveSkill04Trigger");
        myAnimator.ResetTrigger("SteveSkill05Trigger");
        myAnimator.ResetTrigger("SteveSkill06Trigger");
        myAnimator.ResetTrigger("FailSkillTrigger");
        myAnimator.ResetTrigger("SkillSuccessTrigger");
        myAnimator.ResetTrigger("WillyStartTrigger");
        myAnimator.ResetTrigger("WillyEndTrigger");
        myAnimator.ResetTrigger("StrateBrakeStartTrigger");
        myAnimator.ResetTrigger("StrateBrakeEndTrigger");
        myAnimator.ResetTrigger("DriftRightStartTrigger");
        myAnimator.ResetTrigger("DriftRightEndTrigger");
        myAnimator.ResetTrigger("DriftLeftStartTrigger");
        myAnimator.ResetTrigger("DriftLeftEndTrigger");
        myAnimator.ResetTrigger("DamageLeftTrigger");
        myAnimator.ResetTrigger("DamageRightTrigger");
        myAnimator.ResetTrigger("BikeFallCriticalLeftTrigger");
        myAnimator.ResetTrigger("BikeFallCriticalRightTrigger");
        myAnimator.ResetTrigger("BikeFallCriticalFront");
        myAnimator.ResetTrigger("GrindAirStartTrigger");
        myAnimator.ResetTrigger("GrindEndTrigger");
        myAnimator.ResetTrigger("GoalInTrigger");
        myAnimator.ResetTrigger("WinTrigger");
        myAnimator.ResetTrigger("GoalInTrigger");
        myAnimator.ResetTrigger("LoseTrigger");
        myAnimator.ResetTrigger("BoosterStartTrigger");
        myAnimator.ResetTrigger("ResetPosTrigger");
    }

    private void Progress_ZeroVeclocity()
    {
        // Removes linear velocity only; angular velocity is kept.
        myRigidbody.velocity = Vector3.zero;
    }

    private void Progress_TransformModifier()
    {
        // Faces the tracker's target except in slalom mode, then cuts velocity to a third.
        // Example: (9, 0, 3) becomes (3, 0, 1).
        Transform carTargetTransform = progressTracker.target;
        if (!DownHillRider.Instance.Check_GameMode(RIDING_GAME_MODE.SLARUM_MODE_GAME))
            transform.LookAt(carTargetTransform, Vector3.up); //월드->로컬 변환하여 정면으로 조정
        
        myRigidbody.velocity = new Vector3(myRigidbody.velocity.x / 3, myRigidbody.velocity.y / 3, myRigidbody.velocity.z / 3);
    }

    private void Progress_Roation()
    {
        Transform carTargetTransform = progressTracker.target;

        // Turns instantly to face the tracker's target.
        Vector3 direction = carTargetTransform.position - transform.position;
        direction.Normalize();
        transform.rotation = Quaternion.LookRotation(direction);
    }

    private void Progress_limtRoation()
    {
        // 한번 회전시킨 후 크기 1로 정규화
        Transform carTargetTransform = progressTracker.target;
        Vector3 direction = carTargetTransform.position - transform.position;
        // Turns only part way toward the target each frame, by a Slerp fraction of deltaTime.
        Vector3 calForward = Vector3.Slerp(transform.forward, direction.normalized, Time.deltaTime);
        calForward.Normalize();

        // Acos yields 0 to 180 degrees, so only the upper bound on forwardangle can fail.
        float forwardangle = Mathf.Acos(Vector3.Dot(Vector3.forward, calForward)) * Mathf.Rad2Deg;
        float upAngle = Mathf.Acos(Vector3.Dot(Vector3.up, calForward)) * Mathf.Rad2Deg;

        // The turn is applied only when the new forward stays within 90 degrees of world forward
        // and 30 to 120 degrees from world up.
        if(forwardangle < 90 && forwardangle > -90 && upAngle > 30 && upAngle < 120)
        transform.rotation = Quaternion.LookRotation(calForward, Vector3.up);
    }

    private void Progress_GoalInCollider()
    {
       // Without the include-inactive flag, colliders on inactive children are left out.
       Collider[] cols = transform.GetComponentsInChildren<Collider>();
       foreach(Collider col in cols)
           col.enabled = false;
    }

    public void Progress_GoalIn()
    {
        // The goalIn flag makes this run once. It also stops Update and FixedUpdate gameplay and
        // starts braking the rider to a halt.
        if (Check_IsGoalIn()) return;

        goalIn = true;
        brakeEffect.SetActive(false);
        effHighSpeed.SetActive(false);
        effectObj.SetActive(false);
        effectController.Set_PlayerEffectActive(false);
        Progress_RemoveBoosterEffect();
        camBasePos.gameObject.transform.position = gameObject.transform.position;     
        ridingSoundNormal.Stop();
        ridingSoundFast.Stop();
        Set_BikeCollider(false);
        myAnimator.SetTrigger("GoalInTrigger");

        playerData.Progress_GoalIn();
    }

    // 승패 판정
    public void Progress_Win() 
    {
        bGameEnd = true;
        // Outcome handling depends on the mode. The PvE mode also records the stage clear with the
        // star count for the result rank.
        if (Get_DownHillRider.Check_GameMode(RIDING_GAME_MODE.PVE_4PLAYER))
        {
            flexibleCam.PlayArrivalCamera();
            curDBPack.Get_ChapterManager().Set_StageClear(GameStruct.Instance.chapterIndex,
            GameStruct.Instance.stageIndex, playerData.Get_StarCountByResultRank());
        }
        else if (Get_DownHillRider.Check_GameMode(RIDING_GAME_MODE.WORLD_GRAND_PRIX))
        {
            flexibleCam.PlayArrivalCamera();
        }
        else if ( Get_DownHillRider.Check_GameMode( RIDING_GAME_MODE.SLARUM_MODE_GAME)) 
        {
            Progress_ModeSuccess();
        }
        else if ( Get_DownHillRider.Check_GameMode( RIDING_GAME_MODE.TUTORIAL)) {
            flexibleCam.PlayArrivalCamera();
        }
    }

    public void Progress_Defeat()
    {
        // Defeat records the PvE stage with its star count the same way a win does.
        bGameEnd = true;
        if (Get_DownHillRider.Check_GameMode(RIDING_GAME_MODE.PVE_4PLAYER))
        {
            flexibleCam.PlayArrivalCamera();

            curDBPack.Get_ChapterManager().Set_StageClear(GameStruct.Instance.chapterIndex,
            GameStruct.Instance.stageIndex, playerData.Get_StarCountByResultRank());
        }
        else if (Get_DownHillRider.Check_GameMode(RIDING_GAME_MODE.WORLD_GRAND_PRIX))
        {
            flexibleCam.PlayArrivalCamera();
        }
    }

    public void Progress_ModeSuccess()
    {
        effectController.Set_PlayerEffectActive(false);
        // The flags stop a second ending. Only ModeSuccess sets them, so only a prior success
        // blocks either call.
        if (bSlalomModeSuccess || bBrakeModeSuccess) return;
        //Game 엔딩으로 돌입했다면 입력 방지
        StartCoroutine(ModeSuccess());
    }

    public void Progress_ModeFail()
    {
        effectController.Set_PlayerEffectActive(false);
        if (bSlalomModeSuccess || bBrakeModeSuccess) return;
        StartCoroutine(ModeFail());
    }

    IEnumerator ModeSuccess()
    {
        // The result and race state are set at once. The arrival camera waits 1 s while the rider
        // is stopped.
        Progress_RemoveBoosterEffect();
        if ( Get_DownHillRider.Get_GameMode() == RIDING_GAME_MODE.BRAKE_MODE_GAME) {
            bBrakeModeSuccess = true;
        } else if (Get_DownHillRider.Get_GameMode() == RIDING_GAME_MODE.SLARUM_MODE_GAME) {
            bSlalomModeSuccess = true;
        }

        playerData.Set_ResultRank( ResultRank.Rank_1ST);

        Get_DownHillRider.Set_RacingStateChange(RacingState.Racing_Ending);

        bGameEnd = true;

        Set_BikeCollider( false);
        myAnimator.SetTrigger("GoalInTrigger");
        myAnimator.SetTrigger("WinTrigger");

        playUIManager.Set_HighSpeedEffect(playerNum, false);      //속도 이펙트 끄기
        playUIManager.Get_PlayerUI(0).Set_PlayUIActive(false);    //랩타임 출력 끄기

        Progress_ZeroVeclocity(); //멈춰 체크

        yield return new WaitForSeconds(1.0f);

        camBasePos.gameObject.transform.position = this.gameObject.transform.position;
        flexibleCam.PlayArrivalCamera();

        // The final wait has nothing after it, so the coroutine simply ends.
        yield return new WaitForSeconds(2.0f);
    }

    IEnumerator ModeFail()
    {
        Progress_RemoveBoosterEffect();
        // Fail marks the player retired and ends the race, mirroring the success sequence.
        playerData.Set_ResultRank( ResultRank.Rank_Retire);

        Get_DownHillRider.Set_RacingStateChange(RacingState.Racing_Ending);

        bGameEnd = true;

        Set_BikeCollider( false);
        Set_DamageSensorActive( false);
        myAnimator.SetTrigger("GoalInTrigger");
        myAnimator.SetTrigger("LoseTrigger");

        playUIManager.Set_HighSpeedEffect(playerNum, false);      //속도 이펙트 끄기
        playUIManager.Get_PlayerUI(0).Set_PlayUIActive(false);    //랩타임 출력 끄기

        Progress_ZeroVeclocity(); //멈춰 체크

        yield return new WaitForSeconds(1.0f);

        camBasePos.gameObject.transform.position = this.gameObject.transform.position;
        flexibleCam.PlayArrivalCamera();

        yield return new WaitForSeconds(2.0f);
    }


    public void Reset_CrashCount()
    {
        iCrashCount = 0;
    }
    private void Progress_IncreaseCrashCount()
    {
        // Tutorial crashes never count, so the tutorial can never reach critical damage. This
        // reads the cached field that Start fills.
        if(downHillRider.Check_GameMode(RIDING_GAME_MODE.TUTORIAL)) return;
        iCrashCount++;
    }

    public void Progress_RiderCrash(RiderCrashSide side, bool bCrashWall)
    {
        // While isDamaged is set, repeat hits are ignored until Progress_InvisibleState clears it
        // after 1 s.
        if (isDamaged) return;

        isDamaged = true;
        invisibleTime = 0f;

        Progress_IncreaseCrashCount();
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.bikeCrashSound);

        // 오브젝트 충돌 공통
        switch (side)
        {
            // A front hit adds no push or side animation. It only counts, plays sounds and may
            // become critical.
            case RiderCrashSide.CrashSide_Front:
                break;

            case RiderCrashSide.CrashSide_Left:
                myRigidbody.AddForce(Vector3.right * 2f * Time.timeScale, ForceMode.Impulse);
                myAnimator.SetTrigger("DamageLeftTrigger");
                break;

            case RiderCrashSide.CrashSide_Right:
                myRigidbody.AddForce(Vector3.left * 2f * Time.timeScale, ForceMode.Impulse);
                myAnimator.SetTrigger("DamageRightTrigger");
                break;
        }
        
        Progress_CrashSound(side, bCrashWall);

        // Sensors stay off until the invulnerability second ends.
        Set_DamageSensorActive(false);

        Progress_TransformModifier(); //충돌하면 시선 쪽

        // The critical check runs after the count increases, so the hit that reaches the maximum
        // triggers the fall.
        if (Check_IsCriticalDamage()) Progress_CriticalDamage(side);
    }

    #region 치명적 대미지 Method ==============================================
    private void Progress_CriticalDamage(RiderCrashSide damageSide)
    {
        // The fall animation matches the side of the hit.
        switch (damageSide)
        {
            case RiderCrashSide.CrashSide_Front:
                myAnimator.SetTrigger("BikeFallCriticalFront");
                break;
            case RiderCrashSide.CrashSide_Left:
                myAnimator.SetTrigger("BikeFallCriticalLeftTrigger");
                break;
            case RiderCrashSide.CrashSide_Right:
                myAnimator.SetTrigger("BikeFallCriticalRightTrigger");
                break;

        }
        // fallBike stops FixedUpdate and LateUpdate until Progress_Respawn clears it.
        fallBike = true;
        Set_BikeCollider( false);
        EffectMgr.GetInstance().FireEffectByDeadTime(EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_CRITICAL_BIKE_SMOKE, 
        gameObject, 4, Vector3.zero);
    }

    private void Progress_CrashSound(RiderCrashSide side, bool crashWall)
    {
        // The integer overload excludes the maximum, so ran is 1 or 2.
        int ran = UnityEngine.Random.Range(1, 3);

        // Defaults to the first wall effect. Non-wall hits choose right or left, and anything not
        // Right, Front included, uses the left effect.
        EffectMgr.EFFECT_TYPE eff = EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_HIT_WALL_01;

        if(ran == 1)
        {
            if(crashWall) eff = EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_HIT_WALL_01;
            else if(side == RiderCrashSide.CrashSide_Right) eff = EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_CRASH_R_01;
            else eff = EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_CRASH_L_01;
        }
        else if(ran == 2)
        {
            if(crashWall) eff = EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_HIT_WALL_02;
            else if(side == RiderCrashSide.CrashSide_Right) eff = EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_CRASH_R_02;
            else eff = EffectMgr.EFFECT_TYPE.PLAYSCENE_RIDE_CRASH_L_02;
        }

        EffectMgr.GetInstance().FireEffectByDeadTime(eff, 
        gameObject, 2, Vector3.zero);
    }
    #endregion
    public void Progress_SuccessSkillGetBoostGage(float gage)
    {
        // Same clamped add as normal charging.
        Set_AddBoosterEnergy(gage);
    }

    private void Progress_SkillTriggerReset()
    {
        // Clears ten skill triggers, 01 through 10, more than the six cleared on skill failure.
        myAnimator.ResetTrigger("SteveSkill01Trigger");
        myAnimator.ResetTrigger("SteveSkill02Trigger");
        myAnimator.ResetTrigger("SteveSkill03Trigger");
        myAnimator.ResetTrigger("SteveSkill04Trigger");
        myAnimator.ResetTrigger("SteveSkill05Trigger");
        myAnimator.ResetTrigger("SteveSkill06Trigger");
        myAnimator.ResetTrigger("SteveSkill07Trigger");
        myAnimator.ResetTrigger("SteveSkill08Trigger");
        myAnimator.ResetTrigger("SteveSkill09Trigger");
        myAnimator.ResetTrigger("SteveSkill10Trigger");
    }
    
    //스킬 Enum을 체크해서 성공/실패시 해야할 것들 처리.
    private void Progress_SkillState()
    {
        // Success fires on landing, then both skill fields are cleared so it fires once.
        if (curSkillDataInfo.skill != SteveSkill.SKILL_NONE && skillSuccess && Check_IsGround())
        {
            myAnimator.SetTrigger("SkillSuccessTrigger");
            Init_Skill();
        }

        // Otherwise bike colliders are re-enabled on every Update that gets this far, so a false
        // set by Start or Progress_CriticalDamage lasts only until then.
        if(skillFail)
        {
            // Halves the velocity each frame while failing.
            myRigidbody.velocity = Vector3.Lerp(myRigidbody.velocity, Vector3.zero, .5f);
            Set_BikeCollider(false);
            Set_DamageSensorActive(false);
        }else Set_BikeCollider(true);
    }

    public void JumpFly()
    {
        Init_Skill(); //점프하면 스킬 초기화 2018.02.02

        // 힘 더해 주는거인데, 어정쩡
        float speedBonus = 0.7f + Get_CurrentSpeed() / 50f;
        // The bonus grows with speed. For example, speed 50 gives 0.7 + 1 = 1.7, and the cap of 4
        // is reached at speed 165.
        speedBonus = Mathf.Clamp(speedBonus, 0, 4f);
        // Upward velocity change of jump power plus bonus, independent of mass.
        myRigidbody.AddForce(myRigidbody.transform.up * (Get_StatJumpForce() + speedBonus) * Time.timeScale, ForceMode.VelocityChange);
        // Small forward push; for example, jumpPower 16 gives 2.6.
        float forwardSpeed = Get_StatJumpForce() * 0.1f + 1f;
        myRigidbody.AddForce(myRigidbody.transform.forward * forwardSpeed * Time.timeScale, ForceMode.VelocityChange);

        // Heavy mass for the flight; Progress_JumpStateCheck restores 200 on landing.
        myRigidbody.mass = 2000f;
    }

    #region 시나리오 Progress ==================================================
    public void GoalInCeremonyAnimation()
    {
        // The tutorial always shows the win pose. Elsewhere only first place wins, and other ranks
        // play the lose pose and sound.
        if (Get_DownHillRider.Check_GameMode( RIDING_GAME_MODE.TUTORIAL)) 
        {
            myAnimator.SetTrigger("WinTrigger");
            flexibleCam.PlayCeremonyCamera();
            return;
        }

        if (playerData.Check_ResultRank( ResultRank.Rank_1ST))
        {
            myAnimator.SetTrigger("WinTrigger");
            flexibleCam.PlayCeremonyCamera();
        }
        else
        {
            myAnimator.SetTrigger("LoseTrigger");
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.droppedWhileRacing);
            flexibleCam.PlayCeremonyCamera();
        }
    }
    #endregion

    public void Progress_UseSpeedItem()
    {
        // Velocity keeps its direction but its magnitude is set to bikeTopSpeed without the 2.7
        // factor. For example, 43.6 reads as about 117.7 afterwards. A zero velocity stays zero.
        myRigidbody.velocity = myRigidbody.velocity.normalized * curLvPerInGameStat.bikeTopSpeed ;
    }

    public void GrindOut()
    {
        // Both grind triggers are reset before the end trigger is set, so only a fresh end
        // transition is pending.
        myAnimator.ResetTrigger("GrindAirStartTrigger");
        myAnimator.ResetTrigger("GrindEndTrigger");
        myAnimator.SetTrigger("GrindEndTrigger");
        // The rigidbody is made non-kinematic before the push; forces have no effect on a
        // kinematic body.
        myRigidbody.isKinematic = false;
        camBasePos.SetDamping(5);
        // Forward velocity change of 20 on leaving the grind, independent of mass.
        myRigidbody.AddForce(transform.forward * 20 * Time.timeScale, ForceMode.VelocityChange);
    }

    /// <summary>
    /// Rising-edge flag for the drift sound in Progress_Animator.
    /// </summary>
    private bool isDrift = false;
    #endregion

    public void TrickyWayPoint()
    {
        int wayPointMax = splineMover.waypoints.Length;
        int curPoint = splineMover.currentPoint;
        // Integer division; for example, 10 waypoints give a half of 5.
        int halfWayPoint = wayPointMax/2;
        float fsplineMoveSpeed = splineMover.speed;

        if(curPoint <= halfWayPoint)
        {
        }
        else if(curPoint > halfWayPoint)
        {
            // Past the halfway point each call adds 2 to the current speed, so repeated calls keep
            // raising it.
            fsplineMoveSpeed = fsplineMoveSpeed + 2.0f;
        }

        // Applied even when unchanged, which re-sends the current speed in the first half.
        splineMover.ChangeSpeed(fsplineMoveSpeed);
    }
    #endregion
}
