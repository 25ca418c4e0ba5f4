using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Left panel of the inventory, in upgrade or dismantle mode. While it is open, item taps come
/// here: upgrade mode takes one item, dismantle mode gathers up to one item per slot. Items of
/// the other tab are dropped when the tab changes. Costs and yields come from the enchant table
/// (TableEnchantDisassembleManager) by the item's grade and part type.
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

    [Header("Upgrade: the material it takes (owned / still needed) and the gold price")]
    [SerializeField] private UISprite upgradeMaterialSprite;
    [SerializeField] private UILabel upgradeMaterialLabel;
    [SerializeField] private UILabel upgradePriceLabel;

    [Header("Dismantle: the materials given back and the gold price")]
    [SerializeField] private DisassembleReward[] disassembleRewards;
    [SerializeField] private UILabel disassemblePriceLabel;

    [SerializeField, Header("Why an upgrade or dismantle was refused")]
    private UILabel noticeLabel;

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
    /// Upgrade: tItem becomes the item to upgrade, unless it is a set. Dismantle: tItem is added,
    /// or removed if it is already in; equipped and set items, and an item beyond the slot count,
    /// are not taken.
    /// </summary>
    public void Progress_ItemHandler(ItemInfoUI tItem)
    {
        Show_Notice(string.Empty);
        if (panelState == LeftPopUp.Upgrade)
        {
            if (tItem.Check_SetItem())
            {
                Show_Notice("Set items can't be upgraded.");
                return;
            }
            if (upgradeItem != null)
            {
                upgradeItem.Refresh_InitUI();
            }
            upgradeItem = tItem;
            upgradeItem.Refresh_Upgrade();
            Refresh_UpgradeInfo();
        }
        else if (disassembleItems.Contains(tItem))
        {
            tItem.Refresh_InitUI();
            Remove_DisassemleItem(tItem);
        }
        else if (tItem.Check_CanDisassemble() == false)
        {
            Show_Notice("Equipped and set items can't be disassembled.");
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

    /// <summary>
    /// Upgrades the chosen item once: it pays the price and puts in its material, as much as is
    /// owned up to what the next star still needs; the star is gained when that need is filled.
    /// Refused for an item with all its stars, with none of the material, or short of gold.
    /// </summary>
    public void Button_Upgrade()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        if (upgradeItem == null)
        {
            return;
        }

        ItemData item = upgradeItem.Get_ItemData();
        if (item.Check_CanCnchant() == false)
        {
            Show_Notice("The item has all its stars.");
            return;
        }
        CharacterDB db = ItemDB.Get_CharacterDB();
        TableEnchantDisassembleManager table = TableManager.GetInstance().Get_EnchantDisassembleManager();
        int material = (int)table.Get_ItemEnchantMaterial(item.itemGrade, item.itemType);
        int need = item.Get_UpgradeNeedTotalAmount();
        int amount = Mathf.Min(db.Get_MaterialCount(material), need - item.enchantCount);
        if (amount <= 0)
        {
            Show_Notice("There is not enough Materials.");
            return;
        }
        if (ItemDB.Process_SpendMoneyType(TYPE_KEY.RESOURCE_GOLD, table.Get_UpgradePrice(item.itemGrade, item.itemType)) == false)
        {
            Show_Notice("There is not enough Gold.");
            return;
        }

        db.Process_SpendMaterial(material, amount);
        item.enchantCount += amount;
        if (item.enchantCount >= need)
        {
            item.enchantCount = 0;
            item.EnchantUp(item.curEnchantVal + 1);
            if (item.Check_IsEnchatMax())
            {
                db.Add_StatisticsValue(item.Get_MaxEnchantStatisticsType(), 1);
                db.Add_StatisticsValue(E_STATISTICS_KEY.KEY_ITEM_ENCHANT_MAX, 1);
            }
        }
        ItemDB.Progress_Save();

        upgradeItem.Refresh_ItemInfo();
        Refresh_UpgradeInfo();
        InventoryUIManager.Instance.Refresh_Material();
        InventoryUIManager.Instance.Refresh_StatGage();
    }

    /// <summary>
    /// Dismantles the chosen items: pays their price, takes them away and gives back their
    /// material by their stars. Refused short of gold.
    /// </summary>
    public void Button_Disassemble()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        if (disassembleItems.Count == 0)
        {
            return;
        }
        if (ItemDB.Process_SpendMoneyType(TYPE_KEY.RESOURCE_GOLD, Get_DisassemblePrice()) == false)
        {
            Show_Notice("There is not enough Gold.");
            return;
        }

        CharacterDB db = ItemDB.Get_CharacterDB();
        foreach (KeyValuePair<int, int> reward in Get_DisassembleRewards())
        {
            db.Add_ItemCount(reward.Key, reward.Value);
        }
        for (int i = 0; i < disassembleItems.Count; i++)
        {
            db.Remove_Item(disassembleItems[i].Get_ItemUID());
        }
        ItemDB.Progress_Save();

        // The grid is built again without the dismantled items.
        disassembleItems.Clear();
        Refresh_DisassembleSlots();
        InventoryUIManager.Instance.Refresh_InventoryUI();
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
        Show_Notice(string.Empty);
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
        }
        upgradeItem = null;
        Refresh_UpgradeInfo();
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

    private void Show_Notice(string text)
    {
        noticeLabel.text = text;
    }

    /// <summary>
    /// The chosen item's material, "owned/still needed" ("MAX" with all its stars), and its price.
    /// </summary>
    private void Refresh_UpgradeInfo()
    {
        if (upgradeItem == null)
        {
            upgradeMaterialSprite.spriteName = string.Empty;
            upgradeMaterialLabel.text = string.Empty;
            upgradePriceLabel.text = string.Empty;
            return;
        }

        ItemData item = upgradeItem.Get_ItemData();
        TableEnchantDisassembleManager table = TableManager.GetInstance().Get_EnchantDisassembleManager();
        int material = (int)table.Get_ItemEnchantMaterial(item.itemGrade, item.itemType);
        upgradeMaterialSprite.spriteName = TableManager.Get_MaterialSpriteName((ITEM_MATERIAL)material);
        upgradeMaterialLabel.text = item.Check_CanCnchant()
            ? string.Format("{0}/{1}", ItemDB.Get_CharacterDB().Get_MaterialCount(material), item.Get_UpgradeNeedTotalAmount() - item.enchantCount)
            : "MAX";
        upgradePriceLabel.text = table.Get_UpgradePrice(item.itemGrade, item.itemType).ToString();
    }

    /// <summary>
    /// The chosen items in the slots, the materials they give back and their total price.
    /// </summary>
    private void Refresh_DisassembleSlots()
    {
        for (int i = 0; i < disassembleSlots.Length; i++)
        {
            disassembleSlots[i].Init_ItemData(i < disassembleItems.Count ? disassembleItems[i] : null);
        }

        List<KeyValuePair<int, int>> rewards = new List<KeyValuePair<int, int>>(Get_DisassembleRewards());
        for (int i = 0; i < disassembleRewards.Length; i++)
        {
            disassembleRewards[i].gameObject.SetActive(i < rewards.Count);
            if (i < rewards.Count)
            {
                disassembleRewards[i].Init_RewardItem(rewards[i].Key, rewards[i].Value);
            }
        }
        disassemblePriceLabel.text = disassembleItems.Count == 0 ? string.Empty : Get_DisassemblePrice().ToString();
    }

    private int Get_DisassemblePrice()
    {
        TableEnchantDisassembleManager table = TableManager.GetInstance().Get_EnchantDisassembleManager();
        int price = 0;
        for (int i = 0; i < disassembleItems.Count; i++)
        {
            ItemData item = disassembleItems[i].Get_ItemData();
            price += table.Get_DisassemblePrice(item.itemGrade, item.itemType);
        }
        return price;
    }

    /// <summary>
    /// Material item ID to the amount the chosen items give back.
    /// </summary>
    private Dictionary<int, int> Get_DisassembleRewards()
    {
        TableEnchantDisassembleManager table = TableManager.GetInstance().Get_EnchantDisassembleManager();
        Dictionary<int, int> rewards = new Dictionary<int, int>();
        for (int i = 0; i < disassembleItems.Count; i++)
        {
            ItemData item = disassembleItems[i].Get_ItemData();
            int material = (int)table.Get_ItemEnchantMaterial(item.itemGrade, item.itemType);
            int amount;
            rewards.TryGetValue(material, out amount);
            rewards[material] = amount + table.Get_DisassembleAmount(item.itemGrade, item.itemType, item.curEnchantVal);
        }
        return rewards;
    }
}
