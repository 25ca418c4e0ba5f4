using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One character's save: level and exp, money and AP, owned items and equipment, and the
/// containers for boxes, mail, statistics, achievements, quests, ads, attendance, tasks, skills and
/// race results. Saved inside UserData by ItemDB.
/// </summary>
[Serializable]
public class CharacterDB
{
    private const int MaxLevel = 50;
    private const int FreeModePerDay = 5;
    private const int TaskSlots = 3;
    private const int StartGold = 1000;
    private const int StartCash = 30;

    public int bodyID;
    private int level = 1;
    private int totalExp;
    public int iSkillPoint;
    public bool isNewSkill;

    private int gold;
    private int cash;
    private int actionPoint;
    public DateTime apChargeDateTime = DateTime.Now;

    private int nextUID = 1;
    private List<ItemData> items = new List<ItemData>();
    private Dictionary<ITEM_TYPE, int> equipedParts = new Dictionary<ITEM_TYPE, int>();
    public int equipedCostumUID;
    public int equipedBikeSetItemUID;
    private Dictionary<int, int> consumables = new Dictionary<int, int>();
    public int useActiveItem;
    public int usePassiveItem;

    /// <summary> Base stat table index per CHAR_STAT, from the character and level. </summary>
    private Dictionary<int, int> statTableIndex = new Dictionary<int, int>();

    public RandomBoxContainer randomBoxContainer = new RandomBoxContainer();
    private MailBoxContainer mailBox = new MailBoxContainer();
    private StatisticsContainer statistics = new StatisticsContainer();
    private AchievementContainer achievements = new AchievementContainer();
    public QuestContainer questContainer = new QuestContainer();
    private ADManager adManager = new ADManager();
    private AttendanceCheck attendance = new AttendanceCheck();
    private MonthEventCheck monthEvent = new MonthEventCheck();
    public GymManager gymManager = new GymManager();
    private Dictionary<int, TaskData> taskDatas = new Dictionary<int, TaskData>();
    public SkillManager skillManager = new SkillManager();
    private ChapterManager chapterManager = new ChapterManager();
    public ChapterDataContainer chapterDataContainer = new ChapterDataContainer();
    private List<WorldGrandPrixBossData> bossClear = new List<WorldGrandPrixBossData>();

    private int raceCount;
    private long freeModeRecord;
    private int freeModeLeft = FreeModePerDay;
    private DateTime dailyResetDay = DateTime.MinValue;

    /// <summary>
    /// A new character at level 1 with full AP, starting money and its starting gear (BASIC_ITEMS)
    /// equipped.
    /// </summary>
    public CharacterDB(int tBodyID)
    {
        bodyID = tBodyID;
        gold = StartGold;
        cash = StartCash;
        LevelUpInfoData levelInfo = TableManager.GetInstance().Get_LevelUpInfoData(level);
        actionPoint = levelInfo == null ? 0 : levelInfo.iMaxHealthPoint;

        string prefix = "BASIC_" + GlobalDataManager.Get_CharacterEnName(bodyID) + "_";
        foreach (BASIC_ITEMS basic in Enum.GetValues(typeof(BASIC_ITEMS)))
        {
            if (basic.ToString().StartsWith(prefix))
            {
                ItemData template = TableManager.GetInstance().Get_DBItem((int)basic);
                if (template != null)
                {
                    Equip_Item(New_OwnedItem(template, false).uID);
                }
            }
        }
        Init_StatTable();
        Init_AfterLoad();
    }

    /// <summary>
    /// Adds the table's new statistics keys and an achievement record for every achievement row.
    /// Run after creating or loading; already present entries are kept.
    /// </summary>
    public void Init_AfterLoad()
    {
        statistics.Init_StatisticsContainer();
        foreach (AchievementData data in TableManager.GetInstance().Get_AllAchievementData())
        {
            E_STATISTICS_KEY key = (E_STATISTICS_KEY)data.observerKey;
            if (achievements.Check_HaveAchievements(key) == false)
            {
                DBAchievementInfo info = new DBAchievementInfo(key);
                achievements.Add_AchievementInfo(info);
                statistics.Add_Reciver(key, info);
            }
        }
    }

