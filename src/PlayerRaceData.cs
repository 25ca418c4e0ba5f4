using UnityEngine;

/// <summary>
/// Race-time data of one human racer, made by DownHillRider at setup: its bike and runner
/// controllers, ride mode, result rank, gauges, consumable items and its own skill manager.
/// </summary>
public class PlayerRaceData
{
    private readonly PlayerNum playerNum;
    private RideMode rideMode = RideMode.RideBike;
    private ResultRank resultRank = ResultRank.Rank_Playing;
    private bool bAllSkillObtain;

    public PlayerRaceData(PlayerNum num, int characterID, RiderControll rider, RunnerControll runner)
    {
        playerNum = num;
        this.characterID = characterID;
        GetRider = rider;
        GetRunner = runner;
    }

    #region Getter
    /// <summary> Body ID of the racer's character (KEY_CHARACTER_LIST). </summary>
    public int characterID { get; private set; }
    public RiderControll GetRider { get; private set; }
    public RunnerControll GetRunner { get; private set; }

    /// <summary> Per-racer skill manager (multiplayer input); single play uses the CharacterDB one. </summary>
    public SkillManager skillManager { get; } = new SkillManager();

    public PlayerNum Get_PlayerNum()
    {
        return playerNum;
    }

    public bool Check_PlayerNum(PlayerNum num)
    {
        return playerNum == num;
    }

    public bool Check_RiderState(RideMode mode)
    {
        return rideMode == mode;
    }

    public ResultRank Get_ResultRank()
    {
        return resultRank;
    }

    public bool Check_ResultRank(ResultRank rank)
    {
        return resultRank == rank;
    }

    /// <summary> True once the racer has a result: finished, or retired. </summary>
    public bool Check_RaceFinish()
    {
        return resultRank != ResultRank.Rank_Playing;
    }

    /// <summary> 1st to 3rd give 3 to 1 stars; 4th, retire and playing give none. </summary>
    public int Get_StarCountByResultRank()
    {
        return resultRank >= ResultRank.Rank_1ST && resultRank <= ResultRank.Rank_4ST ? 4 - (int)resultRank : 0;
    }

    /// <summary> Hit points left, 0..1. </summary>
    public float Get_HPGauge()
    {
        return GetRider.Get_ClampHp01();
    }

    /// <summary> Boost gauge, 0..1, of the bike or of the runner carrying it. </summary>
    public float Get_BoosterGauge()
    {
        return rideMode == RideMode.CarryBike ? GetRunner.GetBoosterGage() : GetRider.Get_ClampBooster01();
    }
    #endregion

    #region Set
    public void Set_ResultRank(ResultRank rank)
    {
        resultRank = rank;
    }

    /// <summary>
    /// Switches between the bike and the runner carrying it: the other controller takes the
    /// current pose, and the camera, world follower and minimap follow it.
    /// </summary>
    public void Set_PlayerMode(RideMode mode, WorldFollow worldFollow, MinimapCamera minimap)
    {
        rideMode = mode;
        bool carry = mode == RideMode.CarryBike;
        GameObject from = carry ? GetRider.gameObject : GetRunner.gameObject;
        GameObject to = carry ? GetRunner.gameObject : GetRider.gameObject;

        to.transform.position = from.transform.position;
        to.transform.rotation = from.transform.rotation;
        from.SetActive(false);
        to.SetActive(true);

        CameraMgr.Instance.GetCamBasePos(playerNum).SetTarget(mode);
        if (worldFollow != null)
        {
            worldFollow.SetTarget(to.transform, playerNum);
        }
        if (minimap != null)
        {
            minimap.SetTarget(to.transform);
        }
        if (carry)
        {
            PlayUIManager.Instance.Get_PlayerUI(playerNum).Progress_RunnerUI();
        }
    }

    /// <summary> A win or a defeat on whichever controller the racer is on. </summary>
    public void Set_Winner(bool win)
    {
        if (rideMode == RideMode.CarryBike)
        {
            if (win) GetRunner.Progress_Win();
            else GetRunner.Progress_Defeat();
        }
        else if (win) GetRider.Progress_Win();
        else GetRider.Progress_Defeat();
    }
    #endregion

    #region Progress
    /// <summary> Ends this racer's race: it takes the next finishing place. </summary>
    public void Progress_RaceEnd()
    {
        if (Check_RaceFinish())
        {
            return;
        }
        Set_ResultRank(DownHillRider.Instance.Progress_Finish(playerNum));
    }

    /// <summary> Crossing the finish line: place, result row, then win (1st) or defeat. </summary>
    public void Progress_GoalIn()
    {
        if (Check_RaceFinish())
        {
            return;
        }
        Progress_RaceEnd();
        PlayUIManager.Instance.Progress_PlayerRaceGoalInUI(playerNum, characterID, true, resultRank);
        Set_Winner(resultRank == ResultRank.Rank_1ST);
    }

    /// <summary> Active items: MAX HP repairs the crashes, MAX POWER fills the boost, MAX SPEED sets top speed. </summary>
    public void Progress_UseActiveItem(int key)
    {
        switch ((CONSUM_KEY)key)
        {
            case CONSUM_KEY.CONSUMABLEITEM_ACTIVE_00: GetRider.Reset_CrashCount(); break;
            case CONSUM_KEY.CONSUMABLEITEM_ACTIVE_01: GetRider.Set_AddBoosterEnergy(GetRider.Get_MaxBoosterGage()); break;
            case CONSUM_KEY.CONSUMABLEITEM_ACTIVE_02: GetRider.Progress_UseSpeedItem(); break;
        }
    }

    /// <summary> Passive items add 20 % to HP, power or speed for this race. </summary>
    public void Progress_UsePassiveItem(int key)
    {
        switch ((CONSUM_KEY)key)
        {
            case CONSUM_KEY.CONSUMABLEITEM_PASSIVE_00: GetRider.modiHP += 20f; break;
            case CONSUM_KEY.CONSUMABLEITEM_PASSIVE_01: GetRider.modiBooster += 20f; GetRunner.modiBooster += 20f; break;
            case CONSUM_KEY.CONSUMABLEITEM_PASSIVE_02: GetRider.modiSpeed += 20f; break;
        }
    }

    /// <summary> Gives this racer's skill manager every skill (20900001-20900010), once. </summary>
    public void Init_AllSkillObtain()
    {
        if (bAllSkillObtain)
        {
            return;
        }
        bAllSkillObtain = true;
        for (int skillID = 20900001; skillID <= 20900010; skillID++)
        {
            skillManager.AddSkillInput(skillID);
        }
    }
    #endregion
}
