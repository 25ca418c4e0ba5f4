/*
 * Drives one inventory grid cell for an ItemData, covering its grade badge, icon, stack amount,
 * enchant stars, main stat, upgrade progress, level-cap block, new mark, selection mark and equip
 * mark. Init_ItemData fills the cell, or blanks it for null, and calls Refresh_ItemInfo, which
 * registers the cell with InventoryUIManager when the character DB reports it equipped. Clicks
 * arrive through Button_Click for plain browsing or Button_ItemClick, which routes by whether the
 * manager's left panel is open and which popup it shows. Tutorial state can block both. The Check_
 * helpers let callers decide what may be disassembled.
 */
using UnityEngine;

/// <summary>
/// 인벤토리 아이템 슬롯의 기본 스크립트
/// 업그레이드 및 분해, 장비 변경 등 인벤토리 탭에서 이루어지는 기본적이고 가장 핵심적인 데이터 흐름이 이루어진다.
/// </summary>
public class ItemInfoUI : MonoBehaviour
{
    private ItemData myItemData;
    public InventoryUIManager inventoryUIManger;

    private CharacterDB charDB;

    [Header("아이템 선택마크")]
    [SerializeField]
    private GameObject selectMark;

    [SerializeField, Header("아이템 정보 셋트")]
    private GameObject itemInfos;

    [Header("아이템 정보")]
    [SerializeField]
    private UISprite gradeBadge;

    [SerializeField]
    private UISprite itemSprite;

    [SerializeField]
    private UILabel itemAmountLabel;

    [SerializeField]
    private GameObject isNewItem;

    [SerializeField, Header("아이템 업그레이드 별")]
    private UISprite[] stars;

    [SerializeField, Header("업그레이드 라벨 & 게이지")]
    private UILabel upgradeLabel;

    [SerializeField]
    private UISlider upgradeGage;

    [Header("장비 장착됨 버튼")]
    [SerializeField]
    private GameObject equipButton;

    [SerializeField, Header("레벨 캡 막기 패널")]
    private GameObject lvCapBlock;
    [SerializeField]
    private UILabel lvCapLabel;

    [Header("능력치 라벨들")]
    [SerializeField]
    private UILabel statLabel;

    [SerializeField]
    private UILabel statNumberLabel;

    [Header("아이템 상태 표시")]
    [SerializeField]
    private GameObject itemState;

    [SerializeField]
    private UISprite stateSprite;

    [SerializeField, Header("튜토리얼용 장착 막기 Obj")]
    private GameObject tutoEquipBlockObj;
    
    /// <summary>
    /// 아이템의 기본 값을 설정한다.
    /// </summary>
    /// <param name="tItemData"></param>
    /// <param name="amount"></param>
    public void Init_ItemData(ItemData tItemData, int amount)
    {
        // The DB is fetched before the null check, and Refresh_LvCap relies on it for the
        // character level.
        charDB = ItemDB.Get_CharacterDB();

        myItemData = tItemData;

        // myItemData is stored even when null, so both click handlers can return early on an empty
        // cell.
        if(tItemData == null)
        {
            Init_NullData();
            return;
        }

        gradeBadge.spriteName = TableManager.Get_GradeSpriteName(myItemData.itemGrade);
        // The amount text is always written, but the label is shown only for stacks larger than 1.
        itemAmountLabel.gameObject.SetActive(amount > 1);
        itemAmountLabel.text = string.Format("X{0}", amount);
        itemSprite.spriteName = TableManager.GetInstance().Get_ItemIcon(myItemData.itemID, ItemDB.Get_CharacterDB());
        itemSprite.MakePixelPerfect();
        // Refresh_ItemInfo may register this cell with the manager as equipped, so it runs once
        // the icon and badge are set.
        Refresh_ItemInfo();
        Refresh_LvCap();
        isNewItem.SetActive(myItemData.Check_IsNewItem());
    }

    /// <summary>
    /// 튜토리얼 관련 버튼 활성화
    /// </summary>
    /// <param name="active"></param>
    public void Progress_TutorialSetting(bool active)
    {
        if (!ItemDB.Check_TutorialFinished_All())
        {
            // During the tutorial, the block object is shown when active is false, and the click
            // handlers then ignore this cell. After all tutorials finish, this call changes
            // nothing.
            tutoEquipBlockObj.SetActive(!active);
        }
    }

    /// <summary>
    /// 전달된 아이템의 정보가 없을 경우 서브 이미지&라벨들을 비활성화한다.
    /// </summary>
    private void Init_NullData()
    {
        // Hides only the components and the info group; the data fields are left as set by
        // Init_ItemData.
        gradeBadge.enabled = false;
        itemAmountLabel.enabled = false;
        itemSprite.enabled = false;

        for (int i = 0; i < stars.Length; i++)
            stars[i].enabled = false;

        itemInfos.SetActive(false);

        isNewItem.SetActive(false);
    }

