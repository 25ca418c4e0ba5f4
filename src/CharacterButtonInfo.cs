/*
 * Builds one character's home-screen buttons for four rooms, keyed by button type. The constructor
 * loads the character's save and picks a numeric code: 2 for Devito, 3 for Marie, 1 for anyone
 * else. It adds two fixed street buttons, then Add_Room fills home, office and gym with a
 * reinforce button and six tasks. Each task is tied to the TaskData stored under an ID built from
 * the code, the room and the task's position. Get_ButtonListByRoomType gives the finished
 * dictionaries back by room.
 */
using System.Collections.Generic;

/// <summary>
/// The home-screen buttons of one character, one dictionary per room, in button order. Each room
/// lists its reinforce button first, then six tasks. Task IDs are 23CCRRNN: character 01 Steve,
/// 02 Devito, 03 Marie; room (int)HOME_ROOM; task 01-06. Their TaskData comes from the
/// character's save, so counts and cool-downs persist.
/// </summary>
public class CharacterButtonInfo
{
    /// <summary>
    /// The street room gets only its race and reinforce buttons, so its taskInfo values stay null.
    /// </summary>
    public Dictionary<HOME_BT_TYPE, HomeTaskInfo> dicStreetButton = new Dictionary<HOME_BT_TYPE, HomeTaskInfo>();
    public Dictionary<HOME_BT_TYPE, HomeTaskInfo> dicHomeButton = new Dictionary<HOME_BT_TYPE, HomeTaskInfo>();
    public Dictionary<HOME_BT_TYPE, HomeTaskInfo> dicWorkButton = new Dictionary<HOME_BT_TYPE, HomeTaskInfo>();
    public Dictionary<HOME_BT_TYPE, HomeTaskInfo> dicGymButton = new Dictionary<HOME_BT_TYPE, HomeTaskInfo>();

    /// <summary>
    /// Unlock level of a room's tasks by position; two at level 1 for the home tutorial.
    /// </summary>
    private static readonly int[] taskLevels = { 1, 1, 3, 5, 7, 9 };

    /// <summary>
    /// Rows are picked by charCode - 1 (Steve 0, Devito 1, Marie 2), and each row's six entries
    /// line up with taskLevels by position.
    /// </summary>
    private static readonly HOME_BT_TYPE[][] homeTasks =
    {
        new HOME_BT_TYPE[] { HOME_BT_TYPE.HOME_STEVE_SLEEP, HOME_BT_TYPE.HOME_STEVE_MUSIC, HOME_BT_TYPE.HOME_STEVE_GAME, HOME_BT_TYPE.HOME_STEVE_MOVIE, HOME_BT_TYPE.HOME_STEVE_RC, HOME_BT_TYPE.HOME_STEVE_DRONE },
        new HOME_BT_TYPE[] { HOME_BT_TYPE.HOME_DEVITO_SLEEP, HOME_BT_TYPE.HOME_DEVITO_FOOD, HOME_BT_TYPE.HOME_DEVITO_TV, HOME_BT_TYPE.HOME_DEVITO_SPRAY_FLOWER, HOME_BT_TYPE.HOME_DEVITO_UKULELE, HOME_BT_TYPE.HOME_DEVITO_BASKET_BALL },
        new HOME_BT_TYPE[] { HOME_BT_TYPE.HOME_MARIE_SLEEP, HOME_BT_TYPE.HOME_MARIE_CAT, HOME_BT_TYPE.HOME_MARIE_READING_BOOK, HOME_BT_TYPE.HOME_MARIE_MAKEUP, HOME_BT_TYPE.HOME_MARIE_PEDICURE, HOME_BT_TYPE.HOME_MARIE_YOGA },
    };

    private static readonly HOME_BT_TYPE[][] officeTasks =
    {
        new HOME_BT_TYPE[] { HOME_BT_TYPE.OFFICE_STEVE_DAILYTASK, HOME_BT_TYPE.OFFICE_STEVE_PAPERTASK, HOME_BT_TYPE.OFFICE_STEVE_PHONETASK, HOME_BT_TYPE.OFFICE_STEVE_TELETASK, HOME_BT_TYPE.OFFICE_STEVE_IDIEA, HOME_BT_TYPE.OFFICE_STEVE_APPROVE },
        new HOME_BT_TYPE[] { HOME_BT_TYPE.OFFICE_DEVITO_CUT, HOME_BT_TYPE.OFFICE_DEVITO_COOK, HOME_BT_TYPE.OFFICE_DEVITO_SOUP, HOME_BT_TYPE.OFFICE_DEVITO_BLENDER, HOME_BT_TYPE.OFFICE_DEVITO_PLATING, HOME_BT_TYPE.OFFICE_DEVITO_REPAIR_KNIFE },
        new HOME_BT_TYPE[] { HOME_BT_TYPE.OFFICE_MARIE_CLOTH_CUT, HOME_BT_TYPE.OFFICE_MARIE_BASTING, HOME_BT_TYPE.OFFICE_MARIE_SEWING, HOME_BT_TYPE.OFFICE_MARIE_IRONING, HOME_BT_TYPE.OFFICE_MARIE_DESIGN_ILLUSTRATION, HOME_BT_TYPE.OFFICE_MARIE_DESIGN_SHOOT },
    };

