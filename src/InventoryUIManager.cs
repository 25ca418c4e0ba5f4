/*
 * Runs an inventory screen. It builds scrollable grids of item cards for worn gear and bikes from
 * the character database, tracks which card is equipped for each item type, and previews a
 * selected item on a spawned character model and in stat gauges. Awake loads ItemDB and caches
 * characterDB before Start uses it. Start then spawns the model, opens the wear tab, and begins
 * loading the home scene in the background, holding it until LoadNextScene lets it activate. Cards
 * call back into the equip and preview methods, and while ItemDB reports the tutorial unfinished,
 * most buttons return early and toggles and scrolling are locked.
 */
using DownHillMasters;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds on BaseScene, whose fadeInDuration, showDuration, fadeOutDuration and FadeOut(duration,
/// name) drive the return to the home scene.
/// </summary>
public class InventoryUIManager : BaseScene
{
    /// <summary>
    /// Progress_TapPanelControl casts these values to int as panel indexes, so WEAR, BIKE and ITEM
    /// select panels[0], panels[1] and panels[2], and the order must match that array.
    /// </summary>
    public enum InventoryTap
    {
        WEAR,
        BIKE,
        ITEM
    }

    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static InventoryUIManager Instance;

    /// <summary>
    /// Decides which dictionary the equip handlers update, which material set is shown and which
    /// tab Refresh_InventoryUI rebuilds.
    /// </summary>
    public InventoryTap inventoryTap = InventoryTap.WEAR;

    /// <summary>
    /// Turned on by Button_GoHomeScene so the screen takes no more input while the fade runs.
    /// </summary>
    [SerializeField]
    GameObject blockPanel;

    [SerializeField]
    [Header("캐릭터 생성 위치")]
    Transform modelPosition;

    // 재화타입
    [Header("재화라벨들")]
    [SerializeField]
    UILabel goldLabel;
    [SerializeField]
    UILabel cashLabel;
        
    /// <summary>
    /// Filled slot by slot from wearMaterial or bikeMaterial by the same index, so its length must
    /// not exceed their three entries, or the refresh loops index past them.
    /// </summary>
    [SerializeField]
    [Header("강화 재료 관리")]
    MaterialItem[] enchantMaterials;

    /// <summary>
    /// One panel per InventoryTap value, in enum order; Progress_TapPanelControl keeps only the
    /// chosen one active.
    /// </summary>
    [SerializeField]
    [Header("아이템 보이기 패널들")]
    GameObject[] panels;

    /// <summary>
    /// Parents for the cards: Progress_CreateItem instantiates under grid.transform, and the Init
    /// methods reposition the grid after rebuilding.
    /// </summary>
    [Header("오브젝트 생성 그리드")]
    [SerializeField]
    // 장비 및 자전거 관리
    private UIGrid wearGrid;
    [SerializeField]
    private UIGrid bikeGrid;
    [SerializeField]
    private UIScrollView wearScrollView;
    [SerializeField]
    private UIScrollView bikeScrollView;
    /// <summary>
    /// Indexed by the value passed to Progress_WearMiddleToggleActive; wearIndex remembers the last
    /// index so the click sound plays only on a change.
    /// </summary>
    [SerializeField]
    [Header("토글 오브젝트")]
    UIToggle[] wearToggles;
    [SerializeField]
    UIPanel wearPanel;
    [SerializeField]
    UIToggle[] bikeToggles;
    [SerializeField]
    UIPanel bikePanel;

    [SerializeField]
    [Header("인벤토리 왼쪽 팝업 설정")]
    InventoryLeftPopup inventoryLeftPopup;

    [Header("인벤토리 능력치 보기 설정")]
    [SerializeField]
    TotalAbility totalAbility;
    [SerializeField]
    GageStatInfo[] gages;

    /// <summary>
    /// Cleared with Init_Data whenever a new consumable of the matching kind is equipped.
    /// </summary>
    [Header("소비 아이템 설정")]
    [SerializeField]
    ConsumableItemSlot activeItemSlot;
    [SerializeField]
    ConsumableItemSlot passiveItemSlot;

    /// <summary>
    /// The consumable UI currently shown as equipped for each kind, or null for none; the previous
    /// one is redrawn when it is replaced.
    /// </summary>
    [Header("소비 아이템 설정")]
    ConsumableItemUI currentActiveUI;
    ConsumableItemUI currentPassiveUI;

    [Header("캐쉬샵 팝업")]
    [SerializeField]
    CashShopPopup cashShopPopup;

    /// <summary>
    /// Instantiated once per card, and its ItemInfoUI component is used without a null check, so
    /// the prefab must carry one.
    /// </summary>
    [SerializeField]
    [Header("아이템 UI 프리펩")]
    private ItemInfoUI itemPrefab;

    /// <summary>
    /// Both are on during the tutorial; otherwise Button_Disassemble and Button_Upgrade each turn
    /// on a different one, and Progress_DisableObjFalse turns both off.
    /// </summary>
    [Header("버튼 비활성화 오브젝트")]
    [SerializeField]
    GameObject upgradeDisableObj;    
    
    [SerializeField]
    GameObject disassembleDisableObj;

    // 캐릭터 db 및 오브젝트

    CharacterDB characterDB;
    /// <summary>
    /// Spawned in Start by Progress_CreateInventoryCharacter; Refresh_CharacterEquip and
    /// Progress_PreEquipItem dereference it, so they need Start to have run.
    /// </summary>
    ShopInvenChar characterObj;

    // 선택 UI
    ItemInfoUI selectUI = null;

    /// <summary>
    /// Every card in the wear grid in creation order, including the four empty trailing cards;
    /// rebuilt by Init_WearItem.
    /// </summary>
    List<ItemInfoUI> wearInfoUIs = new List<ItemInfoUI>();
    List<ItemInfoUI> bikeInfoUIs = new List<ItemInfoUI>();

    /// <summary>
    /// The equipped card per item type. Equipping a set unequips every entry but leaves them in the
    /// dictionary, and equipping a single piece removes the set entry.
    /// </summary>
    Dictionary<ITEM_TYPE, ItemInfoUI> wearUIs = new Dictionary<ITEM_TYPE, ItemInfoUI>();
    Dictionary<ITEM_TYPE, ItemInfoUI> bikeUIs = new Dictionary<ITEM_TYPE, ItemInfoUI>();

    /// <summary>
    /// Each value is passed as an int to the material slot at the same index.
    /// </summary>
    ITEM_MATERIAL[] wearMaterial = { ITEM_MATERIAL.ENCHANTITEM_09_PLASTIC_PANEL, ITEM_MATERIAL.ENCHANTITEM_13_SRWING_MACHINE, ITEM_MATERIAL.ENCHANTITEM_14_GLUE };
    ITEM_MATERIAL[] bikeMaterial = { ITEM_MATERIAL.ENCHANTITEM_07_SPANNER, ITEM_MATERIAL.ENCHANTITEM_02_MD400, ITEM_MATERIAL.ENCHANTITEM_06_COMPRESSOR };

    [SerializeField]
    [Header("캐릭터 프로필")]
    GemRequirePopup gemRequirePopup;

    [SerializeField]
    [Header("캐릭터 프로필")]
    ProfilePopup profile;

    #region 비활성 해둘 bool

    /// <summary>
    /// Set by Progress_LoadHomeAsync during Start and released by LoadNextScene.
    /// </summary>
    AsyncOperation homeAsync;

    /// <summary>
    /// Both start at 0, matching the first toggle that Button_Wear and Button_Bike select.
    /// </summary>
    int wearIndex = 0;
    int bikeIndex = 0;

    /// <summary>
    /// True while a grid centering animation started by a middle button is running; the
    /// Progress_MoveingFinish callback clears it, and the toggle handlers ignore input while it is
    /// set.
    /// </summary>
    bool buttonTapMove;

    // 튜토리얼

    [Header("튜토리얼 화살표 Obj")]
    [SerializeField]
    GameObject tutoItemArrowObj;

    [SerializeField]
    [Header("튜토리얼 인벤토리 시작 부분")]
    GameObject inventoryTutorial;

    [SerializeField]
    [Header("튜토리얼 메인 버튼 비활성 Obj")]
    GameObject toturialMainDisable;

    [Header("튜토리얼 메인 화살표 Obj")]
    [SerializeField]
    GameObject toturialMainArrowObj;

    [SerializeField]
    [Header("튜토리얼때 비활성화 할 토글들")]
    UIToggle[] tutoToggles;
    [SerializeField]
    [Header("튜토리얼때 비활성화 할 스크롤 기능")]
    UIScrollView tutoWearScrollView;

    #endregion


    #region 메인 기능 설정
    /// <summary>
    /// Instance is set first so other components can reach this manager as soon as they start.
    /// </summary>
    void Awake()
    {
        Instance = this;

        //// 아이템 UI 기초 설정
        ItemDB.Set_Load();
        ItemDB.Get_Instance();
        // The cached database is read by Refresh_MoneyType in Start and every frame afterwards, so
        // it must be ready here.
        characterDB = ItemDB.Get_CharacterDB();


    }

    void Start()
    {
        // ESC presses are routed to Progress_EscEvent, which checks the tutorial and popup state.
        InputManager.Instance().Init_ESCAction(Progress_EscEvent);

        Refresh_MoneyType();
        // The model is spawned before the wear tab opens so that the later equip and preview calls
        // have a character to act on.
        Progress_CreateInventoryCharacter();

        // 장비 설정
        Button_Wear();
        StartCoroutine(Progress_LoadHomeAsync());

        // During the tutorial, the intro is shown, both action buttons are covered, each tutorial
        // toggle loses its BoxCollider so it cannot be clicked, and wear scrolling is turned off.
        // Each of those toggles must carry a BoxCollider.
        if (!ItemDB.Check_TutorialFinished_All())
        {
            inventoryTutorial.SetActive(true);
            upgradeDisableObj.SetActive(true);
            disassembleDisableObj.SetActive(true);

            for (int i = 0; i < tutoToggles.Length; i++)
            {
                tutoToggles[i].GetComponent<BoxCollider>().enabled = false;
            }

            toturialMainDisable.SetActive(true);
            tutoWearScrollView.enabled = false;
        }

    }

    void Update()
    {
        // The labels are rewritten every frame, so gold and cash changes made elsewhere, such as
        // by the shop popup, show up without a separate call.
        Refresh_MoneyType();
    }
    #endregion

    public bool Check_LeftPanelActive()
    {
        return inventoryLeftPopup.gameObject.activeSelf;
    }


    #region 아이템 설정

    /// <summary>
    /// Equips without the left-panel and tutorial checks that Progress_InfoUIHandle makes. The
    /// database is updated first, then the model, then the equipped markers of the current tab.
    /// </summary>
    public void Regist_ItemInfo(ItemInfoUI tInfoUI)
    {
        ItemDB.Get_CharacterDB().Progress_EquipItem(tInfoUI.Get_ItemUID());
        Refresh_CharacterEquip();

        if (inventoryTap == InventoryTap.WEAR)
        {
            Progress_InfoUIsActive(tInfoUI);
        }
        else
        {
            Progress_BikeUIsActive(tInfoUI);
        }
    }

    /// <summary>
    /// A card click while the left popup is open goes to that popup and equips nothing; otherwise
    /// the item is equipped just as in Regist_ItemInfo.
    /// </summary>
    public void Progress_InfoUIHandle(ItemInfoUI tInfoUI)
    {
        if (Check_LeftPanelActive())
        {
            inventoryLeftPopup.Progress_ItemHandler(tInfoUI);
        }
        else
        {
            // Equipping an item during the tutorial advances the tutorial state through
            // ItemDB.Set_TutorialVersion, uncovers the main buttons and shows their arrow.
            if (!ItemDB.Check_TutorialFinished_All())
            {
                ItemDB.Set_TutorialVersion(10);
                // 튜토리얼
                toturialMainDisable.SetActive(false);
                toturialMainArrowObj.SetActive(true);
            }

            ItemDB.Get_CharacterDB().Progress_EquipItem(tInfoUI.Get_ItemUID());          
            Refresh_CharacterEquip();

            if (inventoryTap == InventoryTap.WEAR)
            {
                Progress_InfoUIsActive(tInfoUI);
            }
            else
            {
                Progress_BikeUIsActive(tInfoUI);
            }
        }
    }

    /// <summary>
    /// Example: wearUIs holds {HELMET: H}. Equipping set S turns H off but keeps it, adds SET: S
    /// and turns S on. Equipping helmet H2 next turns S off and removes it, turns H off again,
    /// stores H2 under HELMET and turns H2 on.
    /// </summary>
    void Progress_InfoUIsActive(ItemInfoUI tInfoUI)
    {
        ItemData itemData = tInfoUI.Get_ItemData();

        // 종류가 세트 일 때
        if (itemData.Check_TypeIsWearSet())
        {
            foreach (var info in wearUIs)
            {
                info.Value.Refresh_Equip(false);
            }
        }
        else
        {
            // 전체 세트가 있을 경우
            if (wearUIs.ContainsKey(ITEM_TYPE.EQUIP_WEAR_SET))
            {
                wearUIs[ITEM_TYPE.EQUIP_WEAR_SET].Refresh_Equip(false);
                wearUIs.Remove(ITEM_TYPE.EQUIP_WEAR_SET);
            }
        }

        // A new type is added with the clicked card itself, so the comparison below finds them
        // equal and skips the unequip step.
        if (!wearUIs.ContainsKey(tInfoUI.Get_MyItemType()))
        {
            wearUIs.Add(tInfoUI.Get_MyItemType(), tInfoUI);
        }

        if (tInfoUI != wearUIs[tInfoUI.Get_MyItemType()])
        {
            if (wearUIs[tInfoUI.Get_MyItemType()] != null)
            {
                wearUIs[tInfoUI.Get_MyItemType()].Refresh_Equip(false);
            }
            wearUIs[tInfoUI.Get_MyItemType()] = tInfoUI;
        }
        tInfoUI.Refresh_Equip(true);
    }

    /// <summary>
    /// Mirrors Progress_InfoUIsActive for bikes. Here a new type is added with a null placeholder,
    /// so the inequality branch runs and the null check skips the unequip call.
    /// </summary>
    void Progress_BikeUIsActive(ItemInfoUI tInfoUI)
    {
        ItemData itemData = tInfoUI.Get_ItemData();

        // 종류가 세트 일 때
        if (itemData.Check_TypeIsBikeSet())
        {
            foreach (var info in bikeUIs)
            {
                info.Value.Refresh_Equip(false);
            }
        }
        else
        {
            // 전체 세트가 있을 경우
            if (bikeUIs.ContainsKey(ITEM_TYPE.EQUIP_BIKE_SET))
            {
                bikeUIs[ITEM_TYPE.EQUIP_BIKE_SET].Refresh_Equip(false);
                bikeUIs.Remove(ITEM_TYPE.EQUIP_BIKE_SET);
            }
        }

        if (!bikeUIs.ContainsKey(tInfoUI.Get_MyItemType()))
        {
            bikeUIs.Add(tInfoUI.Get_MyItemType(), null);
        }

        if (tInfoUI != bikeUIs[tInfoUI.Get_MyItemType()])
        {
            if (bikeUIs[tInfoUI.Get_MyItemType()] != null)
            {
                bikeUIs[tInfoUI.Get_MyItemType()].Refresh_Equip(false);
            }
            bikeUIs[tInfoUI.Get_MyItemType()] = tInfoUI;
        }
        tInfoUI.Refresh_Equip(true);
    }

    // 캐릭터
    void Progress_CreateInventoryCharacter()
    {
        // The prefab path depends on the character database. If the resource is missing or is not
        // a GameObject, the cast gives null and Instantiate fails on it.
        GameObject charObjPrefab = Resources.Load(Defines.ShopInvenCharPath.Get_CharacterPath(characterDB)) as GameObject;
        // Parented to modelPosition, so the model appears at that marker.
        GameObject genChar = Instantiate(charObjPrefab, modelPosition);

        characterObj = genChar.GetComponent<ShopInvenChar>();
        Refresh_CharacterEquip();
    }

    // 튜토리얼
    public void Progress_TutoArrowDisactive()
    {
        tutoItemArrowObj.SetActive(false);
    }


    #endregion

    IEnumerator Progress_LoadHomeAsync()
    {
        // Loading starts right away, but with allowSceneActivation false Unity stops reporting
        // progress at 0.9. The loop therefore ends once everything but activation is done, and the
        // scene stays inactive until LoadNextScene.
        homeAsync = SceneManager.LoadSceneAsync(KeyEnum.GetKeyValue(KEY_SCENE_LIST.KEY_HOME_SCENE));
        homeAsync.allowSceneActivation = false;
        while (homeAsync.progress < 0.9f)
        {
            yield return null;
        }
    }

    // 장착했을 경우 슬롯에 출력될 정보, 해제일 경우 초기화
    public void Progress_ConsumItemEquipSlot(ConsumableItemUI equipSlot)
    {
        // The database key is assigned before the redraws, so both the old and the new UI are
        // drawn after the change. The slot display is cleared with Init_Data, and the new UI then
        // becomes the current one.
        if (equipSlot.Check_ActiveType())
        {
            characterDB.useActiveItem = equipSlot.Get_ItemKey();
            activeItemSlot.Init_Data();
            if (currentActiveUI != null)
            {
                currentActiveUI.Refresh_ItemInfo();
            }
            equipSlot.Refresh_ItemInfo();
            currentActiveUI = equipSlot;
        }
        else
        {
            characterDB.usePassiveItem = equipSlot.Get_ItemKey();
            passiveItemSlot.Init_Data();
            if (currentPassiveUI != null)
            {
                currentPassiveUI.Refresh_ItemInfo();
            }
            equipSlot.Refresh_ItemInfo();
            currentPassiveUI = equipSlot;
        }
    }

    /// <summary>
    /// Only records which UI is current for its kind; it changes no database key and redraws
    /// nothing.
    /// </summary>
    public void Init_ConsumUI(ConsumableItemUI ui)
    {
        if (ui.Check_ActiveType())
        {
            currentActiveUI = ui;
        }
        else
        {
            currentPassiveUI = ui;
        }
    }

    /// <summary>
    /// Redraws and forgets the active UI but leaves characterDB.useActiveItem as it is; the passive
    /// version below does the same for passive items.
    /// </summary>
    public void Progress_DeSelectActive()
    {
        if(currentActiveUI!=null)
        {
            currentActiveUI.Refresh_ItemInfo();
            currentActiveUI = null;
        }
    }

    public void Progress_DeSelectPassive()
    {
        if (currentPassiveUI != null)
        {
            currentPassiveUI.Refresh_ItemInfo();
            currentPassiveUI = null;
        }
    }

    // Set Item
    public void Refresh_CharacterEquip()
    {
        // Depends on characterObj, which exists only after Progress_CreateInventoryCharacter has
        // run.
        characterObj.Progress_CharacterEquip();
    }

    /// <summary>
    /// A preview only: the stat gauges and the model try on the item without any change to the
    /// character database. A different earlier selection is deselected first.
    /// </summary>
    public void Progress_PreEquipItem(ItemInfoUI tSelectUI, ItemData itemdata)
    {
        // 선택한거와 다를 경우
        if (selectUI != null && selectUI != tSelectUI)
        {
            selectUI.Progress_Select(false);
        }

        selectUI = tSelectUI;
        Refresh_StatGage(itemdata);
        characterObj.Progress_PreEquipItem(itemdata.itemID);
    }

    /// <summary>
    /// If the selected item's kind, bike or wear, is already equipped, every gauge first gets a
    /// fixed table item as its baseline. Each of the item's stats is then matched against each
    /// gauge. Example: stats [A, B] and gauges g0(A), g1(B), g2(C). Pass 0 sets g0 to the item and
    /// resets g1 and g2; pass 1 sets g1 to the item and leaves g0 and g2 alone.
    /// </summary>
    void Refresh_StatGage(ItemData itemData)
    {
        TableManager tableMananger = TableManager.GetInstance();

        //순서 장비를 선택했을 때 옷이 없으면 : 무조건 옷 장착, 자전거를 선택했을 때 자전거가 없으면 : 무조건 자전거 장착
        if(itemData.Check_TypeIsBike())
        {
            if (characterDB.equipedBikeSetItemUID!=0)
            {
                for (int k = 0; k < gages.Length; k++)
                {
                    gages[k].Refresh_BikeItem(tableMananger.Get_DBItem(41020103));
                }
            }
        }
        else
        {
            if (characterDB.equipedCostumUID != 0)
            {
                for (int k = 0; k < gages.Length; k++)
                {
                    gages[k].Refresh_WearItem(tableMananger.Get_DBItem(42020101));
                }
            }
        }

        // An empty stat list skips both loops, so the gauges keep only what the baseline block
        // set.
        List<ItemAttributeInfo> attriList = itemData.Get_StatList();
        for (int i=0;i< attriList.Count;i++)
        {
            for(int j = 0; j < gages.Length; j++)
            {
                //장비를 선택했을 때 키가 일치하는 정보가 있으면
                if (gages[j].Check_StatKey((CHAR_STAT)attriList[i].statKey))
                {
                    if (itemData.Check_TypeIsWear())
                    {
                        gages[j].Refresh_WearItem(itemData);
                    }
                    else
                    {
                        gages[j].Refresh_BikeItem(itemData);
                    }
                }
                // Only the first stat's pass resets the gauges it does not match, so a later stat
                // does not undo a gauge an earlier one set.
                else if (i == 0)
                {
                    if (itemData.Check_TypeIsWear())
                    {
                        // A non-matching gauge falls back to the fixed wear baseline and a
                        // refreshed bike gauge when a costume is equipped; with nothing equipped
                        // it is fully reset.
                        if (characterDB.equipedCostumUID != 0)
                        {
                            gages[j].Refresh_WearItem(tableMananger.Get_DBItem(42020101));
                            gages[j].Refresh_BikeGage();
                        }
                        else
                        {
                            gages[j].Refresh_All();
                        }
                    }
                    else
                    {
                        if (characterDB.equipedBikeSetItemUID != 0)
                        {
                            gages[j].Refresh_WearGage();
                            gages[j].Refresh_BikeItem(tableMananger.Get_DBItem(41020103));
                        }
                        else
                        {
                            gages[j].Refresh_All();
                        }
                    }                    
                }
            }
            
        }
    }

    /// <summary>
    /// The parameterless overload clears every gauge; both tab refreshes call it after the cards
    /// are rebuilt.
    /// </summary>
    public void Refresh_StatGage()
    {
        for (int k = 0; k < gages.Length; k++)
        {
            gages[k].Refresh_All();
        }
    }

    public bool Check_LeftPopup(InventoryLeftPopup.LeftPopUp key)
    {
        return inventoryLeftPopup.Check_PanelState(key);
    }

    /// <summary>
    /// Unlike Progress_PreEquipItem, this highlights the new card. tSelectUI is dereferenced, so it
    /// must not be null.
    /// </summary>
    public void Refresh_SelectInfo(ItemInfoUI tSelectUI)
    {
        if (selectUI != null)
        {
            selectUI.Progress_Select(false);
        }
        selectUI = tSelectUI;
        selectUI.Progress_Select(true);
    }

    /// <summary>
    /// Only in the tutorial. The first card whose item id matches is highlighted, and every later
    /// card with data is set to false. Earlier cards keep the state Init_WearItem gave them, and
    /// empty cards are skipped.
    /// </summary>
    public void Progress_TutoWearItems()
    {
        // 튜토링이면
        if (!ItemDB.Check_TutorialFinished_All())
        {
            bool onTuto = false;

            tutoItemArrowObj.SetActive(true);
            for (int i = 0; i < wearInfoUIs.Count; i++)
            {
                if (wearInfoUIs[i].Get_ItemData() != null)
                {
                    if (onTuto)
                    {
                        wearInfoUIs[i].Progress_TutorialSetting(false);
                    }
                    else
                    {
                        if (wearInfoUIs[i].Get_ItemData().itemID == 42020403)
                        {
                            wearInfoUIs[i].Progress_TutorialSetting(true);
                            onTuto = true;
                        }
                    }
                }
            }
        }
    }

    // Grid Rapiarray clear 의미
    void Init_WearItem()
    {
        // Old cards are destroyed and the list emptied before the grid is rebuilt, so no card
        // appears twice.
        for (int i = 0; i < wearInfoUIs.Count; ++i)
        {
            Destroy(wearInfoUIs[i].gameObject);
        }
        wearInfoUIs.Clear();

        // One inner list per category. Cards are created in this order, so each category's cards
        // are next to each other in the grid, which the middle buttons rely on.
        List<List<ItemData>> wearItemData = characterDB.Get_WearItemData();


        List<int> equipUIDList = new List<int>();

        // 보유 머리/상의/하의/장갑/신발/프로텍터를 가져온다(현재 착용 중인 목록)
        for (int i = 0; i < wearItemData.Count; i++)
        {
            List<ItemData> dataLst = wearItemData[i];
            for (int j = 0; j < dataLst.Count; j++)
            {
                ItemData itemData = dataLst[j];
                // The break keeps at most one equipped uID per category.
                if (characterDB.Check_ItemIsEquip(itemData.uID))
                {
                    equipUIDList.Add(itemData.uID);
                    break;
                }
            }

            for (int j = 0; j < dataLst.Count; ++j)
            {
                ItemInfoUI itemInfoUI = Progress_CreateItem(dataLst[j], wearGrid);
                wearInfoUIs.Add(itemInfoUI);
            }
        }
        // 빈 애들 추가
        for (int i = 0; i < 4; i++)
        {
            // Four cards with null data follow the real ones. The middle buttons skip them, and
            // because of them i + 2 from any real card stays inside the list.
            ItemInfoUI itemInfoUI = Progress_CreateItem(null, wearGrid);
            wearInfoUIs.Add(itemInfoUI);
        }

        // 튜토라
        if (!ItemDB.Check_TutorialFinished_All())
        {
            // Clears the tutorial state on every new card and hides the arrow until
            // Progress_TutoWearItems marks the target card.
            for (int i = 0; i < wearInfoUIs.Count; i++)
            {
                wearInfoUIs[i].Progress_TutorialSetting(false);
            }

            tutoItemArrowObj.SetActive(false);
        }

        // The grid is enabled, then laid out again so the new children are arranged.
        wearGrid.enabled = true;
        wearGrid.Reposition();
    }

    void Init_BikeItem()
    {
        for (int i = 0; i < bikeInfoUIs.Count; ++i)
        {
            Destroy(bikeInfoUIs[i].gameObject);
        }
        bikeInfoUIs.Clear();
        bikeGrid.Reposition();

        List<List<ItemData>> bikeItemData = characterDB.Get_BikeItemData();

        List<int> equipUIDList = new List<int>();

        for (int i = 0; i < bikeItemData.Count; i++)
        {
            List<ItemData> dataLst = bikeItemData[i];
            for (int j = 0; j < dataLst.Count; j++)
            {
                ItemData itemData = dataLst[j];
                if (characterDB.Check_ItemIsEquip(itemData.uID))
                {
                    equipUIDList.Add(itemData.uID);
                    break;
                }
            }

            for (int j = 0; j < dataLst.Count; ++j)
            {
                ItemInfoUI itemInfoUI = Progress_CreateItem(dataLst[j], bikeGrid);
                bikeInfoUIs.Add(itemInfoUI);
            }
        }
        // 빈 애들 추가
        for (int i = 0; i < 4; i++)
        {
            ItemInfoUI itemInfoUI = Progress_CreateItem(null, bikeGrid);
            bikeInfoUIs.Add(itemInfoUI);
        }

        bikeGrid.enabled = true;
        bikeGrid.Reposition();
    }

    /// <summary>
    /// Every card gets a back-reference to this manager for its callbacks; null data produces an
    /// empty card.
    /// </summary>
    private ItemInfoUI Progress_CreateItem(ItemData itemData, UIGrid grid)
    {
        GameObject genItem = Instantiate(itemPrefab.gameObject, grid.transform);

        ItemInfoUI itemInfoUI = genItem.GetComponent<ItemInfoUI>();
        itemInfoUI.inventoryUIManger = this;
        itemInfoUI.Init_ItemData(itemData, 0);

        return itemInfoUI;
    }
    #region 버튼 제어
    // ESC
    public void Progress_EscEvent()
    {
        // Ignored during the tutorial. Each press closes only the first open popup in the order
        // cash shop, left popup, profile; with none open, it leaves for the home scene.
        if (!ItemDB.Check_TutorialFinished_All())
        {
            return;
        }

        if (cashShopPopup.gameObject.activeSelf)
        {
            cashShopPopup.Button_ClosePopup();
        }
        else if (inventoryLeftPopup.gameObject.activeSelf)
        {
            inventoryLeftPopup.Button_Close();
        }
        else if (profile.gameObject.activeSelf)
        {
            profile.Button_Close();
        }
        else
        {
            Button_GoHomeScene();
        }
    }
    // 장비 중간 버튼
    public void Progress_WearMiddleToggleActive(int index)
    {
        // Ignored while a centering animation runs. The click sound plays only when the index
        // changes.
        if (!Check_TapMove())
        {
            wearToggles[index].Set(true, true);
            if (wearIndex != index)
            {
                SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
                wearIndex = index;
            }
        }
    }

    public void Progress_BikeMiddleToggleActive(int index)
    {
        if (!Check_TapMove())
        {
            bikeToggles[index].Set(true, true);
            if (bikeIndex != index)
            {
                SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
                bikeIndex = index;
            }
        }
    }

    bool Check_TapMove()
    {
        return buttonTapMove;
    }

    void Progress_MoveingFinish()
    {
        buttonTapMove = false;
    }

    void Progress_WearMiddleButton(int index)
    {
        // 장비 타입이 전체가 아닐 경우 0,1,2,3,4,5,6
        ITEM_TYPE itemType = Get_WearMiddleType(index);




        // Finds the first card of the requested type and centers the grid on the card two
        // positions after it, shifted 0.05 left. If no card has that type, nothing moves and
        // buttonTapMove stays false.
        for (int i = 0; i < wearInfoUIs.Count; i++)
        {
            ItemData itemData = wearInfoUIs[i].Get_ItemData();
            if (itemData == null)
            {
                continue;
            }

            if (itemData.Check_ItemType(itemType))
            {
                Vector3 destination = wearInfoUIs[i + 2].transform.position;
                destination = new Vector3(destination.x - 0.05f, destination.y, destination.z);

                wearGrid.GetComponent<UICenterOnChild>().Progress_ItemLeftCenter(destination, Progress_MoveingFinish);
                buttonTapMove = true;
                break;
            }
        }

    }

    /// <summary>
    /// Index comes from the button name and ranges 0 to 6; any other value falls through to the
    /// helmet.
    /// </summary>
    ITEM_TYPE Get_WearMiddleType(int index)
    {
        switch (index)
        {
            case 0:
                return ITEM_TYPE.EQUIP_WEAR_HELMET;
            case 1:
                return ITEM_TYPE.EQUIP_WEAR_JERSEY;
            case 2:
                return ITEM_TYPE.EQUIP_WEAR_PANTS;
            case 3:
                return ITEM_TYPE.EQUIP_WEAR_GLOVES;
            case 4:
                return ITEM_TYPE.EQUIP_WEAR_SHOES;
            case 5:
                return ITEM_TYPE.EQUIP_WEAR_PADS;
            case 6:
                return ITEM_TYPE.EQUIP_WEAR_SET;
            default:
                break;
        }

        return ITEM_TYPE.EQUIP_WEAR_HELMET;
    }

    void Progress_BikeMiddleButton(int index)
    {
        // 장비 타입이 전체가 아닐 경우 0,1,2,3,4,5,6
        ITEM_TYPE itemType = Get_BikeMiddleType(index);
        for (int i = 0; i < bikeInfoUIs.Count; i++)
        {
            ItemData itemData = bikeInfoUIs[i].Get_ItemData();
            if (itemData == null)
            {
                continue;
            }

            if (itemData.Check_ItemType(itemType))
            {
                Vector3 destination = bikeInfoUIs[i + 2].transform.position;
                destination = new Vector3(destination.x - 0.05f, destination.y, destination.z);

                bikeGrid.GetComponent<UICenterOnChild>().Progress_ItemLeftCenter(destination, Progress_MoveingFinish);

                buttonTapMove = true;
                break;
            }
        }
    }

    /// <summary>
    /// Same mapping scheme for bikes; an unknown index falls back to the frame.
    /// </summary>
    ITEM_TYPE Get_BikeMiddleType(int index)
    {
        switch (index)
        {
            case 0:
                return ITEM_TYPE.EQUIP_BIKE_FRAME;
            case 1:
                return ITEM_TYPE.EQUIP_BIKE_SUSPENSION;
            case 2:
                return ITEM_TYPE.EQUIP_BIKE_GEAR;
            case 3:
                return ITEM_TYPE.EQUIP_BIKE_SADDLE;
            case 4:
                return ITEM_TYPE.EQUIP_BIKE_REARTIRE;
            case 5:
                return ITEM_TYPE.EQUIP_BIKE_FRONTTIRE;
            case 6:
                return ITEM_TYPE.EQUIP_BIKE_SET;
            default:
                break;
        }

        return ITEM_TYPE.EQUIP_BIKE_FRAME;
    }

    // 강화재료 설정
    public void Refresh_Material()
    {
        // Shows the wear materials on the wear tab and the bike materials on every other tab.
        if (inventoryTap == InventoryTap.WEAR)
        {
            Refresh_WearMaterial();
        }
        else
        {
            Refresh_BikeMaterial();
        }
    }

    // 재화 설정
    public void Refresh_MoneyType()
    {
        // Runs every frame from Update as well as from Start.
        goldLabel.text = characterDB.Get_FinalGold().ToString();
        cashLabel.text = characterDB.Get_FinalCash().ToString();
    }

    void Refresh_WearMaterial()
    {
        for (int i = 0; i < enchantMaterials.Length; i++)
        {
            enchantMaterials[i].Set_MaterialItem((int)wearMaterial[i]);
        }
    }

    void Refresh_BikeMaterial()
    {
        for (int i = 0; i < enchantMaterials.Length; i++)
        {
            enchantMaterials[i].Set_MaterialItem((int)bikeMaterial[i]);
        }
    }

    /// <summary>
    /// Rebuilds the cards, materials, panel and gauges of the current tab; the item tab has nothing
    /// to rebuild here.
    /// </summary>
    public void Refresh_InventoryUI()
    {
        switch (inventoryTap)
        {
            case InventoryTap.WEAR:
                Refresh_WearTap();
                break;
            case InventoryTap.BIKE:
                Refresh_BikeTap();
                break;
            case InventoryTap.ITEM:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Order: rebuild the cards, show the materials, activate the wear panel, then reset the
    /// gauges.
    /// </summary>
    void Refresh_WearTap()
    {
        Init_WearItem();
        Refresh_WearMaterial();
        Progress_TapPanelControl((int)InventoryTap.WEAR);
        Refresh_StatGage();
    }

    void Refresh_BikeTap()
    {
        Init_BikeItem();
        Refresh_BikeMaterial();
        Progress_TapPanelControl((int)InventoryTap.BIKE);
        Refresh_StatGage();
    }

    void Refresh_CounsumItemTap()
    {
        Progress_TapPanelControl((int)InventoryTap.ITEM);
    }

    /// <summary>
    /// Opens the disassemble panel for the current tab and removes the highlight from the selected
    /// card; selectUI itself is kept. Outside the tutorial, only disassembleDisableObj stays on.
    /// </summary>
    public void Button_Disassemble()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

        inventoryLeftPopup.Init_DisassemblePanel();
        inventoryLeftPopup.Set_InventoryTap(inventoryTap);
        Init_SelectFalse();

        if (!ItemDB.Check_TutorialFinished_All())
        {
            upgradeDisableObj.SetActive(true);
            disassembleDisableObj.SetActive(true);
        }        
        else
        {
            upgradeDisableObj.SetActive(false);
            disassembleDisableObj.SetActive(true);
        }
    }

    /// <summary>
    /// Passes the currently selected card, which may be null, to the upgrade panel. Outside the
    /// tutorial, only upgradeDisableObj stays on.
    /// </summary>
    public void Button_Upgrade()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        inventoryLeftPopup.Init_UpgradePanel(selectUI);
        inventoryLeftPopup.Set_InventoryTap(inventoryTap);
        Init_SelectFalse();

        if (!ItemDB.Check_TutorialFinished_All())
        {
            upgradeDisableObj.SetActive(true);
            disassembleDisableObj.SetActive(true);
        }
        else
        {
            upgradeDisableObj.SetActive(true);
            disassembleDisableObj.SetActive(false);
        }
    }

    void Init_SelectFalse()
    {
        if (selectUI != null)
        {
            selectUI.Progress_Select(false);
        }
    }

    /// <summary>
    /// Outside the tutorial both covers are removed; during it both stay on.
    /// </summary>
    public void Progress_DisableObjFalse()
    {
        if (!ItemDB.Check_TutorialFinished_All())
        {
            upgradeDisableObj.SetActive(true);
            disassembleDisableObj.SetActive(true);
        }
        else
        {
            upgradeDisableObj.SetActive(false);
            disassembleDisableObj.SetActive(false);
        }
    }

    /// <summary>
    /// Has no tutorial guard, since Start uses it to open the default tab. The scroll panel returns
    /// to a fixed local position with zero clip offset, showing the start of the list.
    /// </summary>
    public void Button_Wear()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        inventoryTap = InventoryTap.WEAR;
        Refresh_WearTap();
        wearToggles[0].Start();
        wearToggles[0].Set(true, false);

        wearPanel.transform.localPosition = new Vector3(-26.00003f, -27.53949f, 0);
        wearPanel.clipOffset = Vector2.zero;

        inventoryLeftPopup.Set_InventoryTap(InventoryTap.WEAR);
    }

    public void Button_Bike()
    {
        // The bike tab is locked until the tutorial is finished.
        if (!ItemDB.Check_TutorialFinished_All())
        {
            return;
        }

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        inventoryTap = InventoryTap.BIKE;
        Refresh_BikeTap();
        bikeToggles[0].Start();
        bikeToggles[0].Set(true, false);
        bikePanel.transform.localPosition = new Vector3(-26.00003f, -27.53949f, 0);
        bikePanel.clipOffset = Vector2.zero;

        inventoryLeftPopup.Set_InventoryTap(InventoryTap.BIKE);
    }

    public void Button_ConsumItem()
    {
        if (!ItemDB.Check_TutorialFinished_All())
        {
            return;
        }

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        inventoryTap = InventoryTap.ITEM;
        // The item tab has no card grid; it only opens the consumable panel and switches the
        // visible panel.
        inventoryLeftPopup.Init_CounsumItemPanel();
        Refresh_CounsumItemTap();
    }

    public void Button_WearMiddle(GameObject categoryButton)
    {
        if (!ItemDB.Check_TutorialFinished_All())
        {
            return;
        }

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        // The button's GameObject name is parsed as the category index, so buttons must be named
        // with digits; any other name makes int.Parse throw a FormatException.
        Progress_WearMiddleButton(int.Parse(categoryButton.name));
    }

    public void Button_BikeMiddle(GameObject categoryButton)
    {
        if (!ItemDB.Check_TutorialFinished_All())
        {
            return;
        }

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        Progress_BikeMiddleButton(int.Parse(categoryButton.name));
    }

    // 광고 보여주기 대신 보석 팝업
    public void Init_GemRequirePopup()
    {
        gemRequirePopup.Init_Popup();
    }

    public void Button_Cash()
    {
        if (!ItemDB.Check_TutorialFinished_All())
        {
            return;
        }

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        // The cash and gold buttons open the same popup with different arguments, 2 here and 1
        // below.
        cashShopPopup.Init_CashShop(2);
    }

    public void Button_Gold()
    {
        if (!ItemDB.Check_TutorialFinished_All())
        {
            return;
        }

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        cashShopPopup.Init_CashShop(1);
    }

    public void Button_GoHomeScene()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        blockPanel.SetActive(true);
        // Invoke finds FadeOut by its string name after the fade-in and show durations, so
        // renaming that method would stop the transition without a compile error.
        Invoke("FadeOut", fadeInDuration + showDuration);
    }
    
    void FadeOut()
    {
        // Passes BaseScene.FadeOut the method name that KeyEnum returns for KEY_LOAD_NEXT_SCENE.
        FadeOut(fadeOutDuration, KeyEnum.GetKeyValue(KEY_METHOD_LIST.KEY_LOAD_NEXT_SCENE));
    }

    void LoadNextScene()
    {
        // The home is already loading, held by Progress_LoadHomeAsync: letting it activate opens it.
        homeAsync.allowSceneActivation = true;
    }
    #endregion

    /// <summary>
    /// Exactly one panel ends active, the one at activeIndex; an index outside the array leaves all
    /// of them off.
    /// </summary>
    void Progress_TapPanelControl(int activeIndex)
    {
        for (int i = 0; i < panels.Length; i++)
        {
            panels[i].SetActive(i == activeIndex);
        }
    }
}