    public void Refresh_ItemInfo()
    {
        Refresh_StatLabel();
        Refresh_Stars();
        Refresh_UpgradeInfo();

        if (ItemDB.Get_CharacterDB().Check_ItemIsEquip(myItemData.uID))
        {
            inventoryUIManger.Regist_ItemInfo(this);
        }
    }

    /// <summary>
    /// 아이템 선택 여부 설정
    /// </summary>
    /// <param name="select"></param>
    public void Progress_Select(bool select)
    {
        selectMark.SetActive(select);
    }

    /// <summary>
    /// 아이템의 별 갯수 갱신
    /// </summary>
    private void Refresh_Stars()
    {
        // Five marks are built first and then copied onto the star sprites. Set items get every
        // star lit regardless of enchant. For a non-set item with curEnchantVal 3, the stars read
        // on, on, on, off, off.
        string[] spriteMarks = new string[5];

        for(int i = 0; i < spriteMarks.Length; i++)
        {
            if(i< myItemData.curEnchantVal || myItemData.Check_TypeIsBikeSet() || myItemData.Check_TypeIsWearSet())
            {
                spriteMarks[i] = "icon-Star_on";
            }
            else
            {
                spriteMarks[i] = "icon-Star_off";
            }
        }

        for(int i= 0; i< stars.Length; i++)
        {
            stars[i].spriteName = spriteMarks[i];
        }
    }

    private void Refresh_StatLabel()
    {
        var tStatList = myItemData.Get_StatList();
        // Set items label their stat with localization key 60002262, keeping only the text before
        // the first ':' when there is one. For example, "Power: 10" becomes "Power".
        if(myItemData.Check_TypeIsBikeSet() || myItemData.Check_TypeIsWearSet())
        {
            string tStr = TableManager.GetInstance().Get_LocalizationText(Get_StatLocalKey(0));
            if (tStr.Contains(":"))
            {
                statLabel.text = tStr.Substring(0, tStr.IndexOf(":"));
            }
            else
            {
                statLabel.text = tStr;
            }
        }
        else if(tStatList.Count > 0)
        {
            // Other items use the first stat's key as the label's TextKey. With an empty stat list
            // the label keeps its previous text.
            statLabel.TextKey = Get_StatLocalKey(tStatList[0].statKey);
        }

        statNumberLabel.text = Get_StatValue();
    }

    private void Refresh_UpgradeInfo()
    {
        // Enchant 5 or more, and any set item, counts as fully upgraded and shows 100/100 with a
        // full gauge.
        if (myItemData.curEnchantVal >= 5 || myItemData.Check_TypeIsWearSet() || myItemData.Check_TypeIsBikeSet())
        {
            upgradeLabel.text = string.Format("{0:0}/{1}", 100, 100);
            upgradeGage.value = 1f;
            return;
        }

        // Progress is enchantCount over the total needed. For example, 3 of 12 gives 25, so the
        // label shows "25/100" and the gauge 0.25.
        float curValue = (float)myItemData.enchantCount / (float)myItemData.Get_UpgradeNeedTotalAmount() * 100f;
        upgradeLabel.text = string.Format("{0:0}/{1}", curValue, 100);
        upgradeGage.value = myItemData.enchantCount / (float)myItemData.Get_UpgradeNeedTotalAmount();
    }

    private void Refresh_LvCap()
    {
        // The block appears while the character level is below the item's restriction. For
        // example, level 9 against restriction 10 shows the block with "Lv.10".
        lvCapBlock.SetActive((charDB.Get_Level() < myItemData.iRestrictionLv));
        lvCapLabel.text = string.Format("Lv.{0}", myItemData.iRestrictionLv);
    }

    /// <summary>
    /// 장착 여부 갱신
    /// </summary>
    /// <param name="equip"></param>
    public void Refresh_Equip(bool equip)
    {
        if (equipButton != null)
            equipButton.SetActive(equip);
    }

    /// <summary>
    /// Set items resolve to the text of key 60002262, and other items to the text for statKey
    /// itself.
    /// </summary>
    private string Get_StatName(int statKey)
    {
        if(myItemData.Check_ItemType(ITEM_TYPE.EQUIP_BIKE_SET) || myItemData.Check_ItemType(ITEM_TYPE.EQUIP_WEAR_SET))
        {
            return TableManager.GetInstance().Get_LocalizationText(60002262);
        }
        return TableManager.GetInstance().Get_LocalizationText(statKey);
    }

    private int Get_StatLocalKey(int statKey)
    {
        if (myItemData.Check_ItemType(ITEM_TYPE.EQUIP_BIKE_SET) || myItemData.Check_ItemType(ITEM_TYPE.EQUIP_WEAR_SET))
        {
            return 60002262;
        }
        return statKey;
    }

    private string Get_StatValue()
    {
        if (myItemData.Check_ItemType(ITEM_TYPE.EQUIP_BIKE_SET) || myItemData.Check_ItemType(ITEM_TYPE.EQUIP_WEAR_SET))
        {
            // Set items show their first attribute's value multiplied by six. For example, 5 is
            // shown as "30". Other items show Get_FinalStat.
            return (myItemData.attributeList[0].statValue * 6).ToString();
        }
        return myItemData.Get_FinalStat().ToString();
    }