    #region Level, exp and stats

    public int Get_Level()
    {
        return level;
    }

    public string Get_LevelString()
    {
        return level.ToString("00");
    }

    public int Get_TotalExp()
    {
        return totalExp;
    }

    /// <summary>
    /// Adds exp and climbs every level whose total exp is reached (up to 50), adding the level's
    /// trick points and health (AP) points (the home's AP label redrawn); ItemDB.levelUpDelegate is raised with each new level.
    /// </summary>
    public void Progress_AddExp(int exp)
    {
        totalExp += exp;
        TableManager table = TableManager.GetInstance();
        LevelUpInfoData next = table.Get_LevelUpInfoData(level + 1);
        while (level < MaxLevel && next != null && totalExp >= next.iTotalExp)
        {
            level++;
            iSkillPoint += next.iGetTrickPoint;
            actionPoint += next.iGetHealthPoint;
            Init_StatTable();
            ItemDB.Refresh_HomeResource();
            if (ItemDB.levelUpDelegate != null)
            {
                ItemDB.levelUpDelegate(level);
            }
            next = table.Get_LevelUpInfoData(level + 1);
        }
    }

    /// <summary>
    /// Base stat index per stat: the character's base value (Defines.InvenAbilityVal) plus one per
    /// level above 1.
    /// </summary>
    public void Init_StatTable()
    {
        int[] steve = { Defines.InvenAbilityVal.SteveSpeedVal, Defines.InvenAbilityVal.SteveZToHVal, Defines.InvenAbilityVal.SteveDurabilityVal, Defines.InvenAbilityVal.SteveJumpVal, Defines.InvenAbilityVal.SteveHandlingVal, Defines.InvenAbilityVal.SteveBoosterChargeVal };
        int[] devito = { Defines.InvenAbilityVal.DevitoSpeedVal, Defines.InvenAbilityVal.DevitoZToHVal, Defines.InvenAbilityVal.DevitoDurabilityVal, Defines.InvenAbilityVal.DevitoJumpVal, Defines.InvenAbilityVal.DevitoHandlingVal, Defines.InvenAbilityVal.DevitoBoosterChargeVal };
        int[] marie = { Defines.InvenAbilityVal.MarieSpeedVal, Defines.InvenAbilityVal.MarieZToHVal, Defines.InvenAbilityVal.MarieDurabilityVal, Defines.InvenAbilityVal.MarieJumpVal, Defines.InvenAbilityVal.MarieHandlingVal, Defines.InvenAbilityVal.MarieBoosterChargeVal };
        int[] baseStats = bodyID == 21010002 ? devito : (bodyID == 21020001 ? marie : steve);
        for (int i = 0; i < baseStats.Length; i++)
        {
            statTableIndex[(int)CHAR_STAT.SPEED + i] = baseStats[i] + level - 1;
        }
    }

    /// <summary> Character part of a stat: base by level plus the gym bonus. </summary>
    public int Get_CharacterStatTableIndex(CHAR_STAT stat)
    {
        int index;
        statTableIndex.TryGetValue((int)stat, out index);
        return index + gymManager.Get_StatModifier((int)stat);
    }

    public int Get_WearStat(CHAR_STAT stat)
    {
        return Sum_EquipedStat(stat, true);
    }

    public int Get_BikeStat(CHAR_STAT stat)
    {
        return Sum_EquipedStat(stat, false);
    }

    /// <summary> Row index of the in-game stat table: character + wear + bike. </summary>
    public int Get_TotalStatTableID(CHAR_STAT stat)
    {
        return Get_CharacterStatTableIndex(stat) + Get_WearStat(stat) + Get_BikeStat(stat);
    }

    private int Sum_EquipedStat(CHAR_STAT stat, bool wear)
    {
        int sum = 0;
        foreach (ItemData item in items)
        {
            if ((wear ? item.Check_TypeIsWear() : item.Check_TypeIsBike()) && Check_ItemIsEquip(item.uID))
            {
                sum += item.Get_Stat(stat);
            }
        }
        return sum;
    }

