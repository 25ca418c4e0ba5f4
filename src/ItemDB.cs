using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// The player's save and the calls the game makes on it. userData is the whole save (UserData with
/// the three CharacterDBs); it is loaded once per run from Application.persistentDataPath with
/// BinaryFormatter, or made new, and written back by Progress_Save (also after each reward, mail,
/// statistic and daily change, so a run that ends keeps them). The "current" character is the
/// one chosen in GlobalDataManager.
/// </summary>
public static class ItemDB
{
    private const string SaveFileName = "UserData.sav";

    public static UserData userData;
    public static CharacterDB dBPackSteve;
    public static CharacterDB dBPackDevito;
    public static CharacterDB dBPackMarie;

    /// <summary> Raised with the new level when the current character levels up. </summary>
    public static Action<int> levelUpDelegate;

    #region Load and save

    public static void Get_Instance()
    {
        Set_Load();
    }

    /// <summary>
    /// Loads the save the first time in a run (later calls keep what is in memory), or starts a new
    /// player when there is no save: three characters with their starting gear, tutorial not begun.
    /// </summary>
    public static void Set_Load()
    {
        if (userData != null)
        {
            return;
        }

        string path = Get_SavePath();
        if (File.Exists(path))
        {
            using (FileStream stream = File.OpenRead(path))
            {
#pragma warning disable SYSLIB0011
                userData = (UserData)new BinaryFormatter().Deserialize(stream);
#pragma warning restore SYSLIB0011
            }
        }
        else
        {
            userData = new UserData();
        }
        Init_CharBasicDataInsert();
    }

    /// <summary> Writes the whole save (userData) to the save folder. </summary>
    public static void Progress_Save()
    {
        if (userData == null)
        {
            return;
        }
        string path = Get_SavePath();
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (FileStream stream = File.Create(path))
        {
#pragma warning disable SYSLIB0011
            new BinaryFormatter().Serialize(stream, userData);
#pragma warning restore SYSLIB0011
        }
    }

    private static string Get_SavePath()
    {
        return Path.Combine(Application.persistentDataPath, SaveFileName);
    }

    public static UserData Get_UserData()
    {
        Set_Load();
        return userData;
    }

    /// <summary>
    /// Makes sure the three characters exist (a missing one is made with its starting gear), points
    /// dBPackSteve/Devito/Marie at them and brings their tables up to date.
    /// </summary>
    public static void Init_CharBasicDataInsert()
    {
        if (userData == null)
        {
            Set_Load();
            return;
        }
        int[] bodyIDs = { 21010001, 21010002, 21020001 };
        foreach (int bodyID in bodyIDs)
        {
            if (userData.allCharacter.ContainsKey(bodyID) == false)
            {
                userData.allCharacter.Add(bodyID, new CharacterDB(bodyID));
            }
            userData.allCharacter[bodyID].Init_AfterLoad();
        }
        dBPackSteve = userData.allCharacter[21010001];
        dBPackDevito = userData.allCharacter[21010002];
        dBPackMarie = userData.allCharacter[21020001];
    }

    #endregion

    #region Characters

    /// <summary> The character chosen in GlobalDataManager; null if it has no data. </summary>
    public static CharacterDB Get_CharacterDB()
    {
        CharacterDB db;
        Get_UserData().allCharacter.TryGetValue(GlobalDataManager.Get_CharacterNameKey(), out db);
        return db;
    }

    public static CharacterDB Get_CharacterDB(KEY_CHARACTER_LIST character)
    {
        CharacterDB db;
        Get_UserData().allCharacter.TryGetValue((int)character, out db);
        return db;
    }

    public static int Get_CharacterLv()
    {
        return Get_CharacterDB().Get_Level();
    }

    /// <summary> The recently played character (NONE if there is none). </summary>
    public static KEY_CHARACTER_LIST Get_CharacterEnum()
    {
        return Get_UserData().Get_PlayCharacterEnum();
    }

    public static bool Check_HaveRecentlyPlayCharacter()
    {
        return Get_UserData().Check_HaveRecentlyPlayCharacter();
    }

