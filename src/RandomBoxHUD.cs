using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Popup for one random box with three layouts: locked (unlock button), opening (skip buttons) and
/// finished (open button).
/// </summary>
public class RandomBoxHUD : MonoBehaviour
{
    /// <summary>
    /// 상호작용 한 랜덤박스를 캐싱하기 위한 변수
    /// </summary>
    RandomBox myRandomBox;
    /// <summary>
    /// 랜덤박스 이름을 표시할 라벨
    /// </summary>
    [SerializeField] UILabel boxName;
    /// <summary>
    /// 랜덤박스 그림을 표시할 스프라이트
    /// </summary>
    [SerializeField] UISprite boxSprite;
    /// <summary>
    /// 랜덤박스가 열리기까지 남은 시간 라벨
    /// </summary>
    [SerializeField] UILabel boxLeftTime;
    /// <summary>
    /// 젬으로 오픈할 시 젬비용 표시 라벨
    /// </summary>
    [Header("처리 버튼들")]
    [SerializeField] UILabel gemCostLabel;
    /// <summary>
    /// 광고 스킵 시 스킵 보유 개수 표시 라벨
    /// </summary>
    [SerializeField] UILabel adSkipLabel;
    /// <summary>
    /// 랜덤박스가 가지고 있는 스킵 버튼들
    /// 상자 잠금이 풀린 상태에서만 켜짐
    /// 광고, 젬으로 해당 박스 스킵 버튼
    /// </summary>
    [Header("처리 버튼들")]
    [SerializeField] GameObject skipButtons;
    /// <summary>
    /// 랜덤박스가 가지고 있는 해금 버튼
    /// 상자 잠금이 풀리지 않은 상태에서 켜짐
    /// </summary>
    [SerializeField] GameObject unlockButton;
    /// <summary>
    /// 랜덤박스가 가지고 있는 오픈 버튼
    /// 다 열린 상태에서 켜짐
    /// </summary>
    [SerializeField] GameObject openboxButton;
    /// <summary>
    /// 젬으로 열기 버튼의 오브젝트
    /// 팝업 진행 시 튜토리얼 진행도에 따라 광고 오브젝트와 교체됨
    /// </summary>
    [Header("젬으로 열기 버튼")]
    [SerializeField] GameObject gemSkipObj;
    /// <summary>
    /// 상자 잠금 해제 슬롯 부족시 막기 표시
    /// </summary>
    [Header("막기 버튼들")]
    [SerializeField] GameObject unlockBlock;
    [SerializeField] GameObject gemBlock;
    /// <summary>
    /// 광고 보유 개수 부족 시 막기 표시
    /// </summary>
    [SerializeField] GameObject adBlock;
    /// <summary>
    /// 상자 잠금 해제 슬롯에 표시할 튜토리얼 화살표 오브젝트
    /// </summary>
    [Header("튜토리얼용 화살표 Obj")]
    [SerializeField] GameObject tutoUnlockArrow;
    /// <summary>
    /// 팝업에서 튜토리얼 진행 시 광고로 진행하게하기 위해 표시할 오브젝트
    /// </summary>
    [Header("튜토리얼용 열기 해제 버튼 Obj")]
    [SerializeField] GameObject tutoOpenObj;
    /// <summary>
    /// 튜토리얼에서 진행시 버튼 방해를 없애기 위한 박스 컬라이더를 지닌 팝업의 Close 버튼
    /// </summary>
    [Header("튜토리얼용 팝업 닫기 버튼")]
    [SerializeField] UIButton closeButton;

    /// <summary>
    /// 젬으로 스킵하기 위한 비용
    /// </summary>
    int gemCost;
    /// <summary>
    /// 광고 시청에 정확한 설정 확인을 위한 변수
    /// </summary>
    ShowOptions showOptions;