    #endregion

    #region Money and AP

    public int Get_FinalGold()
    {
        return gold;
    }

    public int Get_FinalCash()
    {
        return cash;
    }

    public int Get_FinalAP()
    {
        return actionPoint;
    }

    public bool Check_APIsFull()
    {
        LevelUpInfoData info = TableManager.GetInstance().Get_LevelUpInfoData(level);
        return info != null && actionPoint >= info.iMaxHealthPoint;
    }

    /// <summary> Balance of gold, gems or AP; 0 for any other type. </summary>
    public int Get_Money(TYPE_KEY type)
    {
        switch (type)
        {
            case TYPE_KEY.RESOURCE_GOLD: return gold;
            case TYPE_KEY.RESOURCE_CASH: return cash;
            case TYPE_KEY.RESOURCE_ACTION_POINT: return actionPoint;
            default: return 0;
        }
    }

    /// <summary> Adds (or with a negative amount takes) gold, gems or AP. </summary>
    public void Add_Money(TYPE_KEY type, int amount)
    {
        switch (type)
        {
            case TYPE_KEY.RESOURCE_GOLD: gold += amount; break;
            case TYPE_KEY.RESOURCE_CASH: cash += amount; break;
            case TYPE_KEY.RESOURCE_ACTION_POINT: actionPoint += amount; break;
        }
    }

    #endregion

    #region Items and equipment

    /// <summary>
    /// Gives one item of the table: materials and consumables add to their count, anything else
    /// becomes a new owned item with its own uID (skills are also learned). Returns the owned item,
    /// or null for an unknown ID or a counted item.
    /// </summary>
    public ItemData Add_Item(int itemID, bool isNew)
    {
        ItemData template = TableManager.GetInstance().Get_DBItem(itemID);
        if (template == null)
        {
            return null;
        }
        if (Enum.IsDefined(typeof(CONSUM_KEY), itemID) || template.Check_TypeIsMaterial())
        {
            Add_ItemCount(itemID, 1);
            return null;
        }

        ItemData item = New_OwnedItem(template, isNew);
        if (item.itemKey != null && item.itemKey.StartsWith("Skill"))
        {
            skillManager.Set_ObtainSkillInfo(item.uID, item.itemKey);
            isNewSkill = true;
        }
        else if (item.Check_TypeIsWearSet() || item.Check_TypeIsBikeSet())
        {
            Add_StatisticsValue(E_STATISTICS_KEY.KEY_ITEM_SET_OBTAIN, 1);
        }
        else if (item.Check_TypeIsWear() || item.Check_TypeIsBike())
        {
            Add_StatisticsValue(item.Get_StatisticsType(), 1);
        }
        return item;
    }

    /// <summary> A new owned copy of a table item with the next uID and its own stat list. </summary>
    private ItemData New_OwnedItem(ItemData template, bool isNew)
    {
        ItemData item = new ItemData(template, isNew);
        // The copy constructor's list holds the template's own stat entries; the owned item gets entries of its own.
        item.attributeList = new List<ItemAttributeInfo>();
        foreach (ItemAttributeInfo attr in template.attributeList)
        {
            item.attributeList.Add(new ItemAttributeInfo { statKey = attr.statKey, statValue = attr.statValue });
        }
        item.uID = nextUID++;
        items.Add(item);
        return item;
    }

    /// <summary> Adds to the count of an enchant material or a consumable. </summary>
    public void Add_ItemCount(int itemID, int count)
    {
        if (Enum.IsDefined(typeof(CONSUM_KEY), itemID))
        {
            int old;
            consumables.TryGetValue(itemID, out old);
            consumables[itemID] = old + count;
            Add_StatisticsValue(((CONSUM_KEY)itemID).Check_IsActive() ? E_STATISTICS_KEY.KEY_ACTIVE_CONSUM_OBTAIN : E_STATISTICS_KEY.KEY_PASSIVE_CONSUM_OBTAIN, count);
            return;
        }

        ItemData stack = items.Find(x => x.itemID == itemID && x.Check_TypeIsMaterial());
        if (stack == null)
        {
            ItemData template = TableManager.GetInstance().Get_DBItem(itemID);
            if (template == null)
            {
                return;
            }
            stack = New_OwnedItem(template, true);
        }
        stack.Set_ObtainItemCount(count);
        Add_StatisticsValue(E_STATISTICS_KEY.KEY_ENCHANT_OBTAIN, count);
    }

