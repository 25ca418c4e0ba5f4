using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Left panel of the inventory, in upgrade or dismantle mode. While it is open, item taps come
/// here: upgrade mode takes one item, dismantle mode gathers up to one item per slot. Items of
/// the other tab are dropped when the tab changes. The spend itself is not done here yet.
/// </summary>
public class InventoryLeftPopup : MonoBehaviour
{
    public enum LeftPopUp
    {
        Upgrade,
        Disassemble
    }

    [SerializeField] private GameObject upgradePanel;
    [SerializeField] private GameObject disassemblePanel;
    [SerializeField] private DisassembleSlot[] disassembleSlots;

    private LeftPopUp panelState = LeftPopUp.Upgrade;
    private InventoryUIManager.InventoryTap inventoryTap = InventoryUIManager.InventoryTap.WEAR;
    private ItemInfoUI upgradeItem;
    private List<ItemInfoUI> disassembleItems = new List<ItemInfoUI>();

    /// <summary>
    /// Opens the upgrade panel on selectUI (none if null).
    /// </summary>
    public void Init_UpgradePanel(ItemInfoUI selectUI)
    {
        Open(LeftPopUp.Upgrade);
        if (selectUI != null)
        {
            Progress_ItemHandler(selectUI);
        }
    }

    public void Init_DisassemblePanel()
    {
        Open(LeftPopUp.Disassemble);
    }

    /// <summary>
    /// Consumables cannot be upgraded or dismantled, so the consumable tab closes the panel.
    /// </summary>
    public void Init_CounsumItemPanel()
    {
        Button_Close();
    }

    public void Set_InventoryTap(InventoryUIManager.InventoryTap tap)
    {
        if (tap != inventoryTap)
        {
            Clear_Items();
        }
        inventoryTap = tap;
    }

    public bool Check_PanelState(LeftPopUp key)
    {
        return panelState == key;
    }

    /// <summary>
    /// Upgrade: tItem becomes the item to upgrade. Dismantle: tItem is added, or removed if it is
    /// already in; an item beyond the slot count is ignored.
    /// </summary>
    public void Progress_ItemHandler(ItemInfoUI tItem)
    {
        if (panelState == LeftPopUp.Upgrade)
        {
            if (upgradeItem != null)
            {
                upgradeItem.Refresh_InitUI();
            }
            upgradeItem = tItem;
            upgradeItem.Refresh_Upgrade();
        }
        else if (disassembleItems.Contains(tItem))
        {
            tItem.Refresh_InitUI();
            Remove_DisassemleItem(tItem);
        }
        else if (disassembleItems.Count < disassembleSlots.Length)
        {
            disassembleItems.Add(tItem);
            tItem.Refresh_Disassemble();
            Refresh_DisassembleSlots();
        }
    }

    public void Remove_DisassemleItem(ItemInfoUI tItem)
    {
        disassembleItems.Remove(tItem);
        Refresh_DisassembleSlots();
    }

    public void Button_Close()
    {
        Clear_Items();
        gameObject.SetActive(false);
        InventoryUIManager.Instance.Progress_DisableObjFalse();
    }

    private void Open(LeftPopUp state)
    {
        Clear_Items();
        panelState = state;
        upgradePanel.SetActive(state == LeftPopUp.Upgrade);
        disassemblePanel.SetActive(state == LeftPopUp.Disassemble);
        gameObject.SetActive(true);
    }

    private void Clear_Items()
    {
        if (upgradeItem != null)
        {
            upgradeItem.Refresh_InitUI();
            upgradeItem = null;
        }
        // Cells destroyed by a grid rebuild compare equal to null and are skipped.
        for (int i = 0; i < disassembleItems.Count; i++)
        {
            if (disassembleItems[i] != null)
            {
                disassembleItems[i].Refresh_InitUI();
            }
        }
        disassembleItems.Clear();
        Refresh_DisassembleSlots();
    }

    private void Refresh_DisassembleSlots()
    {
        for (int i = 0; i < disassembleSlots.Length; i++)
        {
            disassembleSlots[i].Init_ItemData(i < disassembleItems.Count ? disassembleItems[i] : null);
        }
    }
}
