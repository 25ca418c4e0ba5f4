/*
 * Runs an in-game shop popup with three tabs: gems bought with real money through Unity IAP, gold
 * bought with gems, and boxes bought with currency or earned by watching rewarded ads. Start
 * registers the store products, OnInitialized stores the controller, and from then on Progress_Buy
 * starts gem purchases that ProcessPurchase delivers. Init_CashShop or MustShowShop must open the
 * popup before Update runs, because they set charDB and Update reads it every frame. The isPurch
 * flag is shared by the purchase paths: a purchase sets it, and closing the popup while it is
 * false shows one non-rewarded ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public class CashShopPopup : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Both are set only in OnInitialized, and Check_Initialized needs both to be non-null before
    /// any purchase can start.
    /// </summary>
    private IStoreController storeController;
    private IExtensionProvider extensionProvider;

    [SerializeField]
    [Header("팝업 중단 토글")]
    private UIToggle gemToggle = null;
    [SerializeField]
    private UIToggle goldToggle = null;
    [SerializeField]
    private UIToggle boxToggle = null;

    [Header("구매 아이템 리스트 패널")]
    [SerializeField]
    private GameObject goldPanel = null;
    [SerializeField]
    private GameObject gemPanel = null;
    [SerializeField]
    private GameObject boxPanel = null;

    [Header("GEM 구매 표시를 위한 가격라벨")]
    [SerializeField]
    private UILabel[] gemLabel = null;

    [SerializeField]
    [Header("결제 확인 패널")]
    private PurchedPopup purchedPopup = null;

    [Header("박스 정보 패널")]
    [SerializeField]
    private RandomBoxRatingPopup ratingPopup = null;

    [Header("광고 박스 정보 필드")]
    [SerializeField]
    private GameObject newBox = null;
    [SerializeField]
    private GameObject newAdBox = null;
    [SerializeField]
    private UILabel timerLabel = null;
    [SerializeField]
    private GameObject adSpriteObj = null;

    // 캐릭터 정보
    private CharacterDB charDB = null;

    [Header("막기 패널")]
    [SerializeField]
    private List<GameObject> goldDisablePanel = new List<GameObject>();
    /// <summary>
    /// Refresh_BoxPanel hides entries from index 1 on, so the object at index 0 keeps whatever
    /// state it already has.
    /// </summary>
    [SerializeField]
    private List<GameObject> boxDisablePanel = new List<GameObject>();

    [Header("네트워크 로딩 패널")]
    [SerializeField]
    private GameObject loadingPanel = null;

    private void Start()
    {
        // Closes the purchase confirmation popup so that it is hidden when the shop first starts.
        purchedPopup.Button_Close();

        // Initialization runs only while no controller has arrived; Init_Purchasing repeats the
        // check itself.
        if (storeController == null)
        {
            Init_Purchasing();
        }

        // Each visit starts with no purchase, so closing without buying anything triggers the
        // non-rewarded ad.
        isPurch = false;
    }

    private void Update()
    {
        // The loading panel stays visible until the store reports that it is initialized, and
        // nothing in this class shows it again.
        if (Check_Initialized())
        {
            loadingPanel.SetActive(false);
        }

        // Check_FreeBoxTimer switches the free-box display: when it is false, the countdown label
        // shows Get_FreeBoxTimer's text; when it is true, the ad icon and both new-box markers
        // show instead.
        timerLabel.gameObject.SetActive(!charDB.Check_FreeBoxTimer());
        adSpriteObj.SetActive(charDB.Check_FreeBoxTimer());

        if (!charDB.Check_FreeBoxTimer())
        {
            timerLabel.text = charDB.Get_FreeBoxTimer();
        }

        newBox.SetActive(charDB.Check_FreeBoxTimer());
        newAdBox.SetActive(charDB.Check_FreeBoxTimer());
    }

    // 캐시샵 초기화
    public void Init_CashShop(int i)
    {
        // Refuses to open while the home scene's screen lock is on; when no HomeScene instance
        // exists, the shop opens anyway.
        if (HomeScene.Instance != null && HomeScene.Instance.Check_ScreenLock())
        {
            return;
        }

        gameObject.SetActive(true);
        isPurch = false;
        // Tab codes are 1 for gold, 2 for gems and 3 for boxes; any other value opens the popup
        // without switching tabs.
        switch (i)
        {
            // 골드는 1번
            case 1:
                Button_Gold();
                break;

            // 젬은 2번
            case 2:
                Button_Gem();
                break;

            // 뽑기는 3번
            case 3:
                Button_Box();
                break;
        }

        // This is assigned after the tab switch; Update and Progress_ShowResult both depend on it.
        charDB = ItemDB.Get_CharacterDB();
    }

    /// <summary>
    /// Works like Init_CashShop but ignores the screen lock and leaves isPurch as it was, so a
    /// purchase made earlier still suppresses the closing ad.
    /// </summary>
    public void MustShowShop(int i)
    {
        gameObject.SetActive(true);
        switch (i)
        {
            // 골드는 1번
            case 1:
                Button_Gold();
                break;

            // 젬은 2번
            case 2:
                Button_Gem();
                break;

            // 뽑기는 3번
            case 3:
                Button_Box();
                break;
        }

        charDB = ItemDB.Get_CharacterDB();
    }

    #region 과금처리 인터페이스

    private bool Check_Initialized()
    {
        return storeController != null && extensionProvider != null;
    }

    public void Init_Purchasing()
    {
        // Guards against building and initializing the store a second time.
        if (Check_Initialized()) { return; }

        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);

        Init_Product(builder);
    }

    /// <summary>
    /// Each product has one shared id, which Google Play uses as it is and which maps to a separate
    /// App Store id; ProcessPurchase switches on the shared id, so buying DM_Gem120 on iOS arrives
    /// as gem120.
    /// </summary>
    private void Init_Product(ConfigurationBuilder builder)
    {
        builder.AddProduct(
            "gem40", ProductType.Consumable,
            new IDs
            {
                {"gem40", GooglePlay.Name},
                {"DM_Gem40", AppleAppStore.Name},
            });

        builder.AddProduct(
            "gem120", ProductType.Consumable,
            new IDs
            {
                {"gem120", GooglePlay.Name},
                {"DM_Gem120", AppleAppStore.Name},
            });

        builder.AddProduct(
            "gem280", ProductType.Consumable,
            new IDs
            {
                {"gem280", GooglePlay.Name},
                {"DM_Gem280", AppleAppStore.Name},
            });

        builder.AddProduct(
            "gem640", ProductType.Consumable,
            new IDs
            {
                {"gem640", GooglePlay.Name},
                {"DM_Gem640", AppleAppStore.Name},
            });

        builder.AddProduct(
            "gem1800", ProductType.Consumable,
            new IDs
            {
                {"gem1800", GooglePlay.Name},
                {"DM_Gem1800", AppleAppStore.Name},
            });

        builder.AddProduct(
            "month1", ProductType.Consumable,
            new IDs
            {
                {"month1", GooglePlay.Name},
                {"DM_Month", AppleAppStore.Name},
            });

        // Initialization is asynchronous: the result arrives later through OnInitialized or
        // OnInitializeFailed on this object.
        UnityPurchasing.Initialize(this, builder);
    }

    public void Refresh_BoxPanel()
    {
        for (int k = 1; k < boxDisablePanel.Count; k++)
        {
            boxDisablePanel[k].SetActive(false);
        }
    }

    public void Refresh_GoldPanel()
    {
        for (int k = 0; k < goldDisablePanel.Count; k++)
        {
            goldDisablePanel[k].SetActive(false);
        }
    }

    /// <summary>
    /// Starts a real-money purchase, and does nothing when the store is not ready or the id is
    /// unknown or unavailable; the outcome arrives in ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    private void Progress_Buy(string productID)
    {
        if (Check_Initialized())
        {
            Product product = storeController.products.WithID(productID);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(3);

                storeController.InitiatePurchase(product);
            }
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    /// <summary>
    /// Grants gems by product id and shows the confirmation with that pack's image and amount; for
    /// example, gem280 adds 280 cash and uses image_gem_3.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        switch (args.purchasedProduct.definition.id)
        {
            case "gem40":
                ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_CASH, 40, false);
                purchedPopup.Init_GemPurched("image_gem_1", 40);
                break;

            case "gem120":
                ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_CASH, 120, false);
                purchedPopup.Init_GemPurched("image_gem_2", 120);
                break;

            case "gem280":
                ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_CASH, 280, false);
                purchedPopup.Init_GemPurched("image_gem_3", 280);
                break;

            case "gem640":
                ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_CASH, 640, false);
                purchedPopup.Init_GemPurched("image_gem_4", 640);
                break;

            case "gem1800":
                ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_CASH, 1800, false);
                purchedPopup.Init_GemPurched("image_gem_5", 1800);
                break;
        }

        // An id that matches no case, such as month1, grants nothing here but still counts as a
        // purchase and is reported as Complete.
        isPurch = true;

        // Complete tells Unity IAP that the purchase has been consumed, so it is not delivered
        // again.
        return PurchaseProcessingResult.Complete;
    }
    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
    }

    // 초기화 할 때 호출
    public void OnInitialized(IStoreController controller,
                                    IExtensionProvider extensions)
    {
        storeController = controller;
        extensionProvider = extensions;
    }

    #endregion

    #region 골드, 젬, 상자 탭 구매 처리

    // 결제 확인창 뛰우고, 결제처리
    public void Progress_GoldPurch(GoldProduct goldProduct)
    {
        // Gems are charged first, and gold is added only when the charge succeeds, so a failed
        // charge changes nothing.
        if (ItemDB.Process_SpendMoneyType(TYPE_KEY.RESOURCE_CASH,
                                        goldProduct.gemCost))
        {
            ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_GOLD,
                                            goldProduct.goldObtain, false);

            Refresh_GoldPanel();

            // 구매았으면 멈출거 멈추기
            Set_Purch();
        }
    }

    public void Progress_BoxPurch(BoxProduct boxProduct)
    {
        // 광고 상자인가?
        if (boxProduct.costType == TYPE_KEY.COST_AD)
        {
            // Ad boxes cost nothing here, and the random box is granted directly.
            ItemDB.Process_ObtainRandomBox(boxProduct.boxID);

            Refresh_BoxPanel();

            // 구매했으면 멈출거 멈추기
            Set_Purch();
        }
        else if (ItemDB.Process_SpendMoneyType(boxProduct.costType, boxProduct.cost))
        {
            // A paid box is delivered through Progress_ObtainMail with the box id and the key
            // 60002311.
            ItemDB.Get_CharacterDB().Progress_ObtainMail(boxProduct.boxID,
                                    60002311);

            Refresh_BoxPanel();

            // 구매았으면 멈출거 멈추기
            Set_Purch();
        }
    }

    // 구매했음을 알림
    public void Set_Purch()
    {
        isPurch = true;
    }

    #endregion

    #region 골드, 젬, 상자 탭 버튼

    // 젬 탭 열기
    public void Button_Gem()
    {
        gemPanel.SetActive(true);
        goldPanel.SetActive(false);
        boxPanel.SetActive(false);

        gemToggle.Start();
        gemToggle.Set(true, false);
        setLabelSetting();
    }

    public void setLabelSetting()
    {
       // Label k receives the localized price for index k, from 0 to 4.
       gemLabel[0].text = TableManager.GetInstance().Get_LocalizationGemPrice(0);
        gemLabel[1].text = TableManager.GetInstance().Get_LocalizationGemPrice(1);
        gemLabel[2].text = TableManager.GetInstance().Get_LocalizationGemPrice(2);
        gemLabel[3].text = TableManager.GetInstance().Get_LocalizationGemPrice(3);
        gemLabel[4].text = TableManager.GetInstance().Get_LocalizationGemPrice(4);
     }

    // 골드 탭 열기..
    public void Button_Gold()
    {
        gemPanel.SetActive(false);
        goldPanel.SetActive(true);
        boxPanel.SetActive(false);

        goldToggle.Start();
        goldToggle.Set(true, false);
        // Switching to this tab also clears the blocking panels.
        Refresh_GoldPanel();
    }

    // 상자 탭 열기
    public void Button_Box()
    {
        goldPanel.SetActive(false);
        gemPanel.SetActive(false);
        boxPanel.SetActive(true);

        boxToggle.Start();
        boxToggle.Set(true, false);
        // Switching to this tab also clears the box blockers from index 1 on.
        Refresh_BoxPanel();
    }

    // 뽑기 알림창
    public void Button_RequestBoxPurch(GameObject objKey)
    {

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

        // The pressed button's GameObject name must be an integer index into
        // CashPurchPopup.boxProducts: a button named 2 selects boxProducts[2], and a non-numeric
        // name makes int.Parse throw.
        string s = objKey.name;
        Debug.Log("랜덤박스 구매처리 필요");
        BoxProduct boxProduct = CashPurchPopup.boxProducts[int.Parse(s)];

        // 젬이 충분한 경우 계속 진행
        if (ItemDB.Check_EnoughMoneyType(boxProduct.costType,
                                            boxProduct.cost))
        {
            // 알림창 띄우고
            purchedPopup.Init_BoxPurched(
                CashPurchPopup.boxProducts[int.Parse(s)]);

            // 처리
            Progress_BoxPurch(CashPurchPopup.boxProducts[int.Parse(s)]);
        }
        else
        {
            // When there is not enough currency, the gem-required popup opens on whichever host
            // exists, checking HomeScene first and then the inventory UI; if neither exists,
            // nothing happens.
            if (HomeScene.Instance != null)
            {
                HomeScene.Instance.Init_GemRequirePopup();
            }
            else if (InventoryUIManager.Instance != null)
            {
                InventoryUIManager.Instance.Init_GemRequirePopup();
            }
        }
    }

    // 골드 구매 창 열기
    public void Button_GoldPurch(GameObject objKey)
    {

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

        // Uses the same name-as-index rule as boxes, indexing CashPurchPopup.goldProudcts; the
        // check here and the charge inside Progress_GoldPurch use the same gemCost.
        string s = objKey.name;

        // 젬이 충분한 경우 계속 진행
        if (ItemDB.Check_EnoughMoneyType(TYPE_KEY.RESOURCE_CASH,
                            CashPurchPopup.goldProudcts[int.Parse(s)].gemCost))
        {
            // 알림창 띄우고
            purchedPopup.Init_GoldPurched(CashPurchPopup.goldProudcts[int.Parse(s)]);

            // 처리
            Progress_GoldPurch(CashPurchPopup.goldProudcts[int.Parse(s)]);
        }
        else
        {
            if (HomeScene.Instance != null)
            {
                HomeScene.Instance.Init_GemRequirePopup();
            }
            else if (InventoryUIManager.Instance != null)
            {
                InventoryUIManager.Instance.Init_GemRequirePopup();
            }
        }
    }

    // 젬 구매 창 열기.
    public void Button_RequestPurch(GameObject objKey)
    {

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

        // The button name is the store product id itself, such as gem120, and is passed unchanged
        // to Progress_Buy.
        string s = objKey.name;
        Progress_Buy(s);
    }

    public void Button_AdBoxPurch()
    {
        // Setting isFlyReward to false marks this as the tab's free-box ad, and
        // Progress_ShowResult grants the free box when the ad finishes.
        if (HomeScene.Instance != null) HomeScene.Instance.isFlyReward = false;

        UnityAdsHelper.Instance.Progress_ShowRewardedAd(
                new ShowOptions() { resultCallback = Progress_ShowResult });
    }

    #region 랜덤 박스 오픈

    /// <summary>
    /// Buttons A to E map to indexes 0 to 4 of CashPurchPopup.boxProducts.
    /// </summary>
    public void Button_FlyBox_A()
    {
        Button_FlyBoxPurch(0);
    }

    public void Button_FlyBox_B()
    {
        Button_FlyBoxPurch(1);
    }

    public void Button_FlyBox_C()
    {
        Button_FlyBoxPurch(2);

    }

    public void Button_FlyBox_D()
    {
        Button_FlyBoxPurch(3);

    }

    public void Button_FlyBox_E()
    {
        Button_FlyBoxPurch(4);
    }

    public void Button_FlyBoxPurch(int id)
    {
        // FocusBox and isFlyReward are stored on HomeScene so that the ad callback, which runs
        // later, knows which box to grant; this path requires a HomeScene instance.
        HomeScene.Instance.FocusBox = id;
        HomeScene.Instance.isFlyReward = true;

       HomeScene.Instance.BoxFlyHide();

        UnityAdsHelper.Instance.Progress_ShowRewardedAd(
               new ShowOptions() { resultCallback = Progress_ShowResult_FlyBox });
    }

    #endregion
    #endregion

    #region 유틸리티 버튼

    public void Button_ClosePopup()
    {
        // Each press closes one layer: the confirmation popup first, then the rating popup, and
        // the shop itself only when neither is open.
        if (purchedPopup.gameObject.activeSelf)
        {
            purchedPopup.Button_Close();
        }
        else if (ratingPopup.gameObject.activeSelf)
        {
            ratingPopup.Button_Close();
        }
        else
        {
            if (HomeScene.Instance != null)
            {
                // Releases the lock that Init_CashShop checks, so the shop can be opened again.
                HomeScene.Instance.ScreenLock = false;
            }

            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
            gameObject.SetActive(false);

            // Shows a non-rewarded ad when the visit had no purchase, then sets isPurch so that
            // another close does not show a second ad.
            if (!isPurch)
            {
                UnityAdsHelper.Instance.Progress_ShowNoneRewardAd();
                isPurch = true;
            }
        }
    }

    /// <summary>
    /// Shared purchase flag; true means no closing ad is due.
    /// </summary>
    bool isPurch = true;

    private void RewardBasedVideo_OnAdRewarded(object sender, GoogleMobileAds.Api.Reward e)
    {
        // Hands the reward to a coroutine so that the work runs on a later frame inside Unity's
        // update loop.
        StartCoroutine(GoogleADBox());
    }

    private IEnumerator GoogleADBox()
    {
        yield return null;

        Debug.Log("광고 성공.");

        // Reads the flag set by the button that requested the ad: true grants the focused flying
        // box, and false grants the tab's free box and shows boxProducts[0] in the confirmation.
        if (HomeScene.Instance.isFlyReward)
        {
            // 알림창 띄우고
            purchedPopup.Init_BoxPurched(CashPurchPopup.boxProducts[HomeScene.Instance.FocusBox]);

            // 처리
            Progress_BoxPurch(CashPurchPopup.boxProducts[HomeScene.Instance.FocusBox]);

            // 구매했으면 멈출거 멈추기
            Set_Purch();
            // Puts the audio listener back at full volume.
            AudioListener.volume = 1;

        }
        else
        {
            // 알림창 띄우고
            purchedPopup.Init_BoxPurched(CashPurchPopup.boxProducts[0]);

            // 처리
            ItemDB.Get_CharacterDB().Progress_ObtainFreeBox();

            // 구매했으면 멈출거 멈추기
            Set_Purch();
            AudioListener.volume = 1;
        }
    }

    private void RewardBasedVideo_OnAdRewarded_FlyBox(object sender, GoogleMobileAds.Api.Reward e)
    {
        StartCoroutine(GoogleADBox_FlyBox());
    }

    private IEnumerator GoogleADBox_FlyBox()
    {
        yield return null;

        Debug.Log("광고 성공.");

        // A flying-box reward is sent as mail for the box at HomeScene's FocusBox index, and then
        // the box panel blockers are cleared.
        BoxProduct boxProduct = CashPurchPopup.boxProducts[HomeScene.Instance.FocusBox];
        ItemDB.Get_CharacterDB().Progress_ObtainMail(boxProduct.boxID, 60002311);

        Refresh_BoxPanel();

        // 구매했으면 멈출거 멈추기
        Set_Purch();
        AudioListener.volume = 1;
    }

    #endregion

    #region 광고 결과 콜백

    /// <summary>
    /// Unity Ads result for the tab's free-box ad: only Finished grants anything, while Skipped and
    /// Failed just log and leave isPurch unchanged.
    /// </summary>
    private void Progress_ShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("광고 성공.");

                // 알림창 띄우고
                purchedPopup.Init_BoxPurched(CashPurchPopup.boxProducts[0]);

                // 처리
                charDB.Progress_ObtainFreeBox();

                // 보상창 lock 해제, 나가기 처리
                Set_Purch();

                break;

            case ShowResult.Skipped:
                Debug.Log("광고 스킵.");
                break;

            case ShowResult.Failed:
                Debug.LogError("광고 실패.");
                break;
        }
    }

    /// <summary>
    /// Result for a flying-box ad: on Finished, the box at FocusBox is confirmed and mailed with
    /// key 60002311, the same grant that GoogleADBox_FlyBox makes.
    /// </summary>
    private void Progress_ShowResult_FlyBox(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("광고 성공.");

                BoxProduct boxProduct = CashPurchPopup.boxProducts[HomeScene.Instance.FocusBox];
                purchedPopup.Init_BoxPurched(CashPurchPopup.boxProducts[HomeScene.Instance.FocusBox]);

                // 처리
                ItemDB.Get_CharacterDB().Progress_ObtainMail(boxProduct.boxID,
                                     60002311);

                Refresh_BoxPanel();

                // 구매했으면 멈출거 멈추기
                Set_Purch();

                break;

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