    /// <summary> Owned count of an enchant material (an ITEM_MATERIAL item ID); 0 when none. </summary>
    public int Get_MaterialCount(int itemID)
    {
        ItemData stack = items.Find(x => x.itemID == itemID && x.Check_TypeIsMaterial());
        return stack == null ? 0 : stack.Get_ItemCount();
    }

    /// <summary> Uses count of an enchant material; false (nothing used) when fewer are owned. </summary>
    public bool Process_SpendMaterial(int itemID, int count)
    {
        ItemData stack = items.Find(x => x.itemID == itemID && x.Check_TypeIsMaterial());
        if (stack == null || stack.Check_CanSpendMaterial(count) == false)
        {
            return false;
        }
        stack.Set_ObtainItemCount(-count);
        Add_StatisticsValue(E_STATISTICS_KEY.KEY_ENCHANT_SPEND, count);
        return true;
    }

    /// <summary> Takes an owned item away (a disassembled one); an equipped item is not taken. </summary>
    public bool Remove_Item(int uID)
    {
        return Check_ItemIsEquip(uID) == false && items.RemoveAll(x => x.uID == uID) > 0;
    }

    public bool Check_HaveItem(int uID)
    {
        return Get_OwnedItem(uID) != null;
    }

    public ItemData Get_OwnedItem(int uID)
    {
        return items.Find(x => x.uID == uID);
    }

    /// <summary>
    /// Equips an owned item in its slot and saves when the equipment changed. A set takes off the
    /// single parts of its kind, and a part takes off the set.
    /// </summary>
    public void Progress_EquipItem(int uID)
    {
        if (Equip_Item(uID))
        {
            ItemDB.Progress_Save();
        }
    }

    /// <summary> Equips without saving; false when the item is not owned or already worn. </summary>
    private bool Equip_Item(int uID)
    {
        ItemData item = Get_OwnedItem(uID);
        if (item == null || Check_ItemIsEquip(uID))
        {
            return false;
        }
        if (item.Check_TypeIsWearSet())
        {
            Remove_Parts(true);
            equipedCostumUID = uID;
        }
        else if (item.Check_TypeIsBikeSet())
        {
            Remove_Parts(false);
            equipedBikeSetItemUID = uID;
        }
        else if (item.Check_TypeIsWear() || item.Check_TypeIsBike())
        {
            if (item.Check_TypeIsWear())
            {
                equipedCostumUID = 0;
            }
            else
            {
                equipedBikeSetItemUID = 0;
            }
            equipedParts[item.itemType] = uID;
        }
        else
        {
            return false;
        }
        return true;
    }

    private void Remove_Parts(bool wear)
    {
        foreach (ITEM_TYPE type in new List<ITEM_TYPE>(equipedParts.Keys))
        {
            if (wear ? type.Check_TypeIsWear() : type.Check_TypeIsBike())
            {
                equipedParts.Remove(type);
            }
        }
    }

    public bool Check_ItemIsEquip(int uID)
    {
        return uID != 0 && (equipedCostumUID == uID || equipedBikeSetItemUID == uID || equipedParts.ContainsValue(uID));
    }

    /// <summary> Item ID worn in a slot (a part type or a set type), 0 when the slot is empty. </summary>
    public int Get_EquipedItemID(ITEM_TYPE type)
    {
        int uID;
        if (type == ITEM_TYPE.EQUIP_WEAR_SET)
        {
            uID = equipedCostumUID;
        }
        else if (type == ITEM_TYPE.EQUIP_BIKE_SET)
        {
            uID = equipedBikeSetItemUID;
        }
        else
        {
            equipedParts.TryGetValue(type, out uID);
        }
        ItemData item = Get_OwnedItem(uID);
        return item == null ? 0 : item.itemID;
    }

