/*
 * A home-screen portrait that shows the player's portrait, name, trophy badge, level and
 * experience bar, plus the new-mail and new-achievement markers. Init_Portrait stores the
 * CharacterDB that Update reads every frame, so it has to run before the first Update. Each frame,
 * the markers and level text are read again from that record, and the experience bar eases toward
 * the progress through the current level.
 */
using UnityEngine;

public class HomePortrait : MonoBehaviour
{
    #region [ 캐릭터 정보 ]
    [Header("캐릭터 정보")]
    [SerializeField] private UISprite characterSprite;      //캐릭터 초상화
    [SerializeField] private UILabel characterName;         //캐릭터 이름   
    [SerializeField] private UISprite playerBadge;          //플레이어 뱃지
    #endregion

    #region [ 레벨 업 경험치 ]
    [SerializeField] private UILabel lvLabel;        //레벨.
    [SerializeField] private UISlider expSlider;     //경험치
    #endregion

    #region [ 새로운 알림 팝업 ]
    [Header("새로운 메일")]
    [SerializeField] private TweenScale mailTween;
    [SerializeField] private GameObject newMail;
     
    [Header("새로운 업적")]
    [SerializeField] private TweenScale achievementTween;
    [SerializeField] private GameObject newAchievement;
    #endregion

    [SerializeField] private ProfilePopup profilePopup;

    private CharacterDB curDBPack;


    // 포트레이트 초기화
    public void Init_Portrait(CharacterDB characterDB) {        
        curDBPack = characterDB;
       
        characterSprite.spriteName  = GlobalDataManager.Get_PortraitString();
        characterName.TextKey = GlobalDataManager.Get_CharacterNameKey();
       
        // The badge is set only here, not in Update. It reads the record from ItemDB rather than
        // curDBPack.
        Refresh_Badge();
    }

    private void Update()
    {
        // 새 알림, 레벨, 경험치 갱신
        Progress_NewAchievement();
        Progress_NewMail();

        lvLabel.text = string.Format("Lv.{0}",curDBPack.Get_LevelString());
        Progress_RefreshExp(curDBPack.Get_Level());
    }

    // 메일 갱신
    private void Progress_NewMail() {
        // The tween and the marker are both driven from Check_NewMail every frame, so they follow
        // the mail state without any explicit event.
        mailTween.enabled = curDBPack.Check_NewMail();
        newMail.SetActive(curDBPack.Check_NewMail());
    }

    // 업적 갱신
    private void Progress_NewAchievement() {
        achievementTween.enabled = curDBPack.Check_NewAchievement();
        newAchievement.SetActive(curDBPack.Check_NewAchievement());
    }

    // 경험치 슬라이더 수치 초기화
    public void Init_ExpSlider(float value) {
        expSlider.value = value;
    }

    // 경험치 슬라이더 갱신
    private void Progress_RefreshExp(int level)
    {
        // From level 50 on, the bar is shown full and no table lookup is made.
        if (level >= 50)
        {
            expSlider.value = 1f;
            return;
        }

        LevelUpInfoData curLevelInfo =TableManager.GetInstance().Get_LevelUpInfoData(level);
        LevelUpInfoData nextLevelInfo = TableManager.GetInstance().Get_LevelUpInfoData(level + 1);
        // If either level row is missing, the bar keeps its current value for this frame.
        if (curLevelInfo == null || nextLevelInfo == null)
        {
            return;
        }

        //현재 레벨에서 나의 누적 경험치
        int currExp = curDBPack.Get_TotalExp() - curLevelInfo.iTotalExp;
        
        //필요 경험치
        float expPercent = (float)currExp / (float)nextLevelInfo.iLevelUpExp;

        // Worked example: with 1300 total exp, 1000 cumulative at the current level, and 600
        // needed for the next, the fraction is 300 / 600 = 0.5.
        Progress_ExpSlide(expPercent);
    }

    // 경험치 슬라이드 갱신
    private void Progress_ExpSlide(float fCurExpPercent)
    {
        // A bar that has passed 0.999 restarts at 0. Together with the branch below that eases
        // toward 1, this makes a level-up fill the old bar, wrap around, then climb to the new,
        // lower fraction.
        if (expSlider.value > 0.999f) { 
            expSlider.value = 0f;
        }

        if (expSlider.value != fCurExpPercent) {
            if (expSlider.value < fCurExpPercent) {
                // Each frame closes Time.deltaTime * 5 of the remaining gap, about 0.083 at 60
                // fps. Going from 0.2 toward 0.6, the next value is about 0.233.
                expSlider.value = Mathf.Lerp(expSlider.value, fCurExpPercent, Time.deltaTime * 5f);
            }
            else if(fCurExpPercent < expSlider.value) {
                expSlider.value = Mathf.Lerp(expSlider.value, 1, Time.deltaTime * 5f);
            }
        }
    }

    // 뱃지 텍스트 갱신
    private void Refresh_Badge()
    {
        CharacterDB characterDB = ItemDB.Get_CharacterDB();
        WorldGrandPrixBossData bossData = characterDB.Get_LastBossClearData();
        string badgeName = "Icon_1_Disable";     //기본 비활성화 트로피 뱃지 이미지이름

        if (bossData != null)
        {
            badgeName = bossData.Get_TropyBadgeName();
        }
        playerBadge.spriteName = badgeName;
    }

    // 포트레이트 클릭 시 프로필 팝업 표시
    public void Button_PortraitPopup()
    {
        //튜토리얼 완료 전에는 차단
        if (!ItemDB.Check_TutorialFinished_All()) {
            return;
        }

        if (HomeScene.Instance != null) {
            if (HomeScene.Instance.Check_ScreenLock()) {
                return;
            }

            HomeScene.Instance.Progress_ShowProfilePopup();
        }
    }
}
