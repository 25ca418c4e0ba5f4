/*
 * Drives one race runner. Init_Player dresses it, from multiplayer cloth data or from the saved
 * character, and then deactivates the object. Init_LvPerInGameStat sets its speed and booster
 * stats, and input arrives through RunnerTurn, RunnerJump and BoostUP. Update forces velocity
 * along the facing and runs the booster timer and gauge. It also respawns a stalled runner and
 * reports speed and a rank weight to PlayUIManager. FixedUpdate turns the body by the latched
 * steer value. Progress_Win and Progress_Defeat set bGameEnd, after which both update loops hold
 * velocity at zero.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class RunnerControll : MonoBehaviour, IRespawn
{
    #region === Variables ===
    private DownHillRider downHillRider;
    private PlayUIManager playUIManager;
    private PlayerRaceData playerData;
    public MinimapCamera myMinimap;
    public WorldFollow worldFollower;
    public Animator myAnimator;
    public Rigidbody myRigidbody;
    public FlexibleCam flexibleCam;
    /// <summary>
    /// Current respawn point. RunnerAni replaces it when its ray hits a GizmoObject, and
    /// Progress_Respawn reads a local position of zero as "no checkpoint yet".
    /// </summary>
    public GameObject respawnObj;
    /// <summary>
    /// This wheel provides the ground check, and FixedUpdate cuts its motor torque at the speed
    /// limit.
    /// </summary>
    public WheelCollider forGroundCollider;

    public AudioSource runnerSound;

    private GameObject rankMakerObj;
    /// <summary>
    /// Local position from the previous Update, compared with the current one by the stall check.
    /// </summary>
    private Vector3 vecBeforeRunnerPos;
    private EffectObj boosterEff;

    private CharacterDB curDBPack;

    // 최대속도 
    public const float fRunSpeed = 8f;

    //기울이기 값
    private float steer;

    /// <summary>
    /// Percentage bonus on the booster gauge cap; 50 raises the cap by half.
    /// </summary>
    public float modiBooster;
    private float steerAmount = 0f;//핸들링 강약
    public float breakAmount = 0f;
    public float boostTime = 0f;
    /// <summary>
    /// While a boost runs, Update rewrites it as boostTime * 20; otherwise it fills toward
    /// Get_MaxBoosterGage.
    /// </summary>
    public float boostGage = 0f;
    private bool bGoalIn = false;//골인했니?
    public bool bJump = false;
    public bool bBoostUP = false;
    public bool bGameEnd = false;

    /// <summary>
    /// Seconds of slow movement left before a respawn; refilled to 1 whenever a frame moves far
    /// enough.
    /// </summary>
    private float fRemainPosTime = 1.0f;
    #endregion

    [SerializeField]
    private float TunningPerSecond = 40.0f;

    #region ===== for Rank =====
    public const float fJumpVal = 5f;//점프 강약
    
    /// <summary>
    /// Update recomputes this each frame from dRankWeightSourse plus a distance term; SetRankWeight
    /// sets the base.
    /// </summary>
    public double dRankWeight = 0.0f;
    public double dRankWeightSourse = 0.0f;
    #endregion

    /// <summary>
    /// Filled by Init_LvPerInGameStat. It holds the speed limit, booster cap and charge rate that
    /// the getters below read.
    /// </summary>
    private InGameStatData curLvPerInGameStat = new InGameStatData();
    private PlayerNum playerNum;

    /// <summary>
    /// The player-data lookup at the end uses playerNum, so Init_Player must have run first.
    /// Without character data it returns early and leaves playerData unset.
    /// </summary>
    void Start()
    {        
        myAnimator = this.gameObject.GetComponent<Animator>();
        playUIManager = PlayUIManager.Instance;

        //임시 방편으로 러너 애니 속도변경
        myAnimator.SetFloat("runSpeedVal", 1.5f);             

        curDBPack = ItemDB.Get_CharacterDB();
        if (curDBPack == null)
        {
            return;
        }

        TunningPerSecond = 40.0f;
        playerData = DownHillRider.Instance.GetPlayerData(playerNum);        
    }

    /// <summary>
    /// Without character data it returns before caching the race manager and the Rigidbody.
    /// </summary>
    private void Awake()
    {
        curDBPack = ItemDB.Get_CharacterDB();
        if (curDBPack == null)
        {
            return;
        }

        downHillRider = UnitySingleton<DownHillRider>.Instance;
        myRigidbody = gameObject.GetComponent<Rigidbody>(); 
    }

    /// <summary>
    /// Stores the race manager and the player slot, dresses the runner, and finally deactivates the
    /// object.
    /// </summary>
    public void Init_Player(DownHillRider downHillRiderMain, PlayerNum num, int iMultyModeClothIdx)
    {
        //==============================================================
        //client와 서버로 잘못 인식하여, 대전 모드에서도 
        //러너는 자신의 정보를 로드해서 입는 것으로 보여짐.
        //자동차는 대전 모드에서만 client로 인식되었었기 때문에 InitCar에서 수정됨.
        downHillRider = downHillRiderMain;
        playerNum = num;


        #region 대전 모드이면
        // A non-null row for the index selects a fixed multiplayer outfit. Each part is attached
        // only when both its setup path and its material path are present.
        MultyRacingClothData data = TableManager.GetInstance().GetMultyRacingClothData(iMultyModeClothIdx);
        if (data != null)
        {
            if (data.strHelmatPath != null && data.strHelmatMatPath != null)
            {
                AddEquipmentPartsByItemData(data.strHelmatPath, data.strHelmatMatPath);
            }

            if (data.strJerseyPath != null && data.strJerseyMatPath != null)
            {
                AddEquipmentPartsByItemData(data.strJerseyPath, data.strJerseyMatPath);                
            }

            if (data.strPantsPath != null && data.strPantsMatPath != null)
            {
                AddEquipmentPartsByItemData(data.strPantsPath, data.strPantsMatPath);
            }

            if (data.strGlovePath != null && data.strGloveMatPath != null)
            {
                AddEquipmentPartsByItemData(data.strGlovePath, data.strGloveMatPath);
            }

            if (data.strShosePath != null && data.strShoseMatPath != null)
            {
                AddEquipmentPartsByItemData(data.strShosePath, data.strShoseMatPath); 
            }

            //////////////////////////////////////////////////////////////////////////
            //MATERIAL
            if (data.strSafePadPath != null && data.strSafePadMatPath != null)
            {
                AddEquipmentPartsByItemData(data.strSafePadPath, data.strSafePadMatPath);    
            }

            if (data.strFramePath != null && data.strFrameMatPath != null)
            {
                AddEquipmentPartsByItemData(data.strFramePath, data.strFrameMatPath);   
            }

            if (data.strSusPath != null && data.strSusMatPath != null)
            {
                AddEquipmentPartsByItemData(data.strSusPath, data.strSusMatPath);     
            }

            if (data.strCrankPath != null && data.strCrankMatPath != null)
            {
                AddEquipmentPartsByItemData(data.strCrankPath, data.strCrankMatPath);   
            }

            if (data.strFrontWPath != null && data.strFrontWMatPath != null)
            {
                AddEquipmentPartsByItemData(data.strFrontWPath, data.strFrontWMatPath);     
            }

            if (data.strRearWPath != null && data.strRearWMatPath != null)
            {
                AddEquipmentPartsByItemData(data.strRearWPath, data.strRearWMatPath);     
            }

            if (data.strSeatPath != null && data.strSeatMatPath != null)
            {
                AddEquipmentPartsByItemData(data.strSeatPath, data.strSeatMatPath);     
            }
        }

        #endregion 대전 모드이면

        else if (data == null)
        {
            // With no multiplayer row, the clothes and the bike come from the saved character data
            // in curDBPack.
            AssemblyCharacter.Progress_WearEquip(gameObject, curDBPack);
            AssemblyCharacter.Progress_BikeEquip(gameObject, curDBPack);
        }

        //==============================================================
        this.gameObject.SetActive(false);
    }


    void Update()
    {
        //Game Pause상태이면 러너의 조정을 더이상 할수 없도록 하여 정지시킴
        if (playUIManager.Check_IsPause == true)
        {
            // While paused everything is skipped, the stall timer included, so a pause never leads
            // to a respawn.
            return;
        }

        if (bGameEnd == true)
        {
            // Once the race has ended, velocity is set to zero every frame, overriding physics.
            myRigidbody.velocity = Vector3.zero;
            return;
        }

        // HUD speed is Rigidbody speed times 2.7 and truncated to an int; 5 units/s shows as 13.
        // Anything under 0.05 shows as 0.
        float fCurSpeed = myRigidbody.velocity.magnitude * 2.7f;
        if (fCurSpeed < 0.05)
        {
            fCurSpeed = 0f;
        }
        
        this.playUIManager.SetSpeedLabel(this.playerNum, (int)fCurSpeed);

        //러너 관리
        Vector3 CurForward = myRigidbody.transform.forward;
        // Velocity is rebuilt from the facing direction every frame. Sideways drift is therefore
        // discarded, and only the vertical component is carried over from physics.
        CurForward.Normalize();
        Vector3 ori = myRigidbody.velocity;
        // Horizontal speed is set to exactly fRunSpeed (8), or to 12 while boosting. The
        // stat-based runTopSpeed only affects wheel torque in FixedUpdate.
        float CurMaxVel = fRunSpeed;

        if (bBoostUP == true)
        {
            boostTime -= Time.deltaTime;
            // The gauge drains along with the timer. BoostUP set boostTime to gauge * 0.05, so a
            // gauge of 100 lasts 5 seconds, and 2.5 seconds left shows as 50.
            boostGage = boostTime * 20.0f;
            if (boostTime <= 0.0f)
            {
                // On expiry, the camera field of view, HUD effect, particle effect and animation
                // speed are restored before the flag clears.
                this.flexibleCam.SetCameraFileOfView(downHillRider.GetRiderCount());
                this.playUIManager.Set_HighSpeedEffect(playerNum, false);

                if (boosterEff != null)
                {
                    boosterEff.DeadSelf();
                    boosterEff = null;
                }

                //임시 방편으로 러너 애니 속도변경
                myAnimator.SetFloat("runSpeedVal", 1.5f);     

                bBoostUP = false;
            }
            else
            {
                CurMaxVel += 4.0f;//부스터 작동 속도
            }
        }
        
        CurForward *= CurMaxVel;

        if (bJump == true)
        {
            // While bJump is set, a downward impulse of 700 is added every frame. It pulls the
            // runner back after RunnerJump's upward kick.
            myRigidbody.AddForce(0, -175 * 4, 0, ForceMode.Impulse);
        }

        // Keeps the vertical speed from physics, so gravity and jumps still apply.
        CurForward.y = ori.y;
        myRigidbody.velocity = CurForward;


        if (bBoostUP == false)
        {
            // Charging runs only outside a boost, at twice the per-second stat; powerCharge 1.86
            // adds 3.72 per second.
            Set_AddBoosterEnergy(Get_StatBoosterChargePerSeconds() * Time.deltaTime * 2);
        }


        //리스폰 체크
        Vector3 vecCurRunnerPos = this.gameObject.transform.localPosition;
        // Local positions are compared, so movement of a parent object does not count as progress.
        Vector3 vecDiff = (vecCurRunnerPos - vecBeforeRunnerPos);

        // Stuck check: each frame that moves under 6 local units per second (0.1 a frame at the
        // race's 60 fps) uses up the 1 second timer. When it runs out the runner respawns. Any
        // larger step refills the timer.
        if (vecDiff.magnitude < 6f * Time.deltaTime)
        {
            fRemainPosTime -= Time.deltaTime;
            if (fRemainPosTime < 0)
            {
                // The timer is not refilled here. It refills on the next frame that moves farther
                // than the threshold, such as the jump to the respawn point.
                Progress_Respawn();
            }
        }
        else
        {
            fRemainPosTime = 1.0f;
        }

        vecBeforeRunnerPos = vecCurRunnerPos;



        #region === 순위결정에 영향이를 주는것들  ===

        //-------------------------------------------------------------
        // Ranking
        //-------------------------------------------------------------

        if (rankMakerObj != null)
        {
            Vector3 vecRunnerPosInfo = this.transform.localPosition;
            // Heights are dropped so that only the ground-plane distance to the marker counts.
            vecRunnerPosInfo.y = 0.0f;

            Vector3 vecRankGizmmoPosInfo = rankMakerObj.transform.localPosition;
            vecRankGizmmoPosInfo.y = 0.0f;

            Vector3 vecToMarker = vecRankGizmmoPosInfo - vecRunnerPosInfo;
            float fMarkerDistance = vecToMarker.magnitude;

            // Weight is the marker base plus the distance times 0.01; base 3 with the marker 40
            // units away gives 3.4.
            dRankWeight = dRankWeightSourse + (fMarkerDistance * 0.01f);

            playUIManager.SetRecordRankWeight(playerNum, dRankWeight);
        }

        #endregion
    }

    void FixedUpdate()
    {
        //Game Pause상태이면 핸들링을 더이상 할수 없도록 하여 정지시킴
        if (playUIManager.Check_IsPause == true)
        {
            return;
        }

        if (bGameEnd == true)
        {
            myRigidbody.velocity = Vector3.zero;
            return;
        }


        // Input is latched here, so GetSteer reports the value used in the last physics step.
        steer = steerAmount;

        if (Check_ReachLimitSpeed() == true && Check_IsBoost() == false)
        {    
            // At or above the stat limit without a boost, motor torque is set to zero; nothing
            // here restores it.
            forGroundCollider.motorTorque = 0;
        }   


        // Yaw change is steer * step time * TunningPerSecond; steer 1 with a 0.02 s step and a
        // rate of 40 gives 0.8 degrees.
        float turnAngle = (steer * Time.deltaTime) * TunningPerSecond;
        Vector3 rot = transform.rotation.eulerAngles;

        rot.y += turnAngle;
        // Rotation is written to the transform directly, not through the Rigidbody.
        transform.rotation = Quaternion.Euler(rot);
    }


    //제한 속도에 도달 했는가?
    private bool Check_ReachLimitSpeed()
    {        
        // Compares the 2.7-scaled speed with runTopSpeed; the multiplayer value of 16 is reached
        // at about 5.9 units/s.
        if (Get_CurrentSpeed() >= Get_StatMaxSpeed())
        {
            return true;
        }

        return false;
            
    }

    //지금 부스터 모드 상태인가?
    private bool Check_IsBoost()
    {
        return bBoostUP;
    }


    //현재 러너의 속도 체크
    public float Get_CurrentSpeed()
    {
        return myRigidbody.velocity.magnitude * 2.7f;
    }

    //제한속도 얻기
    public float Get_StatMaxSpeed()
    {
        return curLvPerInGameStat.runTopSpeed;
    }

    //부스터 충전 수치 얻기
    public float Get_StatBoosterChargePerSeconds()
    {
        return curLvPerInGameStat.powerCharge;
    }

    //에너지 충천
    public void Set_AddBoosterEnergy(float point)
    {        
        // Adds the points and clamps to the cap. There is no lower clamp, so negative points can
        // push the gauge below zero.
        boostGage += point;

        if (boostGage > Get_MaxBoosterGage())
        {
            boostGage = Get_MaxBoosterGage();
        }
    }

    public float Get_MaxBoosterGage()
    {
        // Cap is maxPower * (1 + modiBooster/100); 6.72 with modiBooster 50 gives 10.08.
        return curLvPerInGameStat.maxPower * (1.0f + (modiBooster/100));
    }
    
    //자전거 브레이크 체크 및 처리
    public void RunnerBreake(float amount)
    {
        breakAmount = amount;
    }

    //러너를 회전 값으로 처리
    public void RunnerTurn(float amount)
    {
        // Stored for FixedUpdate, which copies it into steer every physics step.
        steerAmount = amount;
    }


    /// <summary>
    /// Stops the runner at its checkpoint or at its start position. For a checkpoint, it also moves
    /// that player's camera base along with it.
    /// </summary>
    public void Progress_Respawn()
    {
        // A respawn point at local origin means no checkpoint has been reached yet. The runner is
        // then sent to its own player's start position.
        if (respawnObj.transform.localPosition == Vector3.zero)
        {
            //코스에 처음 위치로 보내 준다.
            gameObject.transform.localPosition = UnitySingleton<DownHillRider>.Instance.GetPlayerData(playerNum).GetRider.Get_StartPos();
            myRigidbody.velocity = Vector3.zero;
            return;
        }

        //스폰포인트를 체크해서 그곳으로 보내줍니다.
        GizmoObject gizmoObj = respawnObj.GetComponent<GizmoObject>();

        //위치값
        this.gameObject.transform.position = gizmoObj.transform.position;
        //회전값
        this.gameObject.transform.rotation = gizmoObj.transform.rotation;

        //관성 제거
        myRigidbody.velocity = Vector3.zero;


        // Snapping the camera base to the new pose makes the camera start from the respawn spot.
        CamBasePos camBase = CameraMgr.Instance.GetCamBasePos(this.playerNum);
        camBase.transform.position = this.gameObject.transform.position;
        camBase.transform.rotation = Quaternion.Euler(this.gameObject.transform.eulerAngles);
    }

    //점프를 처리해 준다.
    public void RunnerJump()
    {
        // bJump is the only guard, so a second jump is refused until it is cleared; ground contact
        // is not checked here.
        if (bJump == true)
        {
            return;
        }

        Vector3 vecTemp = new Vector3();
        vecTemp = myRigidbody.velocity;

        // Adds fJumpVal (5) to the current vertical speed instead of replacing it.
        vecTemp.y += fJumpVal;
        
        myRigidbody.velocity = vecTemp;

        bJump = true;

        myAnimator.SetBool("IsJump", bJump);
    }

    //지면에 착륙했는지 체크
    //물리 js에서는 구로 체크를 했는데, 그냥 바퀴를 체크하여 처리
    public bool Check_IsGround()
    {
        return forGroundCollider.isGrounded;
    }

    //부스터 작동
    public void BoostUP()
    {
        // Ignored while a boost is running, so an active boost cannot be extended.
        if (bBoostUP == true)
        {
            return;
        }


        bBoostUP = true;
        // Duration is the whole current gauge times 0.05; 60 gives 3 seconds. An empty gauge gives
        // 0 seconds, and the next Update ends the boost.
        boostTime = (boostGage * 0.05f);
        //수치에 따라서 스피드업 해주면 된다.

        flexibleCam.SetBoostCameraFiledOfView(downHillRider.GetRiderCount());
        this.playUIManager.Set_HighSpeedEffect(playerNum, true);
        //임시 방편으로 러너 애니 속도변경
        myAnimator.SetFloat("runSpeedVal", 2.5f);

        // The effect is kept in boosterEff so that expiry, a win or a defeat can remove it.
        boosterEff = EffectMgr.GetInstance().FireEffect(EffectMgr.EFFECT_TYPE.PLAYSCENE_BOOSTER, this.gameObject, Vector3.zero);

    }

    //주인공이 고생해서 들어옴
    public void Progress_Win()
    {
        // Removes any boost effect, stops the runner through bGameEnd and sets the goal animation.
        // In PVE_4PLAYER it also records a stage clear with the player's star count.
        if (boosterEff != null)
        {
            boosterEff.DeadSelf();
            boosterEff = null;
        }

        bGameEnd = true;
        myAnimator.SetBool("GoalIn", true);

        if (this.downHillRider.Get_GameMode() == RIDING_GAME_MODE.PVE_4PLAYER)
        {
            this.flexibleCam.PlayArrivalCamera();

            ItemDB.Get_CharacterDB().Get_ChapterManager().Set_StageClear(GameStruct.Instance.chapterIndex, GameStruct.Instance.stageIndex, this.playerData.Get_StarCountByResultRank());

        }
        else if (this.downHillRider.Get_GameMode() == RIDING_GAME_MODE.WORLD_GRAND_PRIX)
        {
            this.flexibleCam.PlayArrivalCamera();
        }
        
    }

    //주인공이 왔지만 잘못옴
    public void Progress_Defeat()
    {
        // Handles cleanup and animation the same way as Progress_Win; in PVE_4PLAYER the result is
        // stored through Set_ChapterClear on the character data.
        if (boosterEff != null)
        {
            boosterEff.DeadSelf();
            boosterEff = null;
        }
        
        bGameEnd = true;
        myAnimator.SetBool("GoalIn", true);

        if (this.downHillRider.Get_GameMode() == RIDING_GAME_MODE.PVE_4PLAYER)
        {
            this.flexibleCam.PlayArrivalCamera();

            ItemDB.Get_CharacterDB().Set_ChapterClear(GameStruct.Instance.chapterIndex, GameStruct.Instance.stageIndex, this.playerData.Get_StarCountByResultRank());
        }
        else if (this.downHillRider.Get_GameMode() == RIDING_GAME_MODE.WORLD_GRAND_PRIX)
        {
            this.flexibleCam.PlayArrivalCamera();
        }
    }

    //다른 모드에서 사용하는 결과 보여주기 기능 함수
    public void Progress_GoalIn()
    {
        // The guard reports this player's goal-in only once. Unlike win and defeat, it does not
        // stop the runner.
        if (bGoalIn == true)
        {
            return;
        }

        bGoalIn = true;
        playerData.Progress_GoalIn();
    }


    #region === 부품 장착 처리 ===

    private void AddEquipmentPartsByItemData(string setupPath, string materialPath)
    {
        AssemblyCharacter.Process_CharacterAssembly(this.gameObject, setupPath, materialPath, 0);            
    }

    /// <summary>
    /// Depth-first search that checks the given transform first and then its children in order. It
    /// returns the first match, or null if none is found.
    /// </summary>
    private Transform FindChildByName(string ThisName, Transform ThisGObj)
    {
        if (ThisGObj.name == ThisName)
        {
            return ThisGObj.transform;
        }

        foreach (Transform child in ThisGObj)
        {
            Transform TargetObj = FindChildByName(ThisName, child);

            if (TargetObj != null)
            {
                return TargetObj;
            }
        }

        return null;
    }
    #endregion


    public void InitUpVelocity()
    {
        // Clears only the vertical speed and keeps horizontal motion.
        myRigidbody.velocity = new Vector3(myRigidbody.velocity.x, 0, myRigidbody.velocity.z);
    }


    public bool GetGoaln()
    {
        return bGoalIn;
    }

    public float GetSteer()
    {
        return steer;
    }

    public float GetBoosterGage()
    {
        // Divides by 100 rather than by Get_MaxBoosterGage; a gauge of 6.72 returns 0.0672.
        return boostGage / 100.0f;
    }

    public PlayerNum GetPlayerNum()
    {
        return playerNum;
    }

    /// <summary>
    /// Copies all six stats. In MULTY_GAME mode it then overwrites them with fixed values, so every
    /// runner there gets the same stats. downHillRider must already be set.
    /// </summary>
    public void Init_LvPerInGameStat(InGameStatData lvPerGameStat)
    {
        curLvPerInGameStat.bikeTopSpeed = lvPerGameStat.bikeTopSpeed;
        curLvPerInGameStat.ZTH = lvPerGameStat.ZTH;
        curLvPerInGameStat.runTopSpeed = lvPerGameStat.runTopSpeed;
        curLvPerInGameStat.jumpPower = lvPerGameStat.jumpPower;
        curLvPerInGameStat.maxPower = lvPerGameStat.maxPower;
        curLvPerInGameStat.powerCharge = lvPerGameStat.powerCharge;


        #region 대전 모드이면
        if (downHillRider.Get_GameMode() == RIDING_GAME_MODE.MULTY_GAME)
        {
            curLvPerInGameStat.bikeTopSpeed = 43.6f;
            curLvPerInGameStat.ZTH = 211.6f;
            curLvPerInGameStat.runTopSpeed = 16;
            curLvPerInGameStat.jumpPower = 3.51096f;
            curLvPerInGameStat.maxPower = 6.72f;
            curLvPerInGameStat.powerCharge = 1.86f;
        }
        
        #endregion 대전 모드이면
    }

    public void SetRespawnObj(GameObject respawnSaveObj)
    {
        respawnObj = respawnSaveObj;
    }

    public void SetRankWeight(double rankWeight, GameObject rankMarker)
    {
        // Sets the base weight and the marker from which Update derives dRankWeight, and sends the
        // base to the HUD immediately.
        dRankWeightSourse = rankWeight;
        rankMakerObj = rankMarker;

        playUIManager.SetRecordRankWeight(playerNum, dRankWeightSourse);
    }
}
