/*
 * Holds game-wide state that survives scene loads: the selected character, the opponent index, the
 * next chapter and stage, and the display language. Callers reach it through GetInstance, which
 * reuses the scene's component or creates one. The character choice lives in a static field, so
 * the static name and portrait lookups work without an instance. Boss lookups turn an index into a
 * table row through TableManager and branch on that row's map index. The language is read from the
 * stored user data, and the device language is written there first if none is stored yet.
 */
using UnityEngine;

public class GlobalDataManager : MonoBehaviour 
{
	/// <summary>
	/// Assigned by Awake or lazily by GetInstance; each Awake overwrites it, so the most recently
	/// awakened component becomes the instance.
	/// </summary>
	private static GlobalDataManager inst;	// singleton 인스턴스

	public int iEnemyCharIdx = 0;				// 상대캐릭터 인덱스 번호
    public bool goNextStage;                // Map버튼을 이동했나 Step버튼을 이동 했나
	public int nextChapter;						// 다음챕터
	public int nextStage;						// 다음 스테이지
	
	public string miniMapName;					// 미니 맵 이름

    public ELANGUAGE language;                  // 출시 나라
    private UserData userData;

    /// <summary>
    /// Static, so the choice is shared by every instance and kept even if the component is
    /// recreated; it starts as Steve until Set_CharacterEnum writes it.
    /// </summary>
    private static KEY_CHARACTER_LIST eCharacterName = KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE;

	public static GlobalDataManager GetInstance()
	{
		// Outside play mode nothing is searched or created, and the current value, possibly null,
		// is returned.
		if (inst == null && Application.isPlaying)
		{
			inst = FindObjectOfType(typeof(GlobalDataManager)) as GlobalDataManager;
			if (inst == null)
			{
				// No component exists in the scene, so a new object is made; adding the component
				// runs its Awake, which also assigns inst and marks the object persistent.
				GameObject globalDataObj = new GameObject("GlobalDataManager");			
				inst = globalDataObj.AddComponent(typeof(GlobalDataManager)) as GlobalDataManager;
			}
		}
		return inst;
	}

	void Awake()
	{

		inst = this;		
		// Keeps the object alive across scene loads so the stage, opponent and language data carry
		// over.
		DontDestroyOnLoad(gameObject);
	}

    /// <summary>
    /// 캐릭터 영문명 리턴.
    /// </summary>
    /// <returns></returns>
    public static string Get_CharacterEnName()
    {
        // Casts the enum to int and reuses the ID switch, so the result is STEVE whenever the
        // enum's value matches none of the listed IDs.
        return Get_CharacterEnName((int)eCharacterName);
    }

    /// <summary>
    /// 캐릭터 영문명 리턴.
    /// </summary>
    /// <param name="bodyID">캐릭터 ID.</param>
    /// <returns></returns>
    public static string Get_CharacterEnName(int bodyID)
    {
		// Any ID not listed falls back to STEVE, unlike Get_PortraitString(int), which returns an
		// empty string for it.
		switch (bodyID)
		{
		case 21010001:
			return "STEVE";

		case 21010002:
			return "DEVITO";
		case 21020001:
			return "MARIE";

        default:
			return "STEVE";
		}
    }

    public static int Get_CharacterNameKey()
    {
        return (int)eCharacterName;
    }

    /// <summary>
    /// Enum으로된 캐릭터명 리턴.
    /// </summary>
    public KEY_CHARACTER_LIST Get_CharacterNameEnum
    {
        get { return eCharacterName; }
    }

    /// <summary>
    /// Enum으로된 캐릭터명 셋팅.
    /// </summary>
    public KEY_CHARACTER_LIST Set_CharacterEnum
    {
        set { eCharacterName = value; }
    }

    /// <summary>
    /// 캐릭터명 확인.
    /// </summary>
    /// <param name="checkCharacter"></param>
    /// <returns></returns>
    public bool Check_Character(KEY_CHARACTER_LIST checkCharacter)
    {
        return eCharacterName == checkCharacter;
    }

    /// <summary>
    /// 메인화면 캐릭터 스프라이트 이름
    /// </summary>
    public static string Get_PortraitString()
    {
        // Compares the enum directly rather than going through IDs; a character other than these
        // three yields an empty string.
        if (eCharacterName == KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE)
            return "Character_Select_Steve";
        else if (eCharacterName == KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO)
            return "Character_Select_Devito";
        else if (eCharacterName == KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE)
            return "Character_Select_Marie";

        return string.Empty;
    }

	public static string Get_PortraitString(int bodyID)
    {
		switch (bodyID)
		{
		case 21010001:
			return "Character_Select_Steve";

		case 21010002:
			return "Character_Select_Devito";
		case 21020001:
			return "Character_Select_Marie";

		default:
			return string.Empty;
		}
    }

    public static string Get_WorldMap()
    {
        // The opponent's boss row, looked up by the stored enemy index, supplies the map name.
        WorldGrandPrixBossData bossData = TableManager.GetInstance().GetWorldGrandPrixBossData(inst.iEnemyCharIdx);
        return bossData.Get_MapName();
    }

