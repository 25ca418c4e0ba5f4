/*
 * Loads every game table on first use and answers lookups from the results. GetInstance builds the
 * one instance and runs Load_Tables. Each table goes through Read_Table, which turns the text into
 * rows of column name to cell. Fill, or hand-written code for tables with grouped columns, turns
 * each row into an object, which is stored in a dictionary under its ID column. After that, the
 * getters only read those collections, except the font cache, which fills per language on request,
 * and the play mode, which callers set and read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's tables. Each table is a tab-separated text file in Resources (one file per table,
/// the first line names the columns after the row class's fields). Everything is loaded once, on
/// the first GetInstance(). Also holds the play mode of the session and static sprite helpers.
/// </summary>
public class TableManager
{
    /// <summary>
    /// The single instance; it stays null until the first GetInstance call and is never replaced
    /// after that.
    /// </summary>
    private static TableManager instance;

    /// <summary>
    /// These two tables are public fields, so other code can read or change them directly. Every
    /// other table is private and only reachable through a getter.
    /// </summary>
    public Dictionary<int, SkillBuyPointData> dicSkillBuyPointData = new Dictionary<int, SkillBuyPointData>();
    public Dictionary<int, StatisticsKey> dicStatistics = new Dictionary<int, StatisticsKey>();

    /// <summary>
    /// Each dictionary is keyed by the ID column its loader picks, for example itemID for items and
    /// iLv for level-up rows. Load_Tables fills them once, and nothing in this class changes them
    /// afterwards.
    /// </summary>
    private readonly Dictionary<int, ItemData> dicItem = new Dictionary<int, ItemData>();
    private readonly Dictionary<int, ItemLookOutData> dicLookOut = new Dictionary<int, ItemLookOutData>();
    private readonly Dictionary<int, LocalizationData> dicLocalization = new Dictionary<int, LocalizationData>();
    private readonly Dictionary<int, GemPriceData> dicGemPrice = new Dictionary<int, GemPriceData>();
    private readonly Dictionary<int, TextData> dicText = new Dictionary<int, TextData>();
    private readonly Dictionary<int, CharacterTaskData> dicTask = new Dictionary<int, CharacterTaskData>();
    private readonly Dictionary<int, InGameStatData> dicInGameStat = new Dictionary<int, InGameStatData>();
    private readonly Dictionary<int, LevelUpInfoData> dicLevelUp = new Dictionary<int, LevelUpInfoData>();
    private readonly Dictionary<int, WorldGrandPrixBossData> dicBoss = new Dictionary<int, WorldGrandPrixBossData>();
    private readonly Dictionary<int, AIData> dicAI = new Dictionary<int, AIData>();
    /// <summary>
    /// These two hold the headPath and animKey cells of each AIData row, under the same iAIIndex
    /// key as dicAI.
    /// </summary>
    private readonly Dictionary<int, string> dicBossHead = new Dictionary<int, string>();
    private readonly Dictionary<int, string> dicBossAnimKey = new Dictionary<int, string>();
    private readonly Dictionary<int, MultyRacingClothData> dicCloth = new Dictionary<int, MultyRacingClothData>();
    private readonly Dictionary<int, ItemEnchantData> dicItemEnchant = new Dictionary<int, ItemEnchantData>();
    private readonly Dictionary<int, AchievementData> dicAchievement = new Dictionary<int, AchievementData>();
    private readonly Dictionary<int, RandomReward> dicRandomReward = new Dictionary<int, RandomReward>();
    /// <summary>
    /// Daily quest rows are kept as a list in file order, because they are only ever drawn at
    /// random and never looked up by ID.
    /// </summary>
    private readonly List<DailyQuestData> dailyQuests = new List<DailyQuestData>();
    private readonly TableRandomBoxManager randomBoxManager = new TableRandomBoxManager();
    private readonly TableEnchantDisassembleManager enchantManager = new TableEnchantDisassembleManager();
    /// <summary>
    /// Records every grade and type pair that has an enchant row. The enchant getters check it
    /// before they call enchantManager, so a pair the table lacks gives an empty list or 0.
    /// </summary>
    private readonly HashSet<(ITEM_GRADE, ITEM_TYPE)> enchantPairs = new HashSet<(ITEM_GRADE, ITEM_TYPE)>();
    /// <summary>
    /// Fonts loaded so far, per language. It starts empty and Get_FontData fills it.
    /// </summary>
    private readonly Dictionary<ELANGUAGE, Font> fonts = new Dictionary<ELANGUAGE, Font>();

    /// <summary>
    /// Holds the enum's zero value until Set_PlayMode is called. Loading the tables does not set
    /// it.
    /// </summary>
    private PLAY_MODE playMode;

    /// <summary> The platform this build runs as: the mobile layout and key map. </summary>
    private const PLATFORM buildPlatform = PLATFORM.MOBILE;

    public static TableManager GetInstance()
    {
        // The instance is assigned before Load_Tables runs. Any GetInstance call made during
        // loading, such as the static boss helpers, therefore gets this partly filled instance and
        // does not start a second load.
        if (instance == null)
        {
            instance = new TableManager();
            instance.Load_Tables();
        }
        return instance;
    }

    #region Loading

    private void Load_Tables()
    {
        // Fill sets the plain fields of each item. The attributes cell has to be read by hand, and
        // each "stat:value" part becomes one attribute. For example, "3:10;5:2" adds stat 3 with
        // value 10 and stat 5 with value 2, in that order.
        foreach (var row in Read_Table("ItemData"))
        {
            ItemData item = Fill<ItemData>(row);
            foreach (string[] attr in Split_Cell(row, "attributes"))
            {
                item.attributeList.Add(new ItemAttributeInfo { statKey = To_Int(attr[0]), statValue = To_Int(attr[1]) });
            }
            // A later row with the same itemID replaces the earlier one. The same holds for every
            // dictionary filled with the indexer below.
            dicItem[item.itemID] = item;
        }
        Load_Table("ItemLookOutData", dicLookOut, data => data.iID);
        foreach (var row in Read_Table("LocalizationData"))
        {
            LocalizationData data = new LocalizationData(To_Int(row["id"]), To_Int(row["textId"]));
            foreach (var cell in row)
            {
                ELANGUAGE lang;
                // Only columns whose header names an ELANGUAGE member count as text, so id and
                // textId are passed over. Empty cells are skipped, which leaves that language
                // absent, and Get_LocalizationText then falls back to English.
                if (Enum.TryParse(cell.Key, out lang) && cell.Value.Length > 0)
                {
                    data.Progress_AddText(lang, cell.Value);
                }
            }
            dicLocalization[data.id] = data;
        }
        foreach (var row in Read_Table("GemPriceData"))
        {
            GemPriceData data = new GemPriceData(To_Int(row["PriceSlot"]));
            foreach (var cell in row)
            {
                ELANGUAGE lang;
                if (Enum.TryParse(cell.Key, out lang) && cell.Value.Length > 0)
                {
                    data.Progress_AddText(lang, cell.Value);
                }
            }
            dicGemPrice[data.PriceSlot] = data;
        }
        Load_Table("TextData", dicText, data => data.iTextID);
        Load_Table("CharacterTaskData", dicTask, data => data.iTaskID);
        Load_Table("InGameStatData", dicInGameStat, data => data.iIndex);
        Load_Table("LevelUpInfoData", dicLevelUp, data => data.iLv);
        // Links each level to its neighbours once all levels are loaded. TryGetValue sets the
        // field to null at either end of the table, or next to a gap. For example, if the levels
        // are 1, 2 and 4, level 2 gets no next level and level 4 gets no previous one.
        foreach (LevelUpInfoData data in dicLevelUp.Values)
        {
            dicLevelUp.TryGetValue(data.iLv - 1, out data.prevLevelInfo);
            dicLevelUp.TryGetValue(data.iLv + 1, out data.nextLevelInfo);
        }
        Load_Table("SkillBuyPointData", dicSkillBuyPointData, data => data.iSkillID);
        foreach (var row in Read_Table("WorldGrandPrixBossData"))
        {
            // The two reward pairs come from their own columns, because Fill only sets int, float,
            // string and enum fields.
            WorldGrandPrixBossData data = Fill<WorldGrandPrixBossData>(row);
            data.clearReward = new RewardInfo { iRewardIdx = To_Int(row["clearRewardIdx"]), iRewardVal = To_Int(row["clearRewardVal"]) };
            data.repeatReward = new RewardInfo { iRewardIdx = To_Int(row["repeatRewardIdx"]), iRewardVal = To_Int(row["repeatRewardVal"]) };
            dicBoss[data.iBossID] = data;
        }
        foreach (var row in Read_Table("AIData"))
        {
            AIData data = Fill<AIData>(row);
            // Each height has its own list cell, and each gets its own skill dictionary on the
            // AIData row.
            Read_AISkills(row, "highSkill", SKILL_HEIGHT.HIGH, data.highSkillInfoDic);
            Read_AISkills(row, "middleSkill", SKILL_HEIGHT.MIDDLE, data.middleSkillInfoDic);
            Read_AISkills(row, "lowSkill", SKILL_HEIGHT.LOW, data.lowSkillInfoDic);
            dicAI[data.iAIIndex] = data;
            dicBossHead[data.iAIIndex] = row["headPath"];
            dicBossAnimKey[data.iAIIndex] = row["animKey"];
        }
        Load_Table("MultyRacingClothData", dicCloth, data => data.iIndex);
        Load_Table("ItemEnchantData", dicItemEnchant, data => data.iItemId);
        Load_Table("RandomReward", dicRandomReward, data => data.iLevel);
        foreach (var row in Read_Table("AchievementData"))
        {
            // Reads three goal, rewardType and reward triplets, from goal1 to goal3. The header
            // must contain all nine columns, because the row indexer throws for a column that is
            // not there.
            AchievementGoalInfo[] goals = new AchievementGoalInfo[3];
            for (int i = 0; i < 3; i++)
            {
                string n = (i + 1).ToString();
                goals[i] = new AchievementGoalInfo(To_Int(row["goal" + n]), To_Enum<TYPE_KEY>(row["rewardType" + n]), To_Int(row["reward" + n]));
            }
            AchievementData data = new AchievementData(To_Int(row["observerKey"]), To_Int(row["textID"]), goals);
            dicAchievement[data.observerKey] = data;
        }
        foreach (var row in Read_Table("DailyQuestData"))
        {
            // The rewardType cell is parsed as a TYPE_KEY name, and unknown text becomes
            // TYPE_KEY's default value.
            dailyQuests.Add(new DailyQuestData(To_Int(row["id"]), To_Int(row["goalAmount"]), To_Enum<TYPE_KEY>(row["rewardType"]), To_Int(row["rewardAmount"])));
        }
        foreach (var row in Read_Table("StatisticsKey"))
        {
            StatisticsKey data = new StatisticsKey(To_Int(row["key"]), To_Int(row["upperKey"]));
            dicStatistics[data.key] = data;
        }
        foreach (var row in Read_Table("RandomBoxData"))
        {
            // Three rate, class and count triplets are added to the box in order 1, 2, 3, after
            // Fill has set the box's own fields.
            TableRandomBoxInfo info = Fill<TableRandomBoxInfo>(row);
            for (int i = 1; i <= 3; i++)
            {
                string n = i.ToString();
                info.percentages.Add(new RandomboxContentPercentage(To_Int(row["rate" + n]), row["class" + n], To_Int(row["count" + n])));
            }
            randomBoxManager.Add(info.boxID, info);
        }
        foreach (var row in Read_Table("EnchantDisassembleData"))
        {
            // The grade and type come from name cells, so a misspelled name falls back to the
            // enum's zero value, and that row is stored under that pair instead.
            ITEM_GRADE grade = To_Enum<ITEM_GRADE>(row["ItemGrade"]);
            ITEM_TYPE type = To_Enum<ITEM_TYPE>(row["ItemType"]);
            enchantManager.Add(grade, type, new TableItemEnchantDisassemleData(Fill<ReadEnchantDisassembleData>(row)));
            enchantPairs.Add((grade, type));
        }
    }

    /// <summary>
    /// Fills dic with a table's rows, each made by Fill and kept under its key.
    /// </summary>
    private static void Load_Table<T>(string tableName, Dictionary<int, T> dic, Func<T, int> key) where T : new()
    {
        foreach (var row in Read_Table(tableName))
        {
            T data = Fill<T>(row);
            // The key function reads the ID from the filled object. Because the indexer is used,
            // duplicate IDs keep the last row in the file.
            dic[key(data)] = data;
        }
    }

    /// <summary>
    /// Reads a table file into rows of column name to cell text. A missing file gives no rows.
    /// </summary>
    private static List<Dictionary<string, string>> Read_Table(string tableName)
    {
        List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
        TextAsset asset = Resources.Load<TextAsset>(tableName);
        if (asset == null)
        {
            Debug.LogError("Table not found: " + tableName);
            return rows;
        }

        // Removes carriage returns first, so files with Windows line endings split into the same
        // lines as files with Unix endings.
        string[] lines = asset.text.Replace("\r", "").Split('\n');
        // The first line is always taken as the header. If the file is empty, this gives one empty
        // column name and no data rows.
        string[] header = lines[0].Split('\t');
        for (int i = 1; i < lines.Length; i++)
        {
            // Blank lines, including the one left by a trailing newline, are skipped instead of
            // becoming empty rows.
            if (lines[i].Length == 0)
            {
                continue;
            }
            string[] cells = lines[i].Split('\t');
            Dictionary<string, string> row = new Dictionary<string, string>();
            for (int c = 0; c < header.Length; c++)
            {
                row[header[c]] = c < cells.Length ? cells[c] : string.Empty;
            }
            rows.Add(row);
        }
        return rows;
    }

    /// <summary>
    /// Makes a row object and sets each public int, float, string or enum field from the column of
    /// the same name. Other fields and missing columns keep their defaults.
    /// </summary>
    private static T Fill<T>(Dictionary<string, string> row) where T : new()
    {
        T obj = new T();
        // Only public instance fields are matched, and only by their exact name. Properties, and
        // fields of other types such as lists, are left as the constructor set them.
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            string cell;
            if (row.TryGetValue(field.Name, out cell) == false)
            {
                continue;
            }
            Type type = field.FieldType;
            if (type == typeof(string))
            {
                field.SetValue(obj, cell);
            }
            else if (type == typeof(int))
            {
                field.SetValue(obj, To_Int(cell));
            }
            else if (type == typeof(float))
            {
                // The invariant culture makes "1.5" parse the same way on every device locale. An
                // empty cell gives 0.
                field.SetValue(obj, cell.Length == 0 ? 0f : float.Parse(cell, CultureInfo.InvariantCulture));
            }
            else if (type.IsEnum)
            {
                object value;
                // Unknown text gives the enum's zero value, because Activator.CreateInstance on an
                // enum type returns 0 of that enum.
                field.SetValue(obj, Enum.TryParse(type, cell, out value) ? value : Activator.CreateInstance(type));
            }
        }
        return obj;
    }

    private static int To_Int(string cell)
    {
        // An empty cell means 0. Any other text must be a whole number, or int.Parse throws a
        // FormatException.
        return cell.Length == 0 ? 0 : int.Parse(cell, CultureInfo.InvariantCulture);
    }

    private static T To_Enum<T>(string cell) where T : struct
    {
        T value;
        // Parses by member name. If parsing fails, the result is default(T), the enum's zero
        // value.
        return Enum.TryParse(cell, out value) ? value : default(T);
    }

    /// <summary> A list cell such as "20800001:5;20800002:3" split into its parts. </summary>
    private static IEnumerable<string[]> Split_Cell(Dictionary<string, string> row, string column)
    {
        string cell;
        if (row.TryGetValue(column, out cell) == false || cell.Length == 0)
        {
            yield break;
        }
        // This is a lazy iterator, so the cell is split again on each enumeration. A missing or
        // empty column yields nothing, which leaves the caller's list unchanged.
        foreach (string part in cell.Split(';'))
        {
            yield return part.Split(':');
        }
    }

    /// <summary> Skill cell "skillID:tier:rate;…"; rates add up along the list (AIData). </summary>
    private static void Read_AISkills(Dictionary<string, string> row, string column, SKILL_HEIGHT height, Dictionary<int, AISkillInfo> target)
    {
        foreach (string[] skill in Split_Cell(row, column))
        {
            // Each skill's key is the dictionary's count at that moment, so the skills get keys 0,
            // 1, 2 in cell order. Those keys follow the order in which the rates add up.
            target[target.Count] = new AISkillInfo { skillHeight = height, iSkillID = To_Int(skill[0]), iSkillTier = To_Int(skill[1]), iSkillRate = To_Int(skill[2]) };
        }
    }

    #endregion

    #region Row getters (null when the table has no such row)

    public ItemData Get_DBItem(int itemID)
    {
        ItemData data;
        // If the ID is not in the table, TryGetValue leaves data null, and every getter in this
        // region returns it as it is.
        dicItem.TryGetValue(itemID, out data);
        return data;
    }

    public ItemLookOutData GetItemLookOutData(int itemID)
    {
        ItemLookOutData data;
        dicLookOut.TryGetValue(itemID, out data);
        return data;
    }

    public TextData GetTextData(int textID)
    {
        TextData data;
        dicText.TryGetValue(textID, out data);
        return data;
    }

    public CharacterTaskData GetCharTaskData(int taskID)
    {
        CharacterTaskData data;
        dicTask.TryGetValue(taskID, out data);
        return data;
    }

    public InGameStatData GetLvInGameStatData(int index)
    {
        InGameStatData data;
        dicInGameStat.TryGetValue(index, out data);
        return data;
    }

    public LevelUpInfoData Get_LevelUpInfoData(int level)
    {
        LevelUpInfoData data;
        dicLevelUp.TryGetValue(level, out data);
        return data;
    }

    public SkillBuyPointData GetSkillBuyPointData(int skillID)
    {
        SkillBuyPointData data;
        dicSkillBuyPointData.TryGetValue(skillID, out data);
        return data;
    }

    public WorldGrandPrixBossData GetWorldGrandPrixBossData(int bossID)
    {
        WorldGrandPrixBossData data;
        dicBoss.TryGetValue(bossID, out data);
        return data;
    }

    public AIData GetAIData(int key)
    {
        AIData data;
        dicAI.TryGetValue(key, out data);
        return data;
    }

    /// <summary> Stage race reward (exp and gold by result) of a chapter tier, 1 for chapter 0. </summary>
    public RandomReward Get_RandomReward(int tier)
    {
        RandomReward data;
        dicRandomReward.TryGetValue(tier, out data);
        return data;
    }

    public MultyRacingClothData GetMultyRacingClothData(int idx)
    {
        MultyRacingClothData data;
        dicCloth.TryGetValue(idx, out data);
        return data;
    }

    public ItemEnchantData GetItemEnchantData(int itemID)
    {
        ItemEnchantData data;
        dicItemEnchant.TryGetValue(itemID, out data);
        return data;
    }

    public AchievementData Get_AchievementData(E_STATISTICS_KEY key)
    {
        AchievementData data;
        dicAchievement.TryGetValue((int)key, out data);
        return data;
    }

    /// <summary> Every achievement row (CharacterDB registers one record per row). </summary>
    internal IEnumerable<AchievementData> Get_AllAchievementData()
    {
        return dicAchievement.Values;
    }

    public TableRandomBoxManager Get_RandomBoxManager()
    {
        return randomBoxManager;
    }

    /// <summary> Upgrade and disassemble costs and yields by grade and part type (not sets). </summary>
    public TableEnchantDisassembleManager Get_EnchantDisassembleManager()
    {
        return enchantManager;
    }

    public DailyQuestData Get_RandomDailyQuest()
    {
        // The integer Random.Range excludes its upper bound, so every index from 0 to Count - 1
        // can be drawn with equal chance.
        return dailyQuests[UnityEngine.Random.Range(0, dailyQuests.Count)];
    }

    #endregion

    #region Derived lookups

    /// <summary>
    /// The text in the given language, else its English text, else "". Unknown keys give "".
    /// </summary>
    public string Get_LocalizationText(int key, ELANGUAGE lang)
    {
        LocalizationData data;
        if (dicLocalization.TryGetValue(key, out data) == false)
        {
            return string.Empty;
        }
        // A language is present only if its cell was not empty when loaded. Otherwise the English
        // text is used, and "" if English is absent too.
        if (data.dicText.ContainsKey(lang))
        {
            return data.Get_LocalizationText(lang);
        }
        return data.dicText.ContainsKey(ELANGUAGE.ENText) ? data.Get_LocalizationText(ELANGUAGE.ENText) : string.Empty;
    }

    public string Get_LocalizationText(int key)
    {
        return Get_LocalizationText(key, GlobalDataManager.GetInstance().Get_Language());
    }

    /// <summary> Localized price text of a gem-shop slot, falling back to English, then "". </summary>
    public string Get_LocalizationGemPrice(int slot)
    {
        GemPriceData data;
        if (dicGemPrice.TryGetValue(slot, out data) == false)
        {
            return string.Empty;
        }
        ELANGUAGE lang = GlobalDataManager.GetInstance().Get_Language();
        // Works like Get_LocalizationText, but always uses the current language and reads the gem
        // row's own text dictionary.
        if (data.dicGemText.ContainsKey(lang))
        {
            return data.Get_LocalizationGetPrice(lang);
        }
        return data.dicGemText.ContainsKey(ELANGUAGE.ENText) ? data.Get_LocalizationGetPrice(ELANGUAGE.ENText) : string.Empty;
    }

    public Font Get_FontData()
    {
        return Get_FontData(GlobalDataManager.GetInstance().Get_Language());
    }

    /// <summary>
    /// The font resource for a language: one for Korean, Japanese and Chinese, one for Thai and
    /// one for the rest. Loaded once per language.
    /// </summary>
    public Font Get_FontData(ELANGUAGE lang)
    {
        Font font;
        // The result is cached even when Resources.Load returns null for a missing font, so a
        // missing font is not looked up again.
        if (fonts.TryGetValue(lang, out font) == false)
        {
            string fontName;
            switch (lang)
            {
                case ELANGUAGE.KRText:
                case ELANGUAGE.JPNText:
                case ELANGUAGE.CHSText:
                case ELANGUAGE.CHTText:
                    fontName = "Fonts/NotoSansCJK";
                    break;
                case ELANGUAGE.THText:
                    fontName = "Fonts/NotoSansThai";
                    break;
                default:
                    fontName = "Fonts/LiberationSans";
                    break;
            }
            font = Resources.Load<Font>(fontName);
            fonts[lang] = font;
        }
        return font;
    }

    public string Get_ItemIcon(int itemID, CharacterDB db)
    {
        ItemLookOutData look = GetItemLookOutData(itemID);
        return look == null ? string.Empty : look.Get_IconPath(db);
    }

    /// <summary> Reward item ID → count from the row's four reward pairs; empty IDs are skipped. </summary>
    public Dictionary<int, int> Get_TaskReward(CharacterTaskData data)
    {
        Dictionary<int, int> reward = new Dictionary<int, int>();
        // The four slots are read in order, and repeated IDs add their counts together. For
        // example, IDs {100, 0, 100, 200} with counts {2, 9, 3, 1} give {100: 5, 200: 1}, and the
        // 9 is dropped because its ID is 0.
        int[] ids = { data.iRewardItemIdx1, data.iRewardItemIdx2, data.iRewardItemIdx3, data.iRewardItemIdx4 };
        int[] counts = { data.iRewardItemCount1, data.iRewardItemCount2, data.iRewardItemCount3, data.iRewardItemCount4 };
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] != 0)
            {
                int old;
                reward.TryGetValue(ids[i], out old);
                reward[ids[i]] = old + counts[i];
            }
        }
        return reward;
    }

    /// <summary> Task type code of the task table: 1 home, 2 office, 3 gym, 4 street. </summary>
    public HOME_ROOM Get_Room(int taskType)
    {
        switch (taskType)
        {
            case 1: return HOME_ROOM.HOME_ROOM;
            case 2: return HOME_ROOM.OFFICE_ROOM;
            case 3: return HOME_ROOM.GYM_ROOM;
            case 4: return HOME_ROOM.STREET_ROOM;
            default: return HOME_ROOM.NONE;
        }
    }

    /// <summary> Enchant rows of a grade and part type; an empty list if the table has none. </summary>
    public List<ReinforceDisassembleInfo> Get_UpgradeStats(ITEM_GRADE grade, ITEM_TYPE type)
    {
        // The pair check means enchantManager is only asked for grade and type pairs the table
        // actually loaded.
        if (enchantPairs.Contains((grade, type)) == false)
        {
            return new List<ReinforceDisassembleInfo>();
        }
        return enchantManager.Get_UpgradeStats(grade, type);
    }

    /// <summary> Material needed for the item's next enchant; 0 if the table has no row for it. </summary>
    public int Get_UpgradeNeedMaterialAmount(ItemData item)
    {
        if (enchantPairs.Contains((item.itemGrade, item.itemType)) == false)
        {
            return 0;
        }
        // The item's current enchant value picks the step, so the amount returned is for the
        // item's next enchant.
        return enchantManager.Get_UpgradeNeedReinforceAmount(item.itemGrade, item.itemType, item.curEnchantVal);
    }

    public int Get_UpperKey(int key)
    {
        StatisticsKey data;
        // A key the table lacks gives E_STATISTICS_KEY.NONE instead of throwing.
        return dicStatistics.TryGetValue(key, out data) ? data.upperKey : (int)E_STATISTICS_KEY.NONE;
    }

    /// <summary> Wear and bike parts (not sets) of a grade, the pool a box draws equipment from. </summary>
    internal List<int> Get_EquipItemIDs(ITEM_GRADE grade)
    {
        List<int> ids = new List<int>();
        foreach (ItemData item in dicItem.Values)
        {
            // Only single parts count: wear or bike items that are not sets. The list is rebuilt
            // from all items on every call, in dictionary order.
            bool part = (item.Check_TypeIsWear() || item.Check_TypeIsBike()) && !item.Check_TypeIsWearSet() && !item.Check_TypeIsBikeSet();
            if (part && item.itemGrade == grade)
            {
                ids.Add(item.itemID);
            }
        }
        return ids;
    }

    public void Set_PlayMode(PLAY_MODE mode)
    {
        // Only stored here. Nothing in this class reads playMode apart from Get_PlayMode.
        playMode = mode;
    }

    public PLAY_MODE Get_PlayMode()
    {
        return playMode;
    }

    #endregion

    #region Static helpers

    public static bool Check_Platform(PLATFORM platform)
    {
        // buildPlatform is a constant, so this gives the same answer for a given platform
        // throughout a run.
        return platform == buildPlatform;
    }

    /// <summary> Sprite of a consumable key; "" for an empty slot (0) or an unknown key. </summary>
    public static string Get_ConsumableItemSpriteName(int key)
    {
        // The sprite name is "Icon_" followed by the enum member's name, so each defined key needs
        // a sprite with exactly that name.
        return Enum.IsDefined(typeof(CONSUM_KEY), key) ? "Icon_" + (CONSUM_KEY)key : string.Empty;
    }

    /// <summary> Boxes 10800001-10800005 use "Image_Box_1".."Image_Box_5" (as CashPurchPopup). </summary>
    public static string Get_BoxSprite(int boxID)
    {
        // For example, 10800003 gives tier 3 and "Image_Box_3", while 10800006 or 10800000 falls
        // outside 1 to 5 and gives "".
        int tier = boxID - 10800000;
        return (tier >= 1 && tier <= 5) ? "Image_Box_" + tier : string.Empty;
    }

    public static string Get_GradeSpriteName(ITEM_GRADE grade)
    {
        return "Icon_Grade_" + grade;
    }

    public static string Get_MaterialSpriteName(ITEM_MATERIAL material)
    {
        return "Icon_" + material;
    }

    /// <summary> Head model path of a boss or AI key (AIData table, headPath column). </summary>
    public static string Get_WorldBossHead(int key)
    {
        string path;
        // Goes through GetInstance, so calling this static helper before anything else still loads
        // the tables first.
        return GetInstance().dicBossHead.TryGetValue(key, out path) ? path : string.Empty;
    }

    /// <summary> Animator bool of a boss or AI key (AIData table, animKey column). </summary>
    public static string Get_BossAnimKey(int key)
    {
        string animKey;
        return GetInstance().dicBossAnimKey.TryGetValue(key, out animKey) ? animKey : string.Empty;
    }

    /// <summary> PvE first-place box by chapter: two chapters per tier, bronze up to diamond. </summary>
    public static TYPE_KEY Get_RandomBoxReward(int chapterIndex)
    {
        // Two chapters share a tier. Chapter 0 or 1 gives 10800001, chapter 5 gives 5 / 2 = 2 and
        // so 10800003, and chapter 12 is clamped to 4 and gives 10800005. A negative chapter is
        // clamped to 0 and gives 10800001.
        return (TYPE_KEY)(10800001 + Mathf.Clamp(chapterIndex / 2, 0, 4));
    }

    #endregion
}
