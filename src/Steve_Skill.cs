/*
 * Registers owned skills and turns short digit combos into skill casts. Registration maps an item
 * key to an animation trigger, a SteveSkill value and a combo number, then stores the info by item
 * ID in dicSkillDataInfo and by combo in dicSkillInputInfo. SkillStart opens a timed input window,
 * and Progress_InputSkillKey appends digits while it is open. UpdateSkillInput, called every
 * frame, counts the window down; once it closes, it composes the digits, looks up the combo and
 * plays the skill through the rider. Every PlayerNum overload shares this one list and timer.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using ProjectDefine;

[System.Serializable]
public class SkillManager
{
    /// <summary>
    /// Default window length used by SkillStart() and SkillStart(PlayerNum). SkillStart(float)
    /// takes its own length instead.
    /// </summary>
    private const float inputTime = 1f;     // 보정 1초

    public Dictionary<int, SkillDataInfo> dicSkillDataInfo = new Dictionary<int, SkillDataInfo>();
    public Dictionary<int, SkillDataInfo> dicSkillInputInfo = new Dictionary<int, SkillDataInfo>();
    public List<int> inputList = new List<int>();

    /// <summary>
    /// Above zero means the input window is open. Both -1 at start and 0 after SkillEnd read as
    /// closed through Check_SkillInputTime.
    /// </summary>
    public float skillInputTime = -1f;

    /// <summary> 스킬 시간 계산 </summary>
    public void UpdateSkillInput()
    {
        if (Check_SkillInputTime == true)
        {
            // While the window is open only the countdown runs. Combo evaluation waits until the
            // time reaches zero or below.
            skillInputTime -= Time.deltaTime;
        }
        else if (Check_SkillInputTime == false)
        {
            var kPlayUIMgr = PlayUIManager.Instance;        // Play UI Manager
            int inputListlength = inputList.Count - 1;
            int iCountValue = 0;

            // Digits become a base-10 number with the first press highest. Inputs 2, 1, 2 give
            // 2*100 + 1*10 + 2*1 = 212, the combo Skill06 gets on mobile.
            for (int i = 0; i < inputList.Count; i++)
            {
                // 제곱
                int iMathValue = (int)System.Math.Pow(10f, inputListlength);

                // 키 최고값에 10 더 곱하지 않도록 설정
                if (iMathValue > 0)
                    iCountValue += inputList[i] * iMathValue;
                else
                    iCountValue += inputList[i];

                inputListlength--;
            }

            // 딕셔너리에 없는 정보라면
            if (dicSkillInputInfo.ContainsKey(iCountValue) == false)
            {
                // When idle after SkillEnd, the empty list composes to 0. The registration methods
                // here never store combo 0, so this path runs and calls SkillEnd again on each
                // idle call.
                kPlayUIMgr.Set_SkillInputSkillScrollView(false);
                SkillEnd();
                return;
            }

            // 값 넣어주기
            SkillDataInfo kInfo = dicSkillInputInfo[iCountValue];

            // 딕셔너리에 없는 정보라면
            if (dicSkillDataInfo.ContainsKey(kInfo.iItemID) == false)
            {
                // Both registration methods add the item-ID entry before the combo entry, so a
                // combo found above normally passes this check.
                kPlayUIMgr.Set_SkillInputSkillScrollView(false);
                SkillEnd();
                return;
            }

            // The skill plays only when exactly one rider is racing. With any other count the
            // combo is consumed without effect, and the window still ends below.
            if (DownHillRider.Instance.iRiderCount == 1)
            {
                PlayerRaceData RaceData = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1);

                // 스킬 제한
                if (RaceData.Check_RiderState(RideMode.RideBike) == false)
                {
                    // A rider not in the RideBike state cannot cast, so the combo is discarded and
                    // the window closes.
                    kPlayUIMgr.Set_SkillInputSkillScrollView(false);
                    SkillEnd();
                    return;
                }

                RaceData.GetRider.Progress_SkillPlay(kInfo);
            }

            // The list is cleared after every evaluation, so digits never carry into the next
            // window.
            SkillEnd();
            kPlayUIMgr.Set_SkillInputSkillScrollView(false);
        }
    }
    /// <summary> 스킬 시간 계산 </summary>
    public void UpdateSkillInputMultyPlay(PlayerNum playerNum)
    {
        if (Check_SkillInputTime == true)
        {
            skillInputTime -= Time.deltaTime;
        }
        else if (Check_SkillInputTime == false)
        {
            var kPlayUIMgr = PlayUIManager.Instance;      // Play UI Manager
            int inputListlength = inputList.Count - 1;
            int iCountValue = 0;

            for (int i = 0; i < inputList.Count; i++)
            {
                // 제곱
                int iMathValue = (int)System.Math.Pow(10f, inputListlength);

                // 키 최고값에 10 더 곱하지 않도록 설정
                if (iMathValue > 0)
                    iCountValue += inputList[i] * iMathValue;
                else
                    iCountValue += inputList[i];

                inputListlength--;
            }

            // 딕셔너리에 없는 정보라면
            if (dicSkillInputInfo.ContainsKey(iCountValue) == false)
            {
                kPlayUIMgr.Set_SkillInputSkillScrollView(playerNum, false);
                SkillEnd(playerNum);
                return;
            }

            // 값 넣어주기
            SkillDataInfo kInfo = dicSkillInputInfo[iCountValue];

            // 딕셔너리에 없는 정보라면
            if (dicSkillDataInfo.ContainsKey(kInfo.iItemID) == false)
            {
                kPlayUIMgr.Set_SkillInputSkillScrollView(playerNum, false);
                SkillEnd(playerNum);
                return;
            }

            // Unlike the single-player path, this one plays for the given player without checking
            // the rider count.
            PlayerRaceData RaceData = DownHillRider.Instance.GetPlayerData(playerNum);

            // 스킬 제한
            if (RaceData.Check_RiderState(RideMode.RideBike) == false)
            {
                kPlayUIMgr.Set_SkillInputSkillScrollView(playerNum, false);
                SkillEnd(playerNum);
                return;
            }

            RaceData.GetRider.Progress_SkillPlay(kInfo);
            SkillEnd(playerNum);
            kPlayUIMgr.Set_SkillInputSkillScrollView(playerNum, false);
        }
    }

    /// <summary> 내 스킬 세팅 </summary>
    public void Set_ObtainSkillInfo(int skillUID, string strKey)
    {
        var invenDB = ItemDB.Get_CharacterDB();

        // Only items the character DB reports as owned are registered. The stored item ID then
        // comes from that owned item.
        if (invenDB.Check_HaveItem(skillUID) == false)
        {
            XDebug.LogWarning("[Player_ItemList.Set_ObtainSkillInfo] 보유하지 않은 Item UID 값이 들어왔습니다. ItemUID : " + skillUID);
            return;
        }

        var skillItem = invenDB.Get_OwnedItem(skillUID);

        string sSkillTriggerName = string.Empty;
        int iHotKeyValue = 0;
        SteveSkill kSteveSkill = SteveSkill.SKILL_NONE;

        // Item keys map to triggers and SteveSkill values out of numeric order; Skill03 gives
        // SKILL_01 and Skill07 gives SKILL_09. The combo depends on platform: Skill01 is 11 on
        // mobile and 22 elsewhere.
        if (skillItem.itemKey == "Skill01")
        {
            sSkillTriggerName = "SteveSkill02Trigger";
            iHotKeyValue = TableManager.Check_Platform(PLATFORM.MOBILE) ? 11 : 22;
            kSteveSkill = SteveSkill.SKILL_02;
        }

        else if (skillItem.itemKey == "Skill02")
        {
            sSkillTriggerName = "SteveSkill05Trigger";
            iHotKeyValue = TableManager.Check_Platform(PLATFORM.MOBILE) ? 22 : 11;
            kSteveSkill = SteveSkill.SKILL_05;
        }

        else if (skillItem.itemKey == "Skill03")
        {
            sSkillTriggerName = "SteveSkill01Trigger";
            iHotKeyValue = TableManager.Check_Platform(PLATFORM.MOBILE) ? 12 : 21;
            kSteveSkill = SteveSkill.SKILL_01;
        }

        else if (skillItem.itemKey == "Skill04")
        {
            sSkillTriggerName = "SteveSkill04Trigger";
            iHotKeyValue = TableManager.Check_Platform(PLATFORM.MOBILE) ? 21 : 12;
            kSteveSkill = SteveSkill.SKILL_04;
        }

        else if (skillItem.itemKey == "Skill05")
        {
            sSkillTriggerName = "SteveSkill03Trigger";
            iHotKeyValue = TableManager.Check_Platform(PLATFORM.MOBILE) ? 112 : 221;
            kSteveSkill = SteveSkill.SKILL_03;
        }

        else if (skillItem.itemKey == "Skill06")
        {
            sSkillTriggerName = "SteveSkill06Trigger";
            iHotKeyValue = TableManager.Check_Platform(PLATFORM.MOBILE) ? 212 : 213;
            kSteveSkill = SteveSkill.SKILL_06;
        }

        else if (skillItem.itemKey == "Skill08")
        {
            sSkillTriggerName = "SteveSkill07Trigger";
            iHotKeyValue = TableManager.Check_Platform(PLATFORM.MOBILE) ? 122 : 211;
            kSteveSkill = SteveSkill.SKILL_07;
        }

        else if (skillItem.itemKey == "Skill09")
        {
            sSkillTriggerName = "SteveSkill08Trigger";
            iHotKeyValue = TableManager.Check_Platform(PLATFORM.MOBILE) ? 211 : 223;
            kSteveSkill = SteveSkill.SKILL_08;
        }

        else if (skillItem.itemKey == "Skill07")
        {
            sSkillTriggerName = "SteveSkill09Trigger";
            iHotKeyValue = TableManager.Check_Platform(PLATFORM.MOBILE) ? 222 : 23;
            kSteveSkill = SteveSkill.SKILL_09;
        }

        else if (skillItem.itemKey == "Skill10")
        {
            sSkillTriggerName = "SteveSkill10Trigger";
            iHotKeyValue = TableManager.Check_Platform(PLATFORM.MOBILE) ? 121 : 232;
            kSteveSkill = SteveSkill.SKILL_10;
        }

        // 해당 Key가 null값일 경우 return
        if (sSkillTriggerName == null || iHotKeyValue == 0)
            return;

        // An unknown item key leaves iHotKeyValue at 0, which returns above, so nothing is
        // registered. A new info always starts at tier 1.
        var kInfo = new SkillDataInfo();

        kInfo.iItemID = skillItem.itemID;
        kInfo.iItemUID = skillUID;
        kInfo.strAniTriggerName = sSkillTriggerName;
        kInfo.skill = kSteveSkill;
        kInfo.iSkillTier = 1;

        // A repeated item ID is rejected before the combo is added, so neither dictionary changes.
        if (dicSkillDataInfo.ContainsKey(kInfo.iItemID) == true)
        {
            XDebug.LogWarning("[Player_SkillInfo.Add_SkillInfo] 같은 ID의 Skill이 들어왔습니다. Skill ID : " + skillItem.itemID);
            return;
        }

        dicSkillDataInfo.Add(kInfo.iItemID, kInfo);

        AddSkillInput(iHotKeyValue, kInfo);
    }

    /// <summary> 해당 입력값에 스킬 연결 </summary>
    void AddSkillInput(int iHotKeyValue, SkillDataInfo kSkillDataInfo)
    {
        // A combo that is already taken is rejected with an error. The caller has already added
        // the info to dicSkillDataInfo, so that skill stays owned without a combo of its own.
        if (dicSkillInputInfo.ContainsKey(iHotKeyValue) == true)
        {
            XDebug.LogError("[Player_SkillInfo.AddSkillInput] 같은 Key값의 Skill이 들어왔습니다. Skill Key : " + iHotKeyValue);
            return;
        }

        dicSkillInputInfo.Add(iHotKeyValue, kSkillDataInfo);
    }

    public void SkillStart(float fTime)
    {
        skillInputTime = fTime;
        // Clearing here drops any digits left from an earlier window.
        inputList.Clear();

        PlayUIManager.Instance.Set_SkillInputSkillScrollView(true);
    }

    public void SkillStart()
    {
        skillInputTime = inputTime;
        inputList.Clear();

        PlayUIManager.Instance.Set_SkillInputSkillScrollView(true);
    }

    public void SkillEnd()
    {
        // Zero closes the window, since Check_SkillInputTime needs a value above zero.
        skillInputTime = 0f;
        inputList.Clear();

        PlayUIManager.Instance.Set_SkillInputSkillScrollView(false);
    }


    /// <summary> 스킬1 추가 </summary>
    public void AddSkillInput(int iSkillIdx)
    {
        // Builds the same info from the item table instead of the owned inventory. It always uses
        // the non-mobile combos of Set_ObtainSkillInfo and leaves iItemUID at its default 0.
        ItemData kItemInfo = TableManager.GetInstance().Get_DBItem(iSkillIdx);

        if (kItemInfo == null)
        {
            XDebug.LogError("AddSkillInput SkillInfoData Can't Find Disc : " + iSkillIdx);
            return;
        }

        string sSkillTriggerName = string.Empty;
        int iHotKeyValue = 0;
        SteveSkill kSteveSkill = SteveSkill.SKILL_NONE;

        if (kItemInfo.itemKey == "Skill01")
        {
            sSkillTriggerName = "SteveSkill02Trigger";
            iHotKeyValue = 22;
            kSteveSkill = SteveSkill.SKILL_02;
        }

        else if (kItemInfo.itemKey == "Skill02")
        {
            sSkillTriggerName = "SteveSkill05Trigger";
            iHotKeyValue = 11;
            kSteveSkill = SteveSkill.SKILL_05;
        }

        else if (kItemInfo.itemKey == "Skill03")
        {
            sSkillTriggerName = "SteveSkill01Trigger";
            iHotKeyValue = 21;
            kSteveSkill = SteveSkill.SKILL_01;
        }

        else if (kItemInfo.itemKey == "Skill04")
        {
            sSkillTriggerName = "SteveSkill04Trigger";
            iHotKeyValue = 12;
            kSteveSkill = SteveSkill.SKILL_04;
        }

        else if (kItemInfo.itemKey == "Skill05")
        {
            sSkillTriggerName = "SteveSkill03Trigger";
            iHotKeyValue = 221;
            kSteveSkill = SteveSkill.SKILL_03;
        }

        else if (kItemInfo.itemKey == "Skill06")
        {
            sSkillTriggerName = "SteveSkill06Trigger";
            iHotKeyValue = 213;
            kSteveSkill = SteveSkill.SKILL_06;
        }

        else if (kItemInfo.itemKey == "Skill08")
        {
            sSkillTriggerName = "SteveSkill07Trigger";
            iHotKeyValue = 211;
            kSteveSkill = SteveSkill.SKILL_07;
        }

        else if (kItemInfo.itemKey == "Skill09")
        {
            sSkillTriggerName = "SteveSkill08Trigger";
            iHotKeyValue = 223;
            kSteveSkill = SteveSkill.SKILL_08;
        }

        else if (kItemInfo.itemKey == "Skill07")
        {
            sSkillTriggerName = "SteveSkill09Trigger";
            iHotKeyValue = 23;
            kSteveSkill = SteveSkill.SKILL_09;
        }

        else if (kItemInfo.itemKey == "Skill10")
        {
            sSkillTriggerName = "SteveSkill10Trigger";
            iHotKeyValue = 232;
            kSteveSkill = SteveSkill.SKILL_10;
        }

        // 해당 Key가 null값일 경우 return
        if (sSkillTriggerName == null || iHotKeyValue == 0)
            return;

        var kInfo = new SkillDataInfo();

        kInfo.iItemID = kItemInfo.itemID;
        kInfo.strAniTriggerName = sSkillTriggerName;
        kInfo.skill = kSteveSkill;
        kInfo.iSkillTier = 1;

        if (dicSkillDataInfo.ContainsKey(kInfo.iItemID) == true)
        {
            XDebug.LogWarning("[Player_SkillInfo.Add_SkillInfo] 같은 ID의 Skill이 들어왔습니다. Skill ID : " + kItemInfo.itemID);
            return;
        }

        dicSkillDataInfo.Add(kInfo.iItemID, kInfo);

        AddSkillInput(iHotKeyValue, kInfo);
    }

    public void SkillStart(PlayerNum playerNum)
    {
        skillInputTime = inputTime;
        inputList.Clear();

        PlayUIManager.Instance.Set_SkillInputSkillScrollView(playerNum, true);
    }

    public void SkillEnd(PlayerNum playerNum)
    {
        skillInputTime = 0f;
        inputList.Clear();

        PlayUIManager.Instance.Set_SkillInputSkillScrollView(playerNum, false);
    }

    // 숫자 입력받기(최대 3개까지 리스트[0,1,2 만 입력받기, 모바일이 아니면 3까지]
    public void Progress_InputSkillKey(int iKey)
    {
        if (Check_SkillInputTime == false)
            return;

        // Only keys 0 to 2 are appended, 0 to 3 off mobile (its combos use 3). Input is ignored while the
        // window is closed.
        if (iKey > (TableManager.Check_Platform(PLATFORM.MOBILE) ? 2 : 3))
            return;

        PlayUIManager.Instance.Set_AddInputSkillUI(iKey);
        // Keys append in press order, which UpdateSkillInput reads most significant first. No
        // count limit is applied here; only the window time bounds the length.
        inputList.Add(iKey);
    }
    // 숫자 입력받기(최대 3개까지 리스트[0,1,2 만 입력받기, 모바일이 아니면 3까지]
    public void Progress_InputSkillKey(PlayerNum playerNum, int iKey)
    {
        if (Check_SkillInputTime == false)
            return;

        if (iKey > (TableManager.Check_Platform(PLATFORM.MOBILE) ? 2 : 3))
            return;

        PlayUIManager.Instance.Set_AddInputSkillUI(playerNum, iKey);
        // This list is the same one the single-player overload fills, so presses for different
        // PlayerNum values land together.
        inputList.Add(iKey);
    }

    public SkillDataInfo Get_SkillDataInfo(int iSkillId)
    { 
        // An absent ID returns a new sentinel with iItemID and iItemUID set to -1 and an empty
        // trigger name, never null.
        if (dicSkillDataInfo.ContainsKey(iSkillId) == true)
            return dicSkillDataInfo[iSkillId];

        // 없는 정보를 호출
        return new SkillDataInfo() { iItemID = -1, iItemUID = -1, strAniTriggerName = string.Empty };
    }

    /// <summary> 보유 스킬 정보 체크 </summary>
    public bool Check_SkillHave(int skillID)
    {
        return dicSkillDataInfo.ContainsKey(skillID);
    }
    
    /// <summary> 획득한 스킬 갯수 </summary>
    public int Get_ObtainSkillCount()
    {
        return dicSkillDataInfo.Count;
    }

    /// <summary> 전체 스킬 리스트 반환 </summary>
    public List<SkillDataInfo> Get_AllSkillInfo()
    {
        // Returns a new list on each call, holding the same info objects as the dictionary.
        return dicSkillDataInfo.Values.ToList();
    }

    /// <summary> 스킬 티어 업그레이드 </summary>
    public void Progress_SkillTierUpgrade(int iSkillId)
    {
        if (dicSkillDataInfo.ContainsKey(iSkillId) == false)
        {
            XDebug.LogError("[Player_SkillInfo.Progress_SkillTierUpgrade] ID 값 오류 - ID :" + iSkillId);
            return;
        }

        // Tiers run from 1 to 5. An upgrade at 5 logs an error and changes nothing.
        if (dicSkillDataInfo[iSkillId].iSkillTier >= 5)
        {
            XDebug.LogError("[Player_SkillInfo.Progress_SkillTierUpgrade] 스킬 최고 등급 입니다. Tier : " + dicSkillDataInfo[iSkillId].iSkillTier);
            return;
        }

        // SkillDataInfo is a class, so the increment changes the stored object itself. That is
        // also the object dicSkillInputInfo holds for its combo.
        SkillDataInfo kChangeInfo = dicSkillDataInfo[iSkillId];
        kChangeInfo.iSkillTier += 1;
        dicSkillDataInfo[iSkillId] = kChangeInfo;

        ItemDB.Get_CharacterDB().Add_StatisticsValue(E_STATISTICS_KEY.KEY_SKILL_ENCHANT, 1);

        // Every upgrade adds 1 to KEY_SKILL_ENCHANT. The upgrade reaching tier 5 also adds 1 to
        // KEY_SKILL_ENCHANT_MAX, once per skill, since further upgrades are then blocked.
        if (kChangeInfo.iSkillTier >= 5)
        {
            ItemDB.Get_CharacterDB().Add_StatisticsValue(E_STATISTICS_KEY.KEY_SKILL_ENCHANT_MAX, 1);
        }

    }

    /// <summary> 현재 스킬 tier 값 </summary>
    public int Get_SkillTier(int skillID)
    {
        // Unlike Get_SkillDataInfo, an unknown ID throws KeyNotFoundException from the indexer.
        return dicSkillDataInfo[skillID].iSkillTier;
    }

    /// <summary>
    /// Strictly above zero, so a window that counts down to exactly 0 or below is evaluated on the
    /// next update.
    /// </summary>
    public bool Check_SkillInputTime { get { return skillInputTime > 0f; } }
}

/// <summary> 스킬 정보 </summary>
[System.Serializable]
public class SkillDataInfo
{
    public int iItemID;
    /// <summary>
    /// Set only by Set_ObtainSkillInfo. AddSkillInput(int) leaves it 0, and the missing-skill
    /// sentinel uses -1.
    /// </summary>
    public int iItemUID;
    public string strAniTriggerName;
    public SteveSkill skill;
    public int iSkillTier;   // Skill 등급 (Min1, Max5)
}