    /// <summary>
    /// While a box is cached, its time, gem cost and ad count refresh every frame. Once opening
    /// finishes, the open layout is reapplied every frame.
    /// </summary>
    private void Update()
    {
        if (myRandomBox != null)
        {
            // 상자 열린 시간 갱신
            boxLeftTime.text = myRandomBox.Get_LeftSecondTime();
            // 젬으로 상자 열기 버튼 진행 시 비용
            gemCost = myRandomBox.Get_BoxOpenGemCost();
            // gemCost is refreshed every frame, so a gem skip charges the cost shown at the moment
            // of the click.
            gemCostLabel.text = gemCost.ToString();
            // 광고 시청해서 열기로 열기 버튼 진행 시 남은 광고 개수
            Refresh_ADSkipLabel();

            // 젬으로 비용이 모자를 경우 사용할 오브젝트
            gemBlock.SetActive(false);

            // 열기 끝났을 경우
            if (myRandomBox.Check_OpenFinish())
            {
                // 상자 해제 시간 표시 초기화
                boxLeftTime.text = string.Empty;
                // 상자 열기
                Init_OpenBoxSetting();
            }
        }
    }
    /// <summary>
    /// 랜덤박스 정보 팝업 진행시 초기화 함수
    /// </summary>
    /// <param name="newBox"></param>
    public void Init_RandomBox(RandomBoxObj newBox)
    {
        // 튜토리얼이 안끝났을 경우 닫기 버튼 진행 막기
        closeButton.GetComponent<BoxCollider>().enabled = ItemDB.Check_TutorialFinished_All();
        // AUdio 재생 오버헤드 감속을 위해 한번만 재생해주는 함수 호출
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        // 팝업 비활성화
        gameObject.SetActive(false);
        // 해당 박스 상호작용 포인트 캐싱
        myRandomBox = newBox.Get_RandBox();
        // 해당 랜덤 박스 이름 표시
        boxName.TextKey = myRandomBox.Get_BoxID();
        // 해당 랜덤 박스 해금 시간 표시
        boxLeftTime.text = myRandomBox.Get_LeftSecondTime();
        // 해당 랜덤 박스 스프라이트 표시
        boxSprite.spriteName = TableManager.Get_BoxSprite(myRandomBox.Get_BoxID());
        // 해당 랜덤박스 팝업 위치 지정
        this.transform.localPosition = Get_CountPosition();

        // 해당 박스가 열기가 다 됐을경우
        if (myRandomBox.Check_OpenFinish())
        {
            // The finished check comes first, so a finished box gets the open layout whatever
            // Check_IsOpening reports.
            Init_OpenBoxSetting();
        }
        // 해당 박스가 해금 진행중일 경우
        else if (myRandomBox.Check_IsOpening())
        {
            Init_SkipSetting();
        }
        // 해당 박스가 해금 전 일경우
        else
        {
            Init_UnlockSetting();
        }

        // 홈 화면 화살표 숨기기
        HomeScene.Instance.SetArrowHide();
        // 팝업 활성화
        gameObject.SetActive(true);
    }