    /// <summary>
    /// Every character shares these gym tasks; only their task IDs differ, through charCode.
    /// </summary>
    private static readonly HOME_BT_TYPE[] gymTasks =
    {
        HOME_BT_TYPE.GYM_RUNNING, HOME_BT_TYPE.GYM_CYCLE, HOME_BT_TYPE.GYM_STERCH, HOME_BT_TYPE.GYM_UPBX, HOME_BT_TYPE.GYM_LBEX, HOME_BT_TYPE.GYM_BALX
    };

    public CharacterButtonInfo(KEY_CHARACTER_LIST character)
    {
        CharacterDB db = ItemDB.Get_CharacterDB(character);
        // Any character other than Devito or Marie falls back to code 1, so it gets Steve's task
        // rows and his task IDs.
        int charCode = character == KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO ? 2 : character == KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE ? 3 : 1;

        Add_Button(dicStreetButton, HOME_ROOM.STREET_ROOM, HOME_BT_TYPE.STREET_RACE, 1, KEY_ANIM_LIST.KEY_STREET_CAR, null);
        Add_Button(dicStreetButton, HOME_ROOM.STREET_ROOM, HOME_BT_TYPE.STREET_REINFORCE, 1, KEY_ANIM_LIST.KEY_STREET_STORAGE, null);
        Add_Room(dicHomeButton, HOME_ROOM.HOME_ROOM, HOME_BT_TYPE.HOME_REINFORCE, homeTasks[charCode - 1], db, charCode);
        Add_Room(dicWorkButton, HOME_ROOM.OFFICE_ROOM, HOME_BT_TYPE.OFFICE_REINFORCE, officeTasks[charCode - 1], db, charCode);
        Add_Room(dicGymButton, HOME_ROOM.GYM_ROOM, HOME_BT_TYPE.GYM_REINFORCE, gymTasks, db, charCode);
    }

    /// <summary>
    /// The room's dictionary; null for HOME_ROOM.NONE.
    /// </summary>
    public Dictionary<HOME_BT_TYPE, HomeTaskInfo> Get_ButtonListByRoomType(HOME_ROOM room)
    {
        // HOME_ROOM values without a case get null, so callers must check the result before using
        // it.
        switch (room)
        {
            case HOME_ROOM.STREET_ROOM:
                return dicStreetButton;
            case HOME_ROOM.HOME_ROOM:
                return dicHomeButton;
            case HOME_ROOM.OFFICE_ROOM:
                return dicWorkButton;
            case HOME_ROOM.GYM_ROOM:
                return dicGymButton;
            default:
                return null;
        }
    }

    /// <summary>
    /// The reinforce button has no task. Per-task animations are not named in the code, so tasks
    /// play KEY_DFAULT.
    /// </summary>
    private static void Add_Room(Dictionary<HOME_BT_TYPE, HomeTaskInfo> dic, HOME_ROOM room, HOME_BT_TYPE reinforce, HOME_BT_TYPE[] tasks, CharacterDB db, int charCode)
    {
        Add_Button(dic, room, reinforce, 1, KEY_ANIM_LIST.KEY_DFAULT, null);
        for (int i = 0; i < tasks.Length; i++)
        {
            // With room value r, Marie's third task (i = 2) is 23000000 + 30000 + r*100 + 3. A
            // tasks array longer than taskLevels' six entries would make taskLevels[i] throw.
            int taskID = 23000000 + charCode * 10000 + (int)room * 100 + i + 1;
            // Get_TaskData creates and stores the record the first time an ID is asked for, so
            // building the buttons registers every task in the save. taskInfoIdx keeps the task's
            // 0-5 position.
            Add_Button(dic, room, tasks[i], taskLevels[i], KEY_ANIM_LIST.KEY_DFAULT, db.Get_TaskData(taskID)).taskInfoIdx = i;
        }
    }

    private static HomeTaskInfo Add_Button(Dictionary<HOME_BT_TYPE, HomeTaskInfo> dic, HOME_ROOM room, HOME_BT_TYPE type, int level, KEY_ANIM_LIST anim, TaskData task)
    {
        // The icon name is "Icon_" plus the enum name, for example "Icon_GYM_CYCLE"; the enum name
        // also serves as the button's text key.
        HomeTaskInfo info = new HomeTaskInfo(level, "Icon_" + type, type.ToString(), type, anim);
        info.eRoom = room;
        info.taskInfo = task;
        // Dictionary.Add throws on a repeated key, so a button type can appear only once in a
        // room.
        dic.Add(type, info);
        return info;
    }
}
