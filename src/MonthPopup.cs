using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Monthly package popup. It is also the store listener that registers every gem product and the
/// monthly product and handles their purchases.
/// </summary>
public class MonthPopup : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// 스토어 컨트롤러
    /// </summary>
    IStoreController storeController;
    /// <summary>
    /// 기기의 구매처리 등을 처리하는 컨트롤러
    /// </summary>
    IExtensionProvider extensionProvider;


    /// <summary>
    /// 팝업의 상단 달 표기 라벨
    /// </summary>
    [Header("월간 팝업 설정")]
    [SerializeField] LocalizeLabel monthTitleLabel;
    /// <summary>
    /// 월간 팝업 보상 표기 - 젬
    /// </summary>
    [Header("구매정보 라벨")]
    [SerializeField] UILabel gemLabel;
    /// <summary>
    /// 월간 팝업 보상 표기 - 골드
    /// </summary>
    [SerializeField] UILabel goldLabel;
    /// <summary>
    /// 월간 팝업 보상 표기 - 박스 스프라이트
    /// </summary>
    [Header("랜덤박스 필드")]
    [SerializeField] UISprite boxSprite;
    /// <summary>
    /// 월간 팝업 보상 표기 - 박스
    /// </summary>
    [SerializeField] UILabel boxLabel;
    /// <summary>
    /// 월간 팝업 가격 표기 라벨
    /// </summary>
    [SerializeField] UILabel priceLabel;
    /// <summary>
    /// 월간 팝업에서 오늘은 더이상 안보는 토글
    /// </summary>
    [Header("보이지 않기 토글")]
    [SerializeField] UIToggle dontShowToggle;
    /// <summary>
    /// 패키지 구매 완료된 팝업
    /// </summary>
    [SerializeField] PurchedPopup purchedPopup;
    /// <summary>
    /// 캐릭터 DB를 캐싱하기 위한 변수
    /// </summary>
    CharacterDB charDB;
    /// <summary>
    /// 월간 이벤트 구조체 배열
    /// </summary>
    public MonthEvent[] monthEvents = new MonthEvent[]
    {
        new MonthEvent("month1",60002220, 100, 50000, 10800005, 1),
        new MonthEvent("month1",60002221, 150, 30000, 10800004, 2),
        new MonthEvent("month1",60002222, 100, 50000, 10800005, 1),
        new MonthEvent("month1",60002223, 150, 30000, 10800004, 2),
        new MonthEvent("month1",60002224, 100, 50000, 10800005, 1),
        new MonthEvent("month1",60002225, 150, 30000, 10800004, 2),
        new MonthEvent("month1",60002226, 100, 50000, 10800005, 1),
        new MonthEvent("month1",60002227, 150, 30000, 10800004, 2),
        new MonthEvent("month1",60002228, 100, 50000, 10800005, 1),
        new MonthEvent("month1",60002229, 150, 30000, 10800004, 2),
        new MonthEvent("month1",60002230, 100, 50000, 10800005, 1),
        new MonthEvent("month1",60002231, 150, 30000, 10800004, 2)
    };
    /// <summary>
    /// 월간 팝업 초기화 및 팝업 활성화
    /// </summary>
    public void Init_MonthEvent()
    {
        // monthEvents is indexed by Month - 1, so it must keep 12 entries starting with January;
        // for March, for example, index 2 is read.
        charDB = ItemDB.Get_CharacterDB();
        // 현재 달에 따른
        monthTitleLabel.TextKey = monthEvents[System.DateTime.Now.Month - 1].localKey;

        int gemCount = monthEvents[System.DateTime.Now.Month - 1].gemCount;
        int goldCount = monthEvents[System.DateTime.Now.Month - 1].goldCount;
        // boxKey serves both as a localization key for the name and as the key for the box sprite.
        string boxName = TableManager.GetInstance().Get_LocalizationText(monthEvents[System.DateTime.Now.Month - 1].boxKey);
        int boxCount = monthEvents[System.DateTime.Now.Month - 1].boxAmount;

        gemLabel.text = string.Format("{0} GEM", gemCount);
        goldLabel.text = string.Format("{0} GOLD", goldCount);
        boxLabel.text = string.Format("{0} x{1}", boxName, boxCount);
        // Entry 5 of the localized gem price table is shown. Awake sets the same value before the
        // first open.
        priceLabel.text = TableManager.GetInstance().Get_LocalizationGemPrice(5);
        // The toggle is checked when Check_MontEventShowDay returns false.
        dontShowToggle.Set(!charDB.Check_MontEventShowDay(), true);
        // 디자인 스프라이트 이름
        boxSprite.spriteName = TableManager.Get_BoxSprite(monthEvents[System.DateTime.Now.Month - 1].boxKey);
        // 구매 가능 변수 초기화
        Init_Purchasing();
        // 팝업 활성화
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 결제 가격
    /// </summary>
    private void Awake()
    {
        priceLabel.text = TableManager.GetInstance().Get_LocalizationGemPrice(5);
    }
    /// <summary>
    /// 결제 모듈 초기화 함수입니다.
    /// </summary>
    public void Init_Purchasing()
    {
        // Returns early only after OnInitialized has stored both references. Until then, each call
        // builds a new configuration and starts initialization again.
        if (Check_Initialized())
        {
            return;
        }
        // Create a builder, first passing in a suite of Unity provided stores.
        StandardPurchasingModule androidModule = StandardPurchasingModule.Instance();
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(androidModule);

        Init_Product(builder);
    }
    /// <summary>
    /// 빌더에 등록하는 상품 설정
    /// </summary>
    /// <param name="builder">빌더</param>
    private void Init_Product(ConfigurationBuilder builder)
    {
        // AddProduct(ID, 타입, 해당 플랫폼 별자리 ID 설정, 해당 플랫폼 별자리 ID 설정2);등으로 사용 가능
        // 젬 상품
        builder.AddProduct("gem40", ProductType.Consumable, new IDs
        {
            {"gem40", GooglePlay.Name},
            {"DM_Gem40", AppleAppStore.Name}
        });
        builder.AddProduct("gem120", ProductType.Consumable, new IDs
        {
            {"gem120", GooglePlay.Name},
            {"DM_Gem120", AppleAppStore.Name}
        });
        builder.AddProduct("gem280", ProductType.Consumable, new IDs
        {
            {"gem280", GooglePlay.Name},
            {"DM_Gem280", AppleAppStore.Name}
        });
        builder.AddProduct("gem640", ProductType.Consumable, new IDs
        {
            {"gem640", GooglePlay.Name},
            {"DM_Gem640", AppleAppStore.Name}
        });
        builder.AddProduct("gem1800", ProductType.Consumable, new IDs
        {
            {"gem1800", GooglePlay.Name},
            {"DM_Gem1800", AppleAppStore.Name}
        });

        // 월간 보상
        builder.AddProduct("month1", ProductType.Consumable, new IDs
        {
            {"month1", GooglePlay.Name},
            {"DM_Month", AppleAppStore.Name}
        });

        // Must come after every AddProduct, because the catalog is fixed here. The result arrives
        // through OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }
    /// <summary>
    /// 초기화 성공 시 콜백 함수 입니다.
    /// </summary>
    /// <param name="controller">컨트롤러</param>
    /// <param name="extensions">기기의 구매처리을 처리하는 컨트롤러</param>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        extensionProvider = extensions;
    }
    /// <summary>
    /// 초기화 실패 시 콜백 함수 입니다.
    /// </summary>
    /// <param name="error">초기화 실패 이유 플래그</param>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // On failure the controller stays null, so Progress_Buy does nothing for the life of this
        // component.
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 구매 성공 시 콜백 함수 입니다.
    /// </summary>
    /// <param name="args">구매 이벤트 정보를 가진 변수</param>
    /// <returns></returns>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Only month1 grants rewards here. Other product IDs still close the popup and report
        // Complete.
        switch (args.purchasedProduct.definition.id)
        {
            case "month1":
                // The month is read when the purchase completes, not when the button was pressed,
                // so the rewards follow the clock at delivery time.
                MonthEvent monthEvent = monthEvents[System.DateTime.Now.Month - 1];
                monthEvent.Progress_ObtainEventItem();
                purchedPopup.Init_MonthPurced(monthEvent.gemCount, monthEvent.goldCount,
                                                monthEvent.boxKey, monthEvent.boxAmount);
                break;
        }

        Button_Close();

        // Complete tells the store the consumable is finished, so it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }
    /// <summary>
    /// 구매 실패 시 콜백 함수 입니다.
    /// </summary>
    /// <param name="i">스토어 상품 추상화 변수</param>
    /// <param name="p">구매 실패 이유를 나타내는 플래그</param>
    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
    }
    /// <summary>
    /// 구매 처리 함수입니다.
    /// </summary>
    /// <param name="productID">상품 별자리 ID</param>
    private void Progress_Buy(string productID)
    {
        if (Check_Initialized())
        {
            Product product = storeController.products.WithID(productID);
            // An unknown ID or an unavailable product does nothing and gives no feedback.
            if (product != null && product.availableToPurchase)
            {
                // 상품 구매 절차 진행
                storeController.InitiatePurchase(product);
            }
        }
    }
    /// <summary>
    /// 초기화 검증 함수입니다.
    /// </summary>
    /// <returns>초기화 했는지</returns>
    private bool Check_Initialized()
    {
        return storeController != null && extensionProvider != null;
    }
    /// <summary>
    /// 팝업 닫기 버튼입니다.
    /// </summary>
    public void Button_Close()
    {
        // The guard keeps a close on an already hidden popup silent, as happens after
        // ProcessPurchase.
        if (gameObject.activeSelf)
        {
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 월간 상품 구매 버튼입니다.
    /// </summary>
    public void Button_RequestPurch()
    {
        // Every monthEvents entry carries the key month1, so the same store product is bought in
        // every month.
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        // 테이블 문자열 키 가져와서 구매 처리
        Progress_Buy(monthEvents[System.DateTime.Now.Month - 1].key);
    }
    /// <summary>
    /// 더이상 보지 않기 버튼입니다.
    /// </summary>
    public void Button_DontShowDay()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        // charDB is set in Init_MonthEvent, so that must run before this button is used.
        charDB.Progress_MonthEvetDontShowNextDay(dontShowToggle.value);
    }
}
