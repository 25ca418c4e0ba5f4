/*
 * The character profile popup. Refresh_Popup shows it and fills portrait, name, level, experience
 * and stat gauges, then trophies, skills and task icons. Refresh_CharacterInfo must run first
 * because it caches the CharacterDB that Refresh_TrophySprite and Progress_RefreshExp read. Task
 * icons come from the home scene's menu buttons when a HomeScene instance exists, otherwise from a
 * CharacterButtonInfo built for the current character.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ProfileInfo : MonoBehaviour {
    [SerializeField]
    [Header("캐릭터 정보")]
    UISprite charPortrait;
    [SerializeField]
    UILabel charLevel;
    [SerializeField]
    LocalizeLabel charName;
    [SerializeField]
    GageStatInfo [] stats;
    [Header("캐릭터 경험치")]
    [SerializeField]
    UILabel totalExp;
    [SerializeField]
    UILabel currentExpPercent;
    [SerializeField]
    UISlider expSlider;
    [Header("트로피 스프라이트")]
    [SerializeField]
    UISprite [] trophySprites;
    [SerializeField]
    [Header("스킬 리스트")]
    ProfileSkill [] profileSkills;
    [Header("태스크 리스트")]
    [SerializeField]
    UISprite[] gymTaskSprites;
    [SerializeField]
    UISprite[] officeTaskSprites;
    [SerializeField]
    UISprite[] homeTaskSprites;
    CharacterDB curDBPack;

    public void Refresh_Popup()
    {
        gameObject.SetActive(true);

        Refresh_CharacterInfo();
        Refresh_TrophySprite();
        Refresh_SkillInfo();
        Refresh_TasksSprite();
    }
    void Refresh_CharacterInfo()
    {
        int level = ItemDB.Get_CharacterLv();
        curDBPack = ItemDB.Get_CharacterDB();
        // 캐릭터 이미지
        charPortrait.spriteName = GlobalDataManager.Get_PortraitString();
        charPortrait.MakePixelPerfect();
        // The pixel-perfect size is then scaled to 65 percent.
        charPortrait.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
        //캐릭터 이름 / 레벨
        charName.TextKey = GlobalDataManager.Get_CharacterNameKey();
        charLevel.text = "Lv." + curDBPack.Get_LevelString ();
        //경험치 / 퍼센테이지
        totalExp.text = curDBPack.Get_TotalExp().ToString();
        Progress_RefreshExp(level);
        // Reads the slider after Progress_RefreshExp has set it; "{0:0}" rounds to a whole number,
        // so 0.456 shows [46%].
        currentExpPercent.text = string.Format("[{0:0}%]", expSlider.value * 100);
        //능력치
        Refresh_Stats ();
    }
    void Refresh_Stats()
    {
        for (int i = 0; i < stats.Length; i++)
        {
            stats [i].Refresh_All ();
        }
    }

    void Refresh_SkillInfo()
    {
        for (int i = 0; i < profileSkills.Length; i++)
        {
            profileSkills [i].Refresh_SkillInfo ();
        }
    }
    void Refresh_TasksSprite ()
    {
        // Both sources feed the same sprite arrays in the order gym, home, office.
        List<HomeMenuBT> buttons = null;
        if (HomeScene.Instance != null)
        {
            buttons = HomeScene.Instance.Get_HomeMenuBTs (HOME_ROOM.GYM_ROOM);
            Refresh_TaskSprite (buttons, gymTaskSprites);
            buttons = HomeScene.Instance.Get_HomeMenuBTs (HOME_ROOM.HOME_ROOM);
            Refresh_TaskSprite (buttons, homeTaskSprites);
            buttons = HomeScene.Instance.Get_HomeMenuBTs (HOME_ROOM.OFFICE_ROOM);
            Refresh_TaskSprite (buttons, officeTaskSprites);
        } else {

            var info = new CharacterButtonInfo (ItemDB.Get_CharacterEnum ());
            Refresh_TaskSprite(info.dicGymButton.Values.ToList(), gymTaskSprites, false);
            Refresh_TaskSprite(info.dicHomeButton.Values.ToList(), homeTaskSprites, false);
            Refresh_TaskSprite(info.dicWorkButton.Values.ToList(), officeTaskSprites, false);
        }
    }
    /// <summary>
    /// Sprite i shows button i + 1, so each list needs one more entry than there are sprites and
    /// its first entry is never drawn. Locked tasks are drawn black at half opacity.
    /// </summary>
    void Refresh_TaskSprite(List<HomeMenuBT> buttons, UISprite [] sprites)
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].spriteName = buttons[i+1].Get_TaskInfo().sIcon;
            sprites[i].MakePixelPerfect();
            bool unlocked = buttons[i + 1].Get_TaskInfo().Check_TaskLevel();
            sprites [i].color = unlocked ? Color.white : new Color (0F, 0F, 0F, 0.5f);
        }
    }

    /// <summary>
    /// The same mapping as the overload above, but it reads HomeTaskInfo entries directly.
    /// </summary>
    void Refresh_TaskSprite(List<HomeTaskInfo> buttons, UISprite[] sprites, bool isNew)
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].spriteName = buttons[i + 1].sIcon;
            sprites[i].MakePixelPerfect();
            bool unlocked = buttons[i + 1].Check_TaskLevel();
            sprites[i].color = unlocked ? Color.white : new Color(0F, 0F, 0F, 0.5f);
        }
    }
    /// <summary>
    /// Every trophy is reset to "Icon_n_Disable", with n counting from 1. Each cleared boss's
    /// league then selects, from 0, the sprite to replace with its badge, so league 0 changes the
    /// first trophy.
    /// </summary>
    void Refresh_TrophySprite()
    {
        List<WorldGrandPrixBossData> bosses = curDBPack.Get_BossClearList ();
        for (int i = 0; i < trophySprites.Length; i++) 
            trophySprites [i].spriteName = string.Format ("Icon_{0}_Disable", i + 1);
        
        for (int i = 0; i < bosses.Count; i++)
        {
            int league = bosses [i].Get_League ();
            trophySprites [league].spriteName = bosses [i].Get_TropyBadgeName ();
        }
    }
    /// <summary>
    /// At level 50 or above the bar is full. Otherwise the bar shows experience past the current
    /// level's total divided by the next level's requirement: a total of 1500, a level total of
    /// 1000 and a next requirement of 2000 give 0.25.
    /// </summary>
    void Progress_RefreshExp(int level)
    {
        if (level >= 50)
        {
            expSlider.value = 1f;
            return;
        }
        LevelUpInfoData prevData = TableManager.GetInstance().Get_LevelUpInfoData(level);
        LevelUpInfoData nextData = TableManager.GetInstance().Get_LevelUpInfoData(level + 1);

        // Returns with the slider unchanged only when neither table row exists.
        if (prevData == null && nextData == null)
            return;


        int currExp = curDBPack.Get_TotalExp() - prevData.iTotalExp;
        float percent = (float)currExp / (float)nextData.iLevelUpExp;

        expSlider.value = percent;
    }

    public void Button_Close()
    {
        gameObject.SetActive(false);
    }
}