    /// <summary> Owned wear grouped: helmet, jersey, pants, gloves, shoes, pads, sets. </summary>
    public List<List<ItemData>> Get_WearItemData()
    {
        return Group_Items(ITEM_TYPE.EQUIP_WEAR_HELMET, ITEM_TYPE.EQUIP_WEAR_JERSEY, ITEM_TYPE.EQUIP_WEAR_PANTS, ITEM_TYPE.EQUIP_WEAR_GLOVES, ITEM_TYPE.EQUIP_WEAR_SHOES, ITEM_TYPE.EQUIP_WEAR_PADS, ITEM_TYPE.EQUIP_WEAR_SET);
    }

    /// <summary> Owned bike parts grouped: frame, suspension, gear, front, rear, saddle, sets. </summary>
    public List<List<ItemData>> Get_BikeItemData()
    {
        return Group_Items(ITEM_TYPE.EQUIP_BIKE_FRAME, ITEM_TYPE.EQUIP_BIKE_SUSPENSION, ITEM_TYPE.EQUIP_BIKE_GEAR, ITEM_TYPE.EQUIP_BIKE_FRONTTIRE, ITEM_TYPE.EQUIP_BIKE_REARTIRE, ITEM_TYPE.EQUIP_BIKE_SADDLE, ITEM_TYPE.EQUIP_BIKE_SET);
    }

    private List<List<ItemData>> Group_Items(params ITEM_TYPE[] types)
    {
        List<List<ItemData>> groups = new List<List<ItemData>>();
        foreach (ITEM_TYPE type in types)
        {
            groups.Add(items.FindAll(x => x.itemType == type));
        }
        return groups;
    }

    public int Get_ConsumAbleItemCount(int consumKey)
    {
        int count;
        consumables.TryGetValue(consumKey, out count);
        return count;
    }

    public bool Process_SpendActiveItem()
    {
        return Spend_Consumable(ref useActiveItem, E_STATISTICS_KEY.KEY_ACTIVE_CONSUM_USE);
    }

    public bool Process_SpendPassiveItem()
    {
        return Spend_Consumable(ref usePassiveItem, E_STATISTICS_KEY.KEY_PASSIVE_CONSUM_USE);
    }

    /// <summary> Uses one of the slotted consumable; the slot empties with the last one. </summary>
    private bool Spend_Consumable(ref int slot, E_STATISTICS_KEY useKey)
    {
        int count = Get_ConsumAbleItemCount(slot);
        if (slot == 0 || count <= 0)
        {
            return false;
        }
        consumables[slot] = count - 1;
        if (count - 1 == 0)
        {
            slot = 0;
        }
        Add_StatisticsValue(useKey, 1);
        return true;
    }

    #endregion

    #region Random boxes

    public int Get_RandomBoxAmount()
    {
        return randomBoxContainer.Get_BoxAmount();
    }

    public RandomBox Get_RandomBox(int index)
    {
        return randomBoxContainer.Get_RandomBox(index);
    }

    public int Get_RandomBoxIndex(RandomBox box)
    {
        return randomBoxContainer.Get_BoxIndex(box);
    }

    public bool Check_CanObtainBox()
    {
        return randomBoxContainer.Check_CanObtainBox();
    }

    public bool Check_BoxOpenFinish()
    {
        return randomBoxContainer.Check_OpenFinishBoxExist();
    }

