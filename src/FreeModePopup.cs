using UnityEngine;
using ProjectDefine;
using UnityEngine.Advertisements;

//프리모드 팝업은 스토리팝업의 자녀가 아니다(시나리오 체인 X)다를 경우도 있으니 참고.
public class FreeModePopup : MonoBehaviour
{
    [SerializeField] private UILabel bestRecord;
    [SerializeField] private GameObject consumablePopup;

    [Header("프리모드 AD 관련 처리")]
    // 광고 사용시 보일 문구
    [SerializeField] private GameObject adStart;
    [SerializeField] private UILabel noneAdStartLabel;
    [SerializeField] private GameObject freeModeLock;
    [Header("프리모드 첫 튜토리얼")]
    [SerializeField] private GameObject fistTuto;

    [SerializeField] private GameObject freeMode20Lock;

    private CharacterDB charDB;
    // 리워드 광고 시청 성공했는지 체크
    private bool canPlay;

    public void Init_JusrRacePopup()
    {
        charDB = ItemDB.Get_CharacterDB();
        gameObject.SetActive(true);

        bestRecord.text = $"[{ItemDB.Get_CharacterDB().Get_FreeModeRecord()}]";

        // Both lock overlays share the level-20 threshold used by Button_Start.
        freeModeLock.SetActive(ItemDB.Get_CharacterLv() < 20 ? true : false);
        freeMode20Lock.SetActive(ItemDB.Get_CharacterLv() < 20 ? true : false);

        // The tutorial shows only on the first open, because the flag is cleared right after it is
        // read.
        fistTuto.SetActive(ItemDB.Get_UserData().firstFreeMode ? true : false);
        ItemDB.Get_UserData().firstFreeMode = false;

        // The ad prompt and the free-count label are exclusive: one shows while free starts
        // remain, the other when none do.
        adStart.SetActive(!charDB.Check_LeftFreeModeCount());
        noneAdStartLabel.gameObject.SetActive(charDB.Check_LeftFreeModeCount());    // 남은 횟수가 있다면 표시.

        noneAdStartLabel.text = $"{TableManager.GetInstance().Get_LocalizationText(60002327)} {charDB.Get_FreeModeLeftCount()}/{5}";
        noneAdStartLabel.trueTypeFont = TableManager.GetInstance().Get_FontData();  // 폰트 이슈.
    }

    //--------------------------------- 버튼 연결 ---------------------------------

    public void Button_Close()
    {
        // 귀속템 팝업이 켜져있으면 모두 안켜며
        if (consumablePopup.activeSelf)
        {
            Button_CounsumableClose();
            return;
        }

        // 스테이지 화면 잠금 해제
        HomeScene.Instance.ScreenLock = false;
        // Unlocks the stage screen and clears the pending map so no free-ride map is carried over.
        HomeScene.Instance.SetNexRaceMap = null;
        gameObject.SetActive(false);
    }


    public void Button_Start()
    {
        // 레벨 체크
        if (ItemDB.Get_CharacterLv() < 20)
            return;

        // Reset on every press, so an earlier result doesn't carry over.
        canPlay = false;

        // A free start is used up before the race starts.
        if (charDB.Check_LeftFreeModeCount() == true)
        {
            // 횟수 차감
            charDB.Progress_FreeModeCountReduce();
            canPlay = true;
        }
        else
        {
            // The ad's result comes when it closes, after this press: Progress_ShowResult starts the
            // race then.
            UnityAdsHelper.Instance.Progress_ShowRewardedAd(new ShowOptions { resultCallback = Progress_ShowResult });
            return;
        }

        // 준비 성공 조건
        if (canPlay == true)
        {
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

            // 스테이지 시작
            HomeScene.Instance.Progress_StartJustRace();
            // 맵이동을 해당 스테이지로 설정
            HomeScene.Instance.SetNexRaceMap = "World_10";
        }
    }

    public void Button_CounsumableClose()
    {
        consumablePopup.gameObject.SetActive(false);
    }

    // 광고 상황별 처리
    void Progress_ShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("광고 성공.");

                // 광고 시청 완료
                canPlay = true;
                SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
                HomeScene.Instance.Progress_StartJustRace();
                HomeScene.Instance.SetNexRaceMap = "World_10";
                break;

            case ShowResult.Skipped:
                Debug.Log("광고 스킵.");

                // 준비 실패
                canPlay = false;
                break;

            case ShowResult.Failed:
                Debug.LogError("광고 실패.");

                // 준비 실패
                canPlay = false;
                break;
        }
    }
}