    public static void Set_RecentlyPlayCharacter(KEY_CHARACTER_LIST character)
    {
        Get_UserData().Set_SelectCharacter(character);
        Progress_Save();
    }

    public static bool Check_UserHaveCharacter()
    {
        return Get_UserData().Check_HaveCharacter();
    }

    /// <summary> Recomputes the current character's base stat indices from its level. </summary>
    public static void Init_CharacterStatTablePerLevel()
    {
        CharacterDB db = Get_CharacterDB();
        if (db != null)
        {
            db.Init_StatTable();
        }
    }

    /// <summary> Gives every character its daily free-mode race starts back on a new day. </summary>
    public static void Init_RaceCount()
    {
        foreach (CharacterDB db in Get_UserData().allCharacter.Values)
        {
            db.Refresh_Daily();
        }
    }

    #endregion

    #region Tutorial

    public static bool Check_TutorialFinished_All()
    {
        return Get_UserData().Check_TutorialFinished();
    }

    public static bool Check_TutorialFinished_Race()
    {
        return Get_UserData().Check_TutoFinishedRace();
    }

    public static bool Check_TutorialFinished_CharacterSelect()
    {
        return Get_UserData().Check_TutoFinishedCharacterSelect();
    }

    public static int Get_TutorialVersionKey()
    {
        return Get_UserData().Get_TutorialVersionKey();
    }

    /// <summary> Moves the tutorial forward to a step (never back) and saves. </summary>
    public static void Set_TutorialVersion(int versionKey)
    {
        Get_UserData().Set_TutorialVersionKey(versionKey);
        Progress_Save();
    }

    /// <summary>
    /// Ends the tutorial once its last home step (10, after the first equip in the inventory) has closed
    /// the home tutorial. The home's start calls it while that step still shows, and leaves it to the step.
    /// </summary>
    public static void Set_FinishedTutorial()
    {
        if (Get_TutorialVersionKey() >= 10 && UnityEngine.Object.FindObjectOfType<Tutorial.TutorialHomeManager>() == null)
        {
            Set_TutorialVersion((int)ETUTORIAL_VERSION.END);
        }
    }

    #endregion

    #region Money

    /// <summary> The money type of a resource item: 10111111 gold, 10222222 gem, 10666666 AP. </summary>
    private static TYPE_KEY To_MoneyType(int resourceItemID)
    {
        switch (resourceItemID)
        {
            case 10111111: return TYPE_KEY.RESOURCE_GOLD;
            case 10222222: return TYPE_KEY.RESOURCE_CASH;
            case 10666666: return TYPE_KEY.RESOURCE_ACTION_POINT;
            default: return (TYPE_KEY)resourceItemID;
        }
    }

    public static bool Check_EnoughMoneyType(TYPE_KEY type, int amount)
    {
        return Get_CharacterDB().Get_Money(type) >= amount;
    }

    /// <summary> Pays the amount if the current character has enough; otherwise changes nothing. </summary>
    public static bool Process_SpendMoneyType(TYPE_KEY type, int amount)
    {
        if (Check_EnoughMoneyType(type, amount) == false)
        {
            return false;
        }
        Get_CharacterDB().Add_Money(type, -amount);
        Refresh_HomeResource();
        return true;
    }

    public static bool Process_SpendMoneyType(int resourceItemID, int amount)
    {
        return Process_SpendMoneyType(To_MoneyType(resourceItemID), amount);
    }

    /// <summary>
    /// Adds gold, gems or AP to the current character. isReward marks in-game rewards, whose gold
    /// counts for the gold statistic (quests, achievements).
    /// </summary>
    public static void Progress_ObtainMoneyType(TYPE_KEY type, int amount, bool isReward)
    {
        CharacterDB db = Get_CharacterDB();
        db.Add_Money(type, amount);
        if (isReward && type == TYPE_KEY.RESOURCE_GOLD)
        {
            db.Add_StatisticsValue(E_STATISTICS_KEY.KEY_GOLD_OBTAIN, amount);
        }
        Refresh_HomeResource();
        Progress_Save();
    }