    /// <summary>
    /// Opens a box: each row of the box table draws `number` times against its cumulative rates.
    /// Class 42999999 gives equipment of the drawn grade, 10700100 an enchant material and
    /// 10900100 a consumable, `count` of each. Until the tutorial ends the equipment is 42020403,
    /// the item the inventory tutorial points at. Results go to the home scene's box popup.
    /// </summary>
    public void Progress_ObtainItemFromRandomBox(RandomBox box)
    {
        TableManager table = TableManager.GetInstance();
        RandomBoxPopup popup = HomeScene.Instance != null ? HomeScene.Instance.Get_RandomboxPopup() : null;
        Array materials = Enum.GetValues(typeof(ENCHANT_KEY));
        Array consums = Enum.GetValues(typeof(CONSUM_KEY));

        foreach (TableRandomBoxInfo row in table.Get_RandomBoxManager().Get_RandomBoxItems(box.Get_BoxID()))
        {
            for (int n = 0; n < row.number; n++)
            {
                int roll = UnityEngine.Random.Range(1, row.totalRate + 1);
                RandomboxContentPercentage pick = row.percentages.Find(x => roll <= x.rate && x.count > 0);
                if (pick == null)
                {
                    continue;
                }
                switch (row.itemID)
                {
                    case 42999999:
                        for (int c = 0; c < pick.count; c++)
                        {
                            int itemID = 42020403;
                            if (ItemDB.Check_TutorialFinished_All())
                            {
                                ITEM_GRADE grade;
                                Enum.TryParse(pick.equipItemClass, out grade);
                                List<int> pool = table.Get_EquipItemIDs(grade);
                                if (pool.Count == 0)
                                {
                                    continue;
                                }
                                itemID = pool[UnityEngine.Random.Range(0, pool.Count)];
                            }
                            Add_Item(itemID, true);
                            if (popup != null)
                            {
                                popup.Progress_InitItem(row.itemID, itemID, 1);
                            }
                        }
                        break;
                    case 10700100:
                    case 10900100:
                        Array keys = row.itemID == 10700100 ? materials : consums;
                        int key = (int)keys.GetValue(UnityEngine.Random.Range(0, keys.Length));
                        Add_ItemCount(key, pick.count);
                        if (popup != null)
                        {
                            popup.Progress_InitItem(row.itemID, key, pick.count);
                        }
                        break;
                }
            }
        }
        randomBoxContainer.Progress_RemoveBox(box);
        ItemDB.Refresh_HomeBoxes();
        ItemDB.Progress_Save();
    }

    public bool Check_FreeBoxTimer()
    {
        return adManager.Check_CanObtain();
    }

    public string Get_FreeBoxTimer()
    {
        return adManager.Get_BoxLeftTime();
    }

    /// <summary> Restarts the free-box timer and mails a bronze box. </summary>
    public void Progress_ObtainFreeBox()
    {
        adManager.Refresh_ObtainTime();
        Progress_ObtainMail(10800001, 60002311);
    }

    public int Get_BoxSkipLeft()
    {
        return adManager.Get_BoxSkipLeft();
    }

    /// <summary> Box ad skips as "left/max". </summary>
    public string Get_BoxSkipLeftCount()
    {
        return adManager.Get_BoxAdLeft();
    }

    public void Progress_ShowBoxSkipAD()
    {
        adManager.Progress_ShowBoxAD();
    }

    #endregion

    #region Mail

    /// <summary> Mails one item (item 0 means no reward and is skipped). </summary>
    public void Progress_ObtainMail(int itemKey, int titleTextKey)
    {
        if (itemKey != 0)
        {
            mailBox.Add(new MailData(itemKey, 1, titleTextKey));
        }
        ItemDB.Progress_Save();
    }

    public List<MailData> Get_MailList()
    {
        return mailBox.Get_MailList();
    }

    public void Progress_RemoveMail(MailData mail)
    {
        mailBox.RemoveMail(mail);
        ItemDB.Progress_Save();
    }

    public bool Check_NewMail()
    {
        return mailBox.Check_IsDirty();
    }

    #endregion

    #region Statistics and achievements

    public void Add_StatisticsValue(E_STATISTICS_KEY key, int value)
    {
        statistics.Add_Value(key, value);
        ItemDB.Progress_Save();
    }

    public float Get_StatisticsData(E_STATISTICS_KEY key)
    {
        return statistics.Get_Value(key);
    }

    public void Add_StatisticsObserverKey(int key, IReciver reciver)
    {
        statistics.Add_Reciver((E_STATISTICS_KEY)key, reciver);
    }