    public void OpenBox()
    {
        Button_Close();
        HomeScene.Instance.OpenBox();
    }
    /// <summary>
    /// 해당 랜덤박스의 순서에 따른 위치 변경
    /// </summary>
    /// <returns></returns>
    private Vector3 Get_CountPosition()
    {
        // Position follows the box's slot index 0 to 4; slot 2, for example, sits at y 147. Any
        // other index puts the popup at the origin.
        int boxIndex = ItemDB.Get_CharacterDB().Get_RandomBoxIndex(myRandomBox);
        switch (boxIndex)
        {
            case 0:
                return new Vector3(31f, 5f, 0f);
            case 1:
                return new Vector3(31f, 76f, 0f);
            case 2:
                return new Vector3(31f, 147f, 0f);
            case 3:
                return new Vector3(31f, 235f, 0f);
            case 4:
                return new Vector3(31f, 283f, 0f);
        }
        return Vector3.zero;
    }
    /// <summary>
    /// 해당 랜덤박스를 해금하기 전 세팅
    /// </summary>
    private void Init_UnlockSetting()
    {
        // 버튼들 끄기
        skipButtons.SetActive(false);
        // 해당 이벤트 오브젝트 켜기
        unlockButton.SetActive(true);
        // 버튼들 끄기
        openboxButton.SetActive(false);
        // The unlock button is covered when the container reports that no unlock slot is free.
        bool canUnlock = ItemDB.Get_CharacterDB().randomBoxContainer.Check_CanUnlock();
        unlockBlock.SetActive(!canUnlock);
        // 튜토리얼 화살표 진행 여부에 따른 활성화
        tutoUnlockArrow.SetActive(!ItemDB.Check_TutorialFinished_All());
    }
    /// <summary>
    /// 해당 랜덤박스가 해금 진행중일 경우 세팅
    /// </summary>
    private void Init_SkipSetting()
    {
        // 해당 이벤트 오브젝트 켜기
        skipButtons.SetActive(true);
        // 버튼들 끄기
        unlockButton.SetActive(false);
        openboxButton.SetActive(false);

        // 튜토리얼 중에는 광고보기로 끝나게하기
        if (!ItemDB.Check_TutorialFinished_All())
        {
            // During the tutorial, the tutorial open object replaces the gem skip and the ad
            // button is blocked, leaving only the tutorial path.
            tutoOpenObj.SetActive(true);
            gemSkipObj.SetActive(false);
            adBlock.SetActive(true);
        }
        else
        {
            // 튜토리얼 헀을 때 광고 보기
            tutoOpenObj.SetActive(false);
            gemSkipObj.SetActive(true);
            // The ad skip is blocked once no box skips are left, that is at zero or below.
            adBlock.SetActive(ItemDB.Get_CharacterDB().Get_BoxSkipLeft() <= 0);
        }
        
    }
    /// <summary>
    /// 해당 랜덤박스가 해금이 완료 됐을 경우
    /// </summary>
    private void Init_OpenBoxSetting()
    {
        // 버튼들 끄기
        skipButtons.SetActive(false);
        // 버튼들 끄기
        unlockButton.SetActive(false);
        // 해당 이벤트 오브젝트 켜기
        openboxButton.SetActive(true);
    
        bool canUnlock = ItemDB.Get_CharacterDB().randomBoxContainer.Check_CanUnlock();
        unlockBlock.SetActive(!canUnlock);
        // 튜토리얼 화살표 진행 여부에 따른 활성화
        tutoUnlockArrow.SetActive(!ItemDB.Check_TutorialFinished_All());
    }
    /// <summary>
    /// 광고 보기로 스킵 시 남은 횟수
    /// </summary>
    private void Refresh_ADSkipLabel()
    {
        // Shows the localized prefix followed by the number of ad skips left.
        adSkipLabel.text = string.Format("{0} {1}", TableManager.GetInstance().Get_LocalizationText(60002239), ItemDB.Get_CharacterDB().Get_BoxSkipLeftCount());
    }
    /// <summary>
    /// 광고 보기로 해금 시간 스킵
    /// </summary>
    private void Progress_ADSkip()
    {
        // The box is only shortened when the helper calls back RewardBasedVideo_OnAdRewarded.
        UnityAdsHelper.Instance.Progress_ShowBoxTimeAD(RewardBasedVideo_OnAdRewarded);
    }
    /// <summary>
    /// 젬으로 해금 시간 스킵
    /// 비용 젬
    /// </summary>
    private void Progress_GemSkip()
    {
        // 젬이 모자라지 않다면
        if (ItemDB.Check_EnoughMoneyType(TYPE_KEY.RESOURCE_CASH, gemCost))
        {
            // 젬 사용
            ItemDB.Process_SpendMoneyType(TYPE_KEY.RESOURCE_CASH, gemCost);
            // 100000분 뒤 해금으로 변경(스킵)
            myRandomBox.Set_Minutes(100000f);
            // 팝업 닫기
            Button_Close();
            // 진행사항 저장 확인
            ItemDB.Progress_Save();
            // The save comes after the gem spend and Set_Minutes, so both are stored before the
            // dialog reopens.
            HomeScene.Instance.OpenRandBoxDlg();
        }
        // 젬이 모자랄 경우
        else
        {
            // With too few gems, the require popup is opened first and this popup is then closed.
            HomeScene.Instance.Init_GemRequirePopup();
            // 팝업 닫기
            Button_Close();
        }
    }
    /// <summary>
    /// 해금 진행
    /// </summary>
    private void Progress_UnLock()
    {
        CharacterDB charDB = ItemDB.Get_CharacterDB();
        // The box starts opening before the home refresh and the save, so both see the new state.
        charDB.randomBoxContainer.Process_OpeningBox(myRandomBox);
        // 정보 새로고침
        HomeScene.Instance.Progress_RefreshBoxInfo();
        // 팝업 닫기
        Button_Close();
        // 진행사항 저장 확인
        ItemDB.Progress_Save();
        HomeScene.Instance.OpenRandBoxDlg();
    }
    /// <summary>
    /// 인게임 광고(UnityAds) 관련 코드 내장인 비디오 광고 시청 완료시 호출되는 이벤트
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RewardBasedVideo_OnAdRewarded(object sender, GoogleMobileAds.Api.Reward e)
    {
        // 광고 보유 회수 수정
        ItemDB.Get_CharacterDB().Progress_ShowBoxSkipAD();
        // 60분 뒤 해금으로 변경(스킵)
        myRandomBox.Set_Minutes(60f);

        // Volume is set back to full after the reward is applied.
        AudioListener.volume = 1f;
    }

    private void Progress_ShowResult(ShowResult result)
    {
        // One ad use is counted for every result; only Finished sets the box to 60 minutes.
        ItemDB.Get_CharacterDB().Progress_ShowBoxSkipAD();
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("광고 성공.");
                // 성공 보상
                myRandomBox.Set_Minutes(60f);
                break;
            case ShowResult.Skipped:
                Debug.Log("광고 스킵.");
                break;
            case ShowResult.Failed:
                Debug.LogError("광고 실패.");
                break;
        }

        Button_Close();
    }
    /// <summary>
    /// 팝업 닫기 버튼
    /// </summary>
    public void Button_Close()
    {
        // The guard keeps repeated closes from replaying the click and arrow state.
        if(gameObject.activeSelf)
        {
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
            HomeScene.Instance.SetArrowState();
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 젬으로 열기 버튼
    /// </summary>
    public void Button_GemSkip()
    {
        Progress_GemSkip();
    }
    /// <summary>
    /// 광고로 열기 버튼
    /// </summary>
    public void Button_ADSkip()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        Progress_ADSkip();
    }
    /// <summary>
    /// 튜토리얼에서 열기 버튼
    /// </summary>
    public void Button_TutorialOpen()
    {
        // Works only before the tutorial is finished; afterwards the button does nothing.
        if (!ItemDB.Check_TutorialFinished_All())
        {
            // 100000분 뒤 해금으로 변경(스킵)
            myRandomBox.Set_Minutes(100000f);
            Button_Close();
        }
    }
    /// <summary>
    /// 상자 해금 버튼
    /// </summary>
    public void Button_UnLock()
    {
        Progress_UnLock();
    }
}
