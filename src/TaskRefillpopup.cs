/*
 * Offers to refill either action points or a task's count, paid for with 5 gems or by watching a
 * rewarded ad. Init_APRefill or Init_TaskCountRefill sets charDB and refillType and must run
 * before the popup becomes active, because Update polls charDB every frame for whether an ad
 * refill is allowed and how long remains until the next one. Both payment paths hand the refill to
 * RefillManager for the current refillType, then close the popup and save.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class TaskRefillPopup : MonoBehaviour
{
    /// <summary>
    /// These values are passed to CharacterDB to choose which refill counter and timer it reads.
    /// </summary>
    public enum RefillType
    {
        REFILL_AP = 0,
        REFILL_TASK = 1
    }

    [SerializeField]
    [Header("현지화 처리 라벨")]
    private LocalizeLabel localizeLabel = null;

    [SerializeField]
    [Header("행동력 충전 Elements")]
    private GameObject apItem = null;

    [SerializeField]
    [Header("작업 횟수 충전 Elements")]
    private GameObject taskRefillItem = null;

    [SerializeField]
    private HomeMenuBT selectRefillTask = null;

    [SerializeField]
    private HomeMenuBT prevRefillTask = null;

    [SerializeField]
    private HomeMenuBT nextRefillTask = null;

    [SerializeField]
    [Header("AD 버튼 관련")]
    private UILabel freeAdLabel = null;

    [SerializeField]
    private UILabel countDownLabel = null;

    [SerializeField]
    private GameObject adBlock = null;

    [Header("캐쉬 버튼 관련")]
    [SerializeField]
    private GameObject gemBlock = null;

    // 구입 타입
    private RefillType refillType = RefillType.REFILL_AP;

    private CharacterDB charDB = null;

    /// <summary>
    /// Performs the actual refill for both payment paths.
    /// </summary>
    private RefillManager refill = new RefillManager();

    private void Update()
    {
        // When no ad refill is allowed, the ad button is blocked and the countdown replaces the
        // free label.
        bool isAdReady = charDB.Check_CanRefill(refillType);

        adBlock.SetActive(!isAdReady);
        freeAdLabel.gameObject.SetActive(isAdReady);
        countDownLabel.gameObject.SetActive(!isAdReady);

        if (!isAdReady)
        {
            countDownLabel.text = charDB.Get_RefillLeftTime(refillType);
        }
    }

    // 행동력 충전 알림
    public void Init_APRefill()
    {
        charDB = ItemDB.Get_CharacterDB();

        localizeLabel.TextKey = 60002207;

        refillType = RefillType.REFILL_AP;
        apItem.SetActive(true);
        taskRefillItem.SetActive(false);

        Refresh_ADFillLabel();
        Refresh_ButtonBlock();

        gameObject.SetActive(true);
    }

    // 작업 횟수 충전
    public void Init_TaskCountRefill(HomeMenuBT refillTask)
    {
        charDB = ItemDB.Get_CharacterDB();

        localizeLabel.TextKey = 60002208;

        refillType = RefillType.REFILL_TASK;
        apItem.SetActive(false);
        taskRefillItem.SetActive(true);

        // Kept so that the gem and ad paths later refill this exact task; the before and after
        // previews both start from its current info.
        selectRefillTask = refillTask;
        prevRefillTask.Init_HomeTaskFill(refillTask.Get_TaskInfo());
        nextRefillTask.Init_HomeTaskFill(refillTask.Get_TaskInfo());

        Refresh_ADFillLabel();
        Refresh_ButtonBlock();
        gameObject.SetActive(true);
    }

    private void Refresh_ADFillLabel()
    {
        freeAdLabel.Progress_AddEvent();
        // The format takes the text for key 60002245 plus the remaining and maximum refills; for
        // example, 2 left out of a maximum of 3 ends in (2/3).
        freeAdLabel.Set_TextFormat(
            "{0} ({1}/{2})", 60002245,
            new List<object> { charDB.Get_LeftRefill(refillType),
                               charDB.Get_MaxRefill(refillType) });
    }

    public void Refresh_ButtonBlock()
    {
        // Uses the same cost of 5 gems as Button_SpendGem, and the check runs only when the popup
        // opens.
        bool isItemEnough = ItemDB.Check_EnoughMoneyType(
            TYPE_KEY.RESOURCE_CASH, 5);
        gemBlock.SetActive(!isItemEnough);
    }

    public void Button_Close()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        gameObject.SetActive(false);
    }

    public void Button_ADShow()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

        UnityAdsHelper.Instance.Progress_ShowRewardedAd(
            new ShowOptions() { resultCallback = Progress_ShowResult });
    }

    public void Button_SpendGem()
    {
        // Gems are charged before refilling, so a failed charge refills nothing and leaves the
        // popup open.
        if (ItemDB.Process_SpendMoneyType(TYPE_KEY.RESOURCE_CASH, 5))
        {
            switch (refillType)
            {
                case RefillType.REFILL_AP:
                    refill.Porgress_ActionPointRefill();
                    break;

                case RefillType.REFILL_TASK:
                    refill.Progress_TaskPointRefill(
                        selectRefillTask.Get_TaskInfo());
                    break;
            }

            Button_Close();
            // Saves after the refill so that the charge and the refill are stored together.
            ItemDB.Progress_Save();
        }
    }

    #region 광고 결과 콜백

    private void Progress_ShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("광고 성공.");
                switch (refillType)
                {
                    case RefillType.REFILL_AP:
                        refill.Porgress_ActionPointRefill();
                        // Records the watched ad for this refill type with CharacterDB.
                        charDB.Progress_ShowAdd(refillType);
                        Button_Close();
                        break;

                    case RefillType.REFILL_TASK:
                        refill.Progress_TaskPointRefill(
                            selectRefillTask.Get_TaskInfo());
                        charDB.Progress_ShowAdd(refillType);
                        Button_Close();
                        break;
                }
                ItemDB.Progress_Save();
                break;

            // A skipped or failed ad grants nothing and keeps the popup open.
            case ShowResult.Skipped:
                Debug.Log("광고 스킵.");
                break;

            case ShowResult.Failed:
                Debug.LogError("광고 실패.");
                break;
        }
    }

    #endregion
}