    public void Progress_RemoveReciver(int key, IReciver reciver)
    {
        statistics.Remove_Reciver((E_STATISTICS_KEY)key, reciver);
    }

    public int Get_AchievementRank(E_STATISTICS_KEY key)
    {
        return achievements.Get_AchievementRewardRank(key);
    }

    public bool Check_AchievementRewarCanObtain(E_STATISTICS_KEY key)
    {
        return achievements.Check_ObtainItem(key);
    }

    public void Progress_ObtainAchievementReward(E_STATISTICS_KEY key)
    {
        achievements.Progress_ObtainAchievementReward(key);
        ItemDB.Progress_Save();
    }

    public void Set_AchievementDirty(bool dirty)
    {
        achievements.Set_IsDirty(dirty);
    }

    public bool Check_NewAchievement()
    {
        return achievements.Get_IsDirty();
    }

    #endregion

    #region Days, quests, attendance and month event

    public bool Check_AllDailyQuestFinish()
    {
        return questContainer.Check_AllDailyQuestFinished();
    }

    /// <summary>
    /// Daily resets, checked every frame by the home scene: the free-mode count on a new day, and
    /// the daily quests (QuestContainer decides when they are due). True on the first call of a day.
    /// </summary>
    public bool Check_IsNewDay()
    {
        bool newDay = Refresh_Daily();
        questContainer.Refresh_DailyQuest();
        if (newDay)
        {
            ItemDB.Progress_Save();
        }
        return newDay;
    }

    /// <summary> Gives back the daily free-mode starts once per local day. </summary>
    public bool Refresh_Daily()
    {
        if (dailyResetDay.Date == DateTime.Now.Date)
        {
            return false;
        }
        dailyResetDay = DateTime.Now.Date;
        freeModeLeft = FreeModePerDay;
        return true;
    }

    public bool Check_NewDay()
    {
        return attendance.Check_NewDay();
    }

    public void Progress_NewDayAttendance()
    {
        attendance.Progress_NextDay();
        ItemDB.Progress_Save();
    }

    public int Get_AttendanceWeek()
    {
        return attendance.Get_Week();
    }

    public int Get_AttendanceDay()
    {
        return attendance.Get_Day();
    }

    /// <summary> The month pass is on offer when never bought or when the bought month is over. </summary>
    public bool Check_NewMonthAndNotPurched()
    {
        return monthEvent.Check_Purched() == false || monthEvent.Check_NewMonth();
    }

    public bool Check_MontEventShowDay()
    {
        return monthEvent.Check_ShowDay();
    }

    public void Progress_MonthEvetDontShowNextDay(bool dontShow)
    {
        if (dontShow)
        {
            monthEvent.Progress_DontShowDay();
        }
        else
        {
            monthEvent.Progress_ShowDay();
        }
        ItemDB.Progress_Save();
    }

    public void Progress_MonthPurched()
    {
        monthEvent.Progress_Purch();
        ItemDB.Progress_Save();
    }

    #endregion

    #region Tasks and refills

    /// <summary> The saved count and cooldown of a task, made on first use. </summary>
    public TaskData Get_TaskData(int taskID)
    {
        TaskData data;
        if (taskDatas.TryGetValue(taskID, out data) == false)
        {
            data = new TaskData(taskID);
            taskDatas.Add(taskID, data);
        }
        return data;
    }

    public bool Check_CoolTimeIsDone(int taskID)
    {
        return Get_TaskData(taskID).Check_CoolTimeIsDone();
    }

    /// <summary> Starts a task's cooldown of the given seconds; it is saved with the task. </summary>
    public void Set_CoolTime(int taskID, float seconds)
    {
        Get_TaskData(taskID).Set_CoolTime(seconds / 60f);
    }

    /// <summary> Seconds left on the task's cooldown (negative once done). </summary>
    public float Get_CoolTime(int taskID)
    {
        return Get_TaskData(taskID).Get_CoolTime();
    }

    public int Get_TaskSlotNumber()
    {
        return TaskSlots;
    }

    public bool Check_CanRefill(TaskRefillPopup.RefillType type)
    {
        return adManager.Check_CanRefill(type);
    }

