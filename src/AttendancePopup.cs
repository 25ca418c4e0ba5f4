using UnityEngine;
using UnityEngine.Advertisements;
/// <summary>
/// Shows the current week's attendance slots and, each time it opens, mails that day's reward and
/// then advances attendance.
/// </summary>
public class AttendancePopup : MonoBehaviour
{
    /// <summary>
    /// 연속접속 아이템 배열
    /// </summary>
    [Header("연속접속 아이템들")]
    [SerializeField] AttendanceItem[] attendanceItems;
    /// <summary>
    /// 14일 보상 설명 라벨
    /// </summary>
    [SerializeField] UILabel attendanceDescription;
    /// <summary>
    /// ItemDB 캐릭터 DB 캐싱용
    /// </summary>
    CharacterDB charDB;
    /// <summary>
    /// 연속출석 보상 모음 
    /// </summary>
    Attendance attendanceInfo = new Attendance();

    /// <summary>
    /// 팝업이 열릴 시 초기화 함수
    /// </summary>
    public void Init_Popup()
    {
        // 캐릭터 DB 캐싱
        charDB = ItemDB.Get_CharacterDB();
        // 현재 주차
        int week = charDB.Get_AttendanceWeek();
        // 현재 날짜
        int day = charDB.Get_AttendanceDay();
        // 제일 마지막 아이템 드랍타입에 따른 설정
        Progress_LastDaySetup(week);

        // Slot index is compared with the zero-based day: earlier slots show as obtained, the
        // current one as starting, and later ones as not yet obtained.
        for (int i = 0; i < attendanceItems.Length; i++)
        {
            // 현재 날짜가 아직 안온 경우
            if(day < i)
            {
                attendanceItems[i].Set_ObtainFalse();
            }
            // 현재 날짜보다 이전인 경우
            else if(day > i)
            {
                attendanceItems[i].Set_Obtained();
            }
            // 현재 날짜인 경우
            else if(day == i)
            {
                attendanceItems[i].Set_ObtainStart();
            }
        }
        // Days 0 to 5 mail the single reward in column day. From day 6 on, the last slot uses both
        // columns 6 and 7, so both are mailed and no column past 7 is read.
        if(day < 6)
        {
            charDB.Progress_ObtainMail(attendanceInfo.attendanceInfo[week, day], 60002266);
        }
        else
        {
            charDB.Progress_ObtainMail(attendanceInfo.attendanceInfo[week, 6], 60002266);
            charDB.Progress_ObtainMail(attendanceInfo.attendanceInfo[week, 7], 60002266);
        }
        // Runs after the mails, so the rewards use the day read before attendance advances.
        charDB.Progress_NewDayAttendance();

        // 비활성화 되어있던 팝업 열기
        gameObject.SetActive(true);
    }
    /// <summary>
    /// Column 6 of the week decides how the last slot is drawn. Any ID not listed here leaves that
    /// slot and the description label unchanged.
    /// </summary>
    private void Progress_LastDaySetup(int week)
    {
        // ALREADY : 아이템 아이디가 들어가 있는 테이블
        // BOX : 박스 키가 들어가 있는 테이블
        int itemID = attendanceInfo.attendanceInfo[week, 6];
        switch (itemID)
        {
            // 테이블 타입 ALREADY
            case 42010001:
                attendanceItems[6].Init_SetShow(itemID, attendanceInfo.attendanceInfo[week, 7]);
                attendanceDescription.TextKey = 60002234;
                break;
            case 42010003:
                attendanceItems[6].Init_SetShow(itemID, attendanceInfo.attendanceInfo[week, 7]);
                attendanceDescription.TextKey = 60002234;
                break;
            case 42010004:
                attendanceItems[6].Init_SetShow(itemID, attendanceInfo.attendanceInfo[week, 7]);
                attendanceDescription.TextKey = 60002234;
                break;
            // 테이블 타입 BOX
            case 10800005:
                attendanceItems[6].Init_BoxShow();
                attendanceDescription.TextKey = 60002235;
                break;
        }
    }
    /// <summary>
    /// 팝업 닫기 버튼
    /// </summary>
    public void Button_Close()
    {
        gameObject.SetActive(false);
        // The monthly event is started only after this popup closes, so it always follows
        // attendance.
        HomeScene.Instance.Init_MonthEvent();
    }
}
