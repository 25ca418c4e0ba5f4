/*
 * A profile popup with five panels (info, mailbox, achievements, statistics and options) switched
 * by button handlers. Each handler plays the click sound, closes the other four panels and
 * refreshes its own, so only the chosen panel stays open. Show_ProfilePopup activates the popup,
 * sets the new-mail and new-achievement markers from the character record, and opens the info
 * panel through Button_Info.
 */
using UnityEngine;

public class ProfilePopup : MonoBehaviour
{
    #region [ 새로운 정보 표시 ]
    [Header("새로운 정보 표시")]
    [SerializeField] private GameObject newMail;
    [SerializeField] private GameObject newAchievement;
    #endregion

    #region [ 프로필 팝업 필드 할당 부분 ]
    [Header("프로필 팝업 필드 할당 부분")]
    [SerializeField] private ProfileInfo profileInfo;                   //포트레이트 정보
    [SerializeField] private ProfileMailBox profileMailBox;             //메일함
    [SerializeField] private ProfileAchievement profileAchievement;     //업적 (호객)
    [SerializeField] private ProfileStatistics profileStatistics;       //업적 (통계)
    [SerializeField] private ProfileOption profileOption;               //설정
    [SerializeField] private UIToggle infoToggle;                       //토글 스크립트
    #endregion

    //프로필 팝업 업토
    public void Show_ProfilePopup() {
        //프로필 팝업 활성화
        this.gameObject.SetActive(true);

        //초상화가 켜질 때 새로운 정보 확인 및 표시
        newMail.SetActive(ItemDB.Get_CharacterDB().Check_NewMail());
        newAchievement.SetActive(ItemDB.Get_CharacterDB().Check_NewAchievement());

        //스탯 탭으로 초기화
        Button_Info();
    }

    #region [ 버튼 이벤트 ]
    // 팝업 프로필 버튼
    public void Button_Info() {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

        infoToggle.Start();
        // Marks the info tab's toggle as selected, so the highlighted tab matches the panel opened
        // below.
        infoToggle.Set(true, false);

        profileMailBox.Button_Close();
        profileAchievement.Button_Close();
        profileStatistics.Button_Close();
        profileOption.Button_Close();

        profileInfo.Refresh_Popup();
    }

    // 팝업 메일함 버튼
    public void Button_MailBox() {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

        profileInfo.Button_Close();
        profileAchievement.Button_Close();
        profileStatistics.Button_Close();
        profileOption.Button_Close();
        
        profileMailBox.Refresh_Popup();
        // This clears only the popup's own marker. The portrait's marker follows Check_NewMail by
        // itself each frame.
        newMail.SetActive(false);
    }

    // 팝업 업적 버튼
    public void Button_Achievement() {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

        profileInfo.Button_Close();
        profileStatistics.Button_Close();
        profileOption.Button_Close();
        profileMailBox.Button_Close();
        
        profileAchievement.Refresh_Popup();
        // As with mail, only this popup's achievement marker is hidden here.
        newAchievement.SetActive(false);
    }

    // 통계 버튼
    public void Button_Statistics()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

        profileInfo.Button_Close();
        profileAchievement.Button_Close();
        profileOption.Button_Close();
        profileMailBox.Button_Close();

        // The statistics and options tabs leave both markers as they are.
        profileStatistics.Refresh_Popup();
    }

    public void Button_Option()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

        profileInfo.Button_Close();
        profileStatistics.Button_Close();
        profileAchievement.Button_Close();
        profileMailBox.Button_Close();

        profileOption.Refresh_Popup();
    }

    // 팝업 닫기 버튼
    public void Button_Close() {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

        // Hides the whole popup but does not close the open panel. The next Show_ProfilePopup
        // switches back to the info panel anyway.
        this.gameObject.SetActive(false);
    }
    #endregion
}
