using UnityEngine;

/// <summary>
/// 인벤토리 소모 아이템 장착 슬롯에서 사용되는 스크립트
/// 버튼 제거, 이미지 보여주기.
/// </summary>
public class ConsumableItemPopupSlot : MonoBehaviour
{
    private int itemKey;

    [SerializeField]
    private ConsumableItemSlot.ConsumableItem itemType;

    [SerializeField]
    private UISprite itemSprite;

    [SerializeField]
    private UILabel itemLabel;

    [SerializeField]
    private GameObject removeButton;

    private CharacterDB curDB;

    private void Start()
    {
        Refresh_Slot();
    }

    /// <summary>
    /// 캐릭터 DB에서 소모 아이템 데이터 받아오며 슬롯정보 갱신
    /// </summary>
    public void Refresh_Slot()
    {
        if (curDB == null)
            curDB = ItemDB.Get_CharacterDB();

        // Any type other than Active reads the passive slot.
        if (itemType == ConsumableItemSlot.ConsumableItem.Active)
            itemKey = curDB.useActiveItem;
        else
            itemKey = curDB.usePassiveItem;

        // Key 0 means the slot is empty. The icon and the remove button hide, and the placeholder
        // label shows.
        itemSprite.enabled = (itemKey != 0);
        itemSprite.spriteName = TableManager.Get_ConsumableItemSpriteName(itemKey);
        itemSprite.MakePixelPerfect();

        removeButton.SetActive(itemSprite.enabled);
        itemLabel.enabled = itemKey == 0;
    }

    /// <summary>
    /// 소모 아이템 제거 버튼
    /// 등록한 소모 아이템을 제거하고 슬롯정보 갱신
    /// </summary>
    public void Button_RemoveItem()
    {
        // Clears the field in the character DB itself, so other slots that read the same field see
        // it empty when they next refresh.
        if(itemType == ConsumableItemSlot.ConsumableItem.Active)
        {
            curDB.useActiveItem = 0;
        }
        else
        {
            curDB.usePassiveItem = 0;
        }
        itemKey = 0;
        Refresh_Slot();
    }
}