    /// <summary>
    /// 보스이름 리턴.
    /// </summary>
    /// <param name="bossIndex">보스 인덱스.</param>
    /// <returns></returns>
    public static string Get_BossName(int bossIndex)
    {
        WorldGrandPrixBossData bossData = TableManager.GetInstance().GetWorldGrandPrixBossData(bossIndex);
        // The name depends on the boss row's map index, not on bossIndex itself; a map index
        // outside 0 to 9 falls through to Calos.
        switch (bossData.Get_MapIndex())
        {
            case 0:
                return "Calos";
            case 1:
                return "Momoco";
            case 2:
                return "Mariano";
            case 3:
                return "Enzo";   
            case 4:
                return "Kevin";
            case 5:
				return "Sir. Wiliam";
            case 6:
                return "Lisa";
            case 7:
                return "Silva";
            case 8:
                return "Max";
            case 9:
                return "HarryPaper";
        }

        return "Calos";
    }

    public  static int Get_BossNameKey(int bossIndex)
    {
        WorldGrandPrixBossData bossData = TableManager.GetInstance().GetWorldGrandPrixBossData(bossIndex);        
        // Branches on the same map index as Get_BossName, but the keys run downward: map 0 gives
        // 29000010 and map 9 gives 29000001, and anything else gives the map 0 key.
        switch (bossData.Get_MapIndex())
        {
            case 0:
                return 29000010;
            case 1:
                return 29000009;
            case 2:
                return 29000008;
            case 3:
                return 29000007;
            case 4:
                return 29000006;
            case 5:
                return 29000005;
            case 6:
                return 29000004;
            case 7:
                return 29000003;
            case 8:
                return 29000002;
            case 9:
                return 29000001;
        }
        return 29000010;
    }

     public static int Get_BossNameKey()
    {
        // Uses the opponent index stored on the current instance.
        return Get_BossNameKey(GetInstance().iEnemyCharIdx);
    }

    /// <summary>
    /// 보스이름 리턴.
    /// </summary>
    /// <returns></returns>
    public static string Get_BossName()
    {
        return Get_BossName(GetInstance().iEnemyCharIdx);
    }

    /// <summary>
    /// 현재 챕터와 스테이지 정보 셋팅.
    /// </summary>
    /// <param name="tChapter">현재 챕터 ID.</param>
    /// <param name="tStage">현재 스테이지 ID.</param>
    public void Set_CurrentChapterAndStage(int tChapter, int tStage)
    {
        // Stages run 0 to 4 within a chapter. For example, (2, 3) gives next (2, 4), and (2, 4)
        // rolls over to (3, 0); the last stage (9, 4) stays.
        if (tStage + 1 > 4)
        {
            nextStage = 0;
            nextChapter = tChapter + 1;

            // Any chapter above 9, such as 10 reached from (9, 4), is clamped back to stage 4 of
            // chapter 9.
            if (nextChapter > 9)
            {
                nextStage = 4;
                nextChapter = 9;
            }
        }
        else
        {
            nextStage = tStage + 1;
            nextChapter = tChapter;
        }
    }

    /// <summary>
    /// Map버튼으로 이동했나 Step버튼으로 이동했나 판단.
    /// </summary>
    /// <returns>다음맵을 가는건가 아닌가.</returns>
    public bool Check_PrevNextMapShow()
    {
        return goNextStage;
    }

    /// <summary>
    /// 다음맵 챕터 확인.
    /// </summary>
    public int Get_NextChapterIndex()
    {
        return nextChapter;
    }

    /// <summary>
    /// 다음맵 스테이지 확인.
    /// </summary>
    public int Get_NextStageIndex()
    {
        return nextStage;
    }

    public ELANGUAGE Get_Language()
    {
        // The user data is fetched from ItemDB on first use and cached in the field for later
        // calls.
        if (userData == null)
            userData = ItemDB.Get_UserData();

        // The device language is written into the user data only while no language is stored, so
        // once a language is set it is kept on every following call.
        if (userData.Check_Language(ELANGUAGE.NONE))
        {
            userData.Set_Language(Get_SystemLanguage());
        }

        return userData.Get_Language();
    }

    public ELANGUAGE Get_SystemLanguage()
    {
	   // Maps the device language to a text set; Portuguese maps to PTRText, and any language not
	   // listed falls back to English.
	   switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                return ELANGUAGE.KRText;
		    case SystemLanguage.English:
                return ELANGUAGE.ENText;
		    case SystemLanguage.ChineseSimplified: // 간자
                return ELANGUAGE.CHSText;
            case SystemLanguage.ChineseTraditional: // 번체 
                return ELANGUAGE.CHTText;
		    case SystemLanguage.Japanese:
                return ELANGUAGE.JPNText;
            case SystemLanguage.Danish: // 덴마크
                return ELANGUAGE.DANText;
            case SystemLanguage.Italian:
                return ELANGUAGE.ITAText;
            case SystemLanguage.Norwegian: // 노르웨이
                return ELANGUAGE.NORText;
            case SystemLanguage.Swedish: // 스웨덴
                return ELANGUAGE.SVText;
            case SystemLanguage.Portuguese: // 브라질
                return ELANGUAGE.PTRText;
            case SystemLanguage.Russian: // 러시아
                return ELANGUAGE.RUSText;
            case SystemLanguage.Vietnamese:
				return ELANGUAGE.VIEText;
            case SystemLanguage.German:
                return ELANGUAGE.DEText;
            case SystemLanguage.Spanish:
                return ELANGUAGE.ESText;
            case SystemLanguage.French:
                return ELANGUAGE.FrenchText;
            case SystemLanguage.Thai:
                return ELANGUAGE.THText;
            default:
                return ELANGUAGE.ENText;
        }
    }
}