    public ITEM_TYPE Get_MyItemType()
    {
        return myItemData.itemType;
    }
    
	public int Get_ItemUID()
    {
        return myItemData.uID;
    }

    public ItemData Get_ItemData()
    {
        return myItemData;
    }

    /// <summary>
    /// 아이템 클릭하면 정보 보여주고,
    /// 선택된 아이템 정보를 인벤토리 매니저에 넘긴다.
    /// </summary>
    public void Button_Click()
    {
        // Empty cells ignore clicks.
        if (myItemData == null) return;

        if (!ItemDB.Check_TutorialFinished_All())
        {
            // During the tutorial, a visible block swallows the click. Otherwise the tutorial
            // arrow is hidden before the normal flow runs.
            if (tutoEquipBlockObj.activeSelf)
                return;
            
            inventoryUIManger.Progress_TutoArrowDisactive();
        }

        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        myItemData.isNew = false;
        isNewItem.SetActive(false);
        // Selection info is updated first, then the info panel, then the stat gauge.
        inventoryUIManger.Refresh_SelectInfo(this);
        inventoryUIManger.Progress_InfoUIHandle(this);
        inventoryUIManger.Refresh_StatGage();
    }

    /// <summary>
    /// 분해 팝업창에서 아이템 클릭시 해당 슬롯의 이미지를 갱신한다.
    /// </summary>
    public void Button_ItemClick()
    {
        if (myItemData == null) return;

        if (!ItemDB.Check_TutorialFinished_All())
        {
            if (tutoEquipBlockObj.activeSelf)
                return;
        }

        myItemData.isNew = false;
        isNewItem.SetActive(false);

        // With the left panel closed, the cell is marked selected and offered to the manager as
        // the item to equip.
        if (!inventoryUIManger.Check_LeftPanelActive())
        {
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
            Progress_Select(true);
            inventoryUIManger.Progress_PreEquipItem(this, myItemData);
        }
        else if (inventoryUIManger.Check_LeftPanelActive())
        {
            // In the upgrade popup any item can be picked. In the other left popup only items
            // passing Check_CanDisassemble react; the rest are ignored without a sound.
            if (inventoryUIManger.Check_LeftPopup(InventoryLeftPopup.LeftPopUp.Upgrade))
            {
                SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
                inventoryUIManger.Refresh_SelectInfo(this);
                inventoryUIManger.Progress_InfoUIHandle(this);
            }
            else if (Check_CanDisassemble())
            {
                SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
                inventoryUIManger.Refresh_SelectInfo(this);
                inventoryUIManger.Progress_InfoUIHandle(this);
            }
        }   
    }
	
    /// <summary>
    /// 업그레이드나 분해 팝업창에서 넘어갈 때 UI 설정
    /// </summary>
    public void Refresh_InitUI()
    {
        itemState.SetActive(false);
    }

    /// <summary>
    /// 분해 및 업그레이드 팝업 여부에 따라 상태 표시
    /// </summary>
    public void Refresh_Upgrade()
    {
        itemState.SetActive(true);
        stateSprite.spriteName = "icon-Upgrade";
    }

    /// <summary>
    /// 분해 및 업그레이드 팝업 여부에 따라 상태 표시
    /// </summary>
    public void Refresh_Disassemble()
    {
        itemState.SetActive(true);
        stateSprite.spriteName = "icon-Disassemble";
    }

    /// <summary>
    /// 장착 여부 확인
    /// </summary>
    /// <returns></returns>
    public bool Check_Equip()
    {
        // Equip state is read from the equipButton's visibility, which Refresh_Equip sets, rather
        // than from the DB.
        return equipButton.activeSelf;
    }

    /// <summary>
    /// 기본템 판별
    /// </summary>
    /// <returns></returns>
    public bool Check_BasicItem()
    {
        CharacterDB cDB = ItemDB.Get_CharacterDB();
        // An item is basic when its uID equals the basic wear or bike UID for its type and the
        // character's bodyID. Types that are neither wear nor bike are never basic.
        if(ExtensionMethod.Check_TypeIsWear(myItemData.itemType))
        {
            return (myItemData.uID == ExtensionMethod.Get_BasicWearUID(myItemData.itemType, cDB.bodyID));
        }
        else if(ExtensionMethod.Check_TypeIsBike(myItemData.itemType))
        {
            return (myItemData.uID == ExtensionMethod.Get_BasicBikeUID(myItemData.itemType, cDB.bodyID));
        }
        return false;
    }

    /// <summary>
    /// 분해 안되는 셋트템 판별용
    /// </summary>
    /// <returns></returns>
    public bool Check_SetItem()
    {
        return (myItemData.Check_TypeIsBikeSet() || myItemData.Check_TypeIsWearSet());
    }

    public bool Check_CanDisassemble()
    {
        // Equipped items and set items are excluded from disassembly; everything else passes.
        if (Check_Equip() || Check_SetItem())
        {
            return false;
        }

        return true;
    }
}
