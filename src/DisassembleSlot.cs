/*
 * One slot of the disassemble popup, filled from an inventory cell's ItemData with its icon, grade
 * badge and enchant stars. Init_ItemData with null clears the slot. Otherwise it stores the source
 * ItemInfoUI and its data. Button_RemoveItem clears the mark on that source cell and asks the
 * InventoryLeftPopup to drop it from the disassemble set.
 */
using UnityEngine;

/// <summary>
/// 분해 팝업에서 사용되는 슬롯 스크립트
/// 아이템 데이터를 받아서 갱신한다.
/// </summary>
public class DisassembleSlot : MonoBehaviour
{
    private ItemInfoUI myInfoUI;
    private ItemData assignmentedItemData;

    [SerializeField]
    private InventoryLeftPopup popup;

    [SerializeField]
    private GameObject noneItem;

    [SerializeField]
    private UISprite itemSprite;

    [SerializeField]
    private UISprite itemGradeBadge;

    [SerializeField]
    private UISprite[] upgradeStars;
    
    public void Init_ItemData(ItemInfoUI tItem)
    {
        // A null cell routes to the clearing path, so callers can empty the slot through the same
        // entry point.
        if(tItem == null)
        {
            Progress_RemoveDisassembleItem();
            return;
        }

        myInfoUI = tItem;
        assignmentedItemData = myInfoUI.Get_ItemData();

        itemSprite.spriteName = TableManager.GetInstance().Get_ItemIcon(assignmentedItemData.itemID, ItemDB.Get_CharacterDB());
        itemGradeBadge.spriteName = TableManager.Get_GradeSpriteName(assignmentedItemData.itemGrade);

        Refresh_Stars();

        // noneItem is turned on here when an item is assigned and turned off by
        // Progress_RemoveDisassembleItem.
        noneItem.SetActive(true);
    }

    public void Progress_RemoveDisassembleItem()
    {
        myInfoUI = null;
        assignmentedItemData = null;

        noneItem.SetActive(false);
    }

    /// <summary>
    /// 아이템의 강화 정도에 따른 별 표시를 갱신한다.
    /// </summary>
    private void Refresh_Stars()
    {
        int curEnchVal = assignmentedItemData.curEnchantVal;

        // Star i is lit when i is below the enchant value. For example, enchant 2 with five stars
        // gives on, on, off, off, off.
        for(int i = 0; i < upgradeStars.Length; i++)
        {
            if(i < curEnchVal)
            {
                upgradeStars[i].spriteName = "icon-Star_on";
            }
            else
            {
                upgradeStars[i].spriteName = "icon-Star_off";
            }
        }
    }

    public void Button_RemoveItem()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        // The source cell's upgrade or disassemble mark is hidden before the popup removes it.
        myInfoUI.Refresh_InitUI();
        popup.Remove_DisassemleItem(myInfoUI);
    }
}