    /// <summary> The home screen draws its money labels on demand. </summary>
    public static void Refresh_HomeResource()
    {
        if (HomeScene.Instance != null)
        {
            HomeScene.Instance.Progress_RefreshResourceInfo();
        }
    }

    #endregion

    #region Items, boxes, mail and rewards

    /// <summary> Box opening time in minutes, bronze to diamond. </summary>
    private static readonly float[] boxOpenMinutes = { 15f, 60f, 180f, 360f, 720f };

    /// <summary> Puts a box in a free slot of the current character; false when all 5 are full. </summary>
    public static bool Process_ObtainRandomBox(int boxID)
    {
        CharacterDB db = Get_CharacterDB();
        int tier = Mathf.Clamp(boxID - 10800001, 0, boxOpenMinutes.Length - 1);
        if (db.randomBoxContainer.Process_ObtainBox(new RandomBox(boxID, boxOpenMinutes[tier])) == false)
        {
            return false;
        }
        db.Add_StatisticsValue(((TYPE_KEY)boxID).Get_BoxObtain(), 1);
        Refresh_HomeBoxes();
        return true;
    }

    /// <summary> The home screen's box slots follow the boxes held. </summary>
    public static void Refresh_HomeBoxes()
    {
        if (HomeScene.Instance != null)
        {
            HomeScene.Instance.Progress_RefreshBoxInfo();
        }
    }

    public static void Progress_ObtainMail(int itemKey, int titleTextKey)
    {
        Get_CharacterDB().Progress_ObtainMail(itemKey, titleTextKey);
    }

    public static void Set_ObtainItem(int itemID)
    {
        Get_CharacterDB().Add_Item(itemID, true);
    }

    public static void Set_ObtainItem(int itemID, bool isNew)
    {
        Get_CharacterDB().Add_Item(itemID, isNew);
    }

    /// <summary>
    /// One task reward: money, exp (may level up), a gym session per stat item, materials and
    /// consumables by count, anything else as that many items.
    /// </summary>
    public static void Set_ObtainTaskReward(int itemID, int count)
    {
        ItemData template = TableManager.GetInstance().Get_DBItem(itemID);
        if (template == null)
        {
            return;
        }
        CharacterDB db = Get_CharacterDB();
        switch (template.itemType)
        {
            case ITEM_TYPE.RESOURCE_GOLD:
            case ITEM_TYPE.RESOURCE_CASH:
            case ITEM_TYPE.RESOURCE_ACTION_POINT:
                Progress_ObtainMoneyType(To_MoneyType(itemID), count, true);
                break;
            case ITEM_TYPE.RESOURCE_EXP:
                db.Progress_AddExp(count);
                break;
            case ITEM_TYPE.STAT_TOPSPEED:
            case ITEM_TYPE.STAT_ZERO_TO_HUNDRED:
            case ITEM_TYPE.STAT_RUNSPEED:
            case ITEM_TYPE.STAT_JUMP:
            case ITEM_TYPE.STAT_MAXBOOSTER:
            case ITEM_TYPE.STAT_BOOSTER_CHARGE:
                for (int i = 0; i < count; i++)
                {
                    db.gymManager.Process_AddGymCount(itemID);
                }
                break;
            default:
                if (template.Check_TypeIsMaterial() || Enum.IsDefined(typeof(CONSUM_KEY), itemID))
                {
                    db.Add_ItemCount(itemID, count);
                }
                else
                {
                    for (int i = 0; i < count; i++)
                    {
                        db.Add_Item(itemID, true);
                    }
                }
                break;
        }
    }

    /// <summary> The skill's ID if the current character owns it, else 0. </summary>
    public static int Get_SkillID(int skillItemID)
    {
        return Get_CharacterDB().skillManager.Check_SkillHave(skillItemID) ? skillItemID : 0;
    }

    /// <summary> Reports an achievement reward to the platform's achievements. </summary>
    public static void CheckAchievement(E_STATISTICS_KEY key)
    {
        SocialReportInfo.Progress_ClearAchievement((int)key);
    }

    #endregion
}
