/*
 * Inventory tab entry for one consumable item type, showing its icon, owned count, localized
 * description and two blocking panels. Init_ItemInfo runs on Start and Refresh_ItemInfo runs after
 * an equip; both read the count from the character DB. A count of zero or less shows countBlock,
 * and an equipped item shows equipBlock and registers this entry with InventoryUIManager through
 * Init_ConsumUI. Button_Equip plays the click sound, shows the equip block and hands this entry to
 * the manager for the swap popup.
 */
using UnityEngine;

/// <summary>
/// 인벤토리 소모 아이템 탭에서 사용되는 스크립트
/// 아이템 키로 아이템 이미지 지정, 보유 수량을 보여준다. 장착
/// </summary>
public class ConsumableItemUI : MonoBehaviour
{
    [SerializeField]
    private InventoryUIManager inventoryUIManager;

    [SerializeField]
    private CONSUM_KEY itemKey;

    [SerializeField]
    private UISprite itemSprite;

    [SerializeField]
    private UILabel countLabel;

    [SerializeField]
    private UILabel descriptionLabel;

    [SerializeField]
    private int lanKey;

    [SerializeField]
    private string parameter;

    [Header("막기 버튼 패널들")]
    [SerializeField]
    private GameObject equipBlock;
    [SerializeField]
    private GameObject countBlock;

    private CharacterDB curDB;

    private void Start()
    {
        Init_ItemInfo();
    }

    /// <summary>
    /// 캐릭터DB에서 아이템 수량 받아오고 
    /// 이미지를 보여준다.
    /// </summary>
    private void Init_ItemInfo()
    {
        curDB = ItemDB.Get_CharacterDB();
        int count = curDB.Get_ConsumAbleItemCount((int)itemKey);

        itemSprite.spriteName = TableManager.Get_ConsumableItemSpriteName((int)itemKey);
        itemSprite.MakePixelPerfect();

        // The description is formatted from lanKey and the serialized parameter, which is passed
        // as the single format argument.
        descriptionLabel.Progress_AddEvent();
        descriptionLabel.Set_TextFormat("{0} {1}", lanKey, new System.Collections.Generic.List<object> { parameter });

        countLabel.text = string.Format("X{0}", count);
        // Zero or a negative count covers the entry with countBlock. For example, 0 owned shows
        // "X0" under the block.
        countBlock.SetActive(count <= 0);
        equipBlock.SetActive(Check_Equiped());

        // When this item is already in either DB slot, the manager is given this entry and the
        // equip block stays on.
        if (Check_Equiped())
        {
            inventoryUIManager.Init_ConsumUI(this);
            Progress_EquipBlock(true);
        }
    }

    /// <summary>
    /// 장착 후 UI 갱신용
    /// </summary>
    public void Refresh_ItemInfo()
    {
        // Same steps as Init_ItemInfo except for the description label, which is only set up once
        // on Start.
        curDB = ItemDB.Get_CharacterDB();
        int count = curDB.Get_ConsumAbleItemCount((int)itemKey);

        itemSprite.spriteName = TableManager.Get_ConsumableItemSpriteName((int)itemKey);
        itemSprite.MakePixelPerfect();
        countLabel.text = string.Format("X{0}", count);
        countBlock.SetActive(count <= 0);
        equipBlock.SetActive(Check_Equiped());

        if (Check_Equiped())
        {
            inventoryUIManager.Init_ConsumUI(this);
            Progress_EquipBlock(true);
        }  
    }

    /// <summary>
    /// 해당 아이템의 장착 여부 확인
    /// </summary>
    private bool Check_Equiped()
    {
        // Matches either the active or the passive field, so the item counts as equipped whichever
        // slot holds it.
        return ((int)itemKey == curDB.useActiveItem || (int)itemKey == curDB.usePassiveItem);
    }

    /// <summary>
    /// 현재 아이템이 액티브인지 패시브인지 확인
    /// </summary>
    public bool Check_ActiveType()
    {
        return ExtensionMethod.Check_IsActive(itemKey);
    }

    /// <summary>
    /// 인벤토리 매니저에게 이 슬롯을 전달한다.
    /// 교체 팝업창에 정보를 전달하기 위해서.
    /// </summary>
    private void Progress_Equip()
    {
        // The block is shown before the manager is called, so the entry is covered while the swap
        // popup is handled.
        Progress_EquipBlock(true);
        inventoryUIManager.Progress_ConsumItemEquipSlot(this);
    }

    private void Progress_EquipBlock(bool check)
    {
        equipBlock.SetActive(check);
    }

    public int Get_ItemKey()
    {
        return (int)itemKey;
    }

    public void Button_Equip()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        Progress_Equip();
    }
}