    public string Get_RefillLeftTime(TaskRefillPopup.RefillType type)
    {
        return adManager.Get_RefillLeftTime(type);
    }

    public int Get_LeftRefill(TaskRefillPopup.RefillType type)
    {
        return adManager.Get_LeftRefill(type);
    }

    public int Get_MaxRefill(TaskRefillPopup.RefillType type)
    {
        return adManager.Get_MaxRefill(type);
    }

    /// <summary> Counts a watched refill ad. </summary>
    public void Progress_ShowAdd(TaskRefillPopup.RefillType type)
    {
        adManager.Progress_Refilled(type);
        Add_StatisticsValue(E_STATISTICS_KEY.KEY_SHOW_AD, 1);
    }

    #endregion

    #region Races, bosses and free mode

    public ChapterManager Get_ChapterManager()
    {
        return chapterManager;
    }

    public void Set_ChapterClear(int chapterIndex, int stageIndex, int stars)
    {
        chapterManager.Set_StageClear(chapterIndex, stageIndex, stars);
    }

    /// <summary>
    /// Counts a finished stage race and gives its reward of the chapter's tier (RandomReward): the
    /// win's exp and gold for first place, the draw's for second and third, the loss's otherwise.
    /// </summary>
    public void Progress_RaceFinish()
    {
        raceCount++;
        RandomReward reward = TableManager.GetInstance().Get_RandomReward(GameStruct.Instance.Get_ChapterIndex() + 1);
        if (reward == null)
        {
            return;
        }
        ResultRank rank = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1).Get_ResultRank();
        bool win = rank == ResultRank.Rank_1ST;
        bool draw = rank == ResultRank.Rank_2ST || rank == ResultRank.Rank_3ST;
        int gold = win ? reward.iWinGoldVal : draw ? reward.iDrawGoldlVal : reward.iLoseGoldVal;
        Add_Money(TYPE_KEY.RESOURCE_GOLD, gold);
        Add_StatisticsValue(E_STATISTICS_KEY.KEY_GOLD_OBTAIN, gold);
        Progress_AddExp(win ? reward.iWinExpVal : draw ? reward.iDrawExpVal : reward.iLoseExpVal);
    }

    public bool Check_BossClear(int bossID)
    {
        return bossClear.Exists(x => x.iBossID == bossID);
    }

    public bool Check_BossIsClear(int bossID)
    {
        return Check_BossClear(bossID);
    }

    /// <summary> Records a beaten boss; a boss beaten again moves to the end (most recent). </summary>
    public void Set_BossClear(WorldGrandPrixBossData data)
    {
        bossClear.RemoveAll(x => x.iBossID == data.iBossID);
        bossClear.Add(data);
    }

    public List<WorldGrandPrixBossData> Get_BossClearList()
    {
        return bossClear;
    }

    public WorldGrandPrixBossData Get_LastBossClearData()
    {
        return bossClear.Count == 0 ? null : bossClear[bossClear.Count - 1];
    }

    /// <summary> Keeps the fastest free-ride time, in milliseconds. </summary>
    public void Set_FreeModeRecord(long time)
    {
        if (time > 0 && (freeModeRecord == 0 || time < freeModeRecord))
        {
            freeModeRecord = time;
        }
    }

    /// <summary> Best free-ride time as "mm:ss:cc" (as the race timer), "00:00:00" if none. </summary>
    public string Get_FreeModeRecord()
    {
        long minute = freeModeRecord / 60000;
        long second = freeModeRecord / 1000 % 60;
        long centi = freeModeRecord % 1000 / 10;
        return string.Format("{0:D2}:{1:D2}:{2:D2}", minute, second, centi);
    }

    public bool Check_LeftFreeModeCount()
    {
        return freeModeLeft > 0;
    }

    public int Get_FreeModeLeftCount()
    {
        return freeModeLeft;
    }

    public void Progress_FreeModeCountReduce()
    {
        if (freeModeLeft > 0)
        {
            freeModeLeft--;
        }
    }

    #endregion
}
