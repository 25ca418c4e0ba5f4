/*
 * Lookup of enchant and disassembly table data by item grade and item type. It is filled through
 * Add, and each getter reads straight from the TableItemEnchantDisassemleData stored for that
 * pair. The level-based getters pass the enchant level on unchanged, so that class's clamping and
 * its -1 and -2 results apply.
 */
using System.Collections.Generic;

public class TableEnchantDisassembleManager
{
    /// <summary>
    /// Two-level map, first by grade and then by type; each pair holds at most one data object.
    /// </summary>
    private Dictionary<ITEM_GRADE, Dictionary<ITEM_TYPE, TableItemEnchantDisassemleData>> itemDetailData = new Dictionary<ITEM_GRADE, Dictionary<ITEM_TYPE, TableItemEnchantDisassemleData>>();

    public TableEnchantDisassembleManager()
    {

    }

    public void Add(ITEM_GRADE grade, ITEM_TYPE type, TableItemEnchantDisassemleData data)
    {
        if (!itemDetailData.ContainsKey(grade))
        {
            itemDetailData.Add(grade, new Dictionary<ITEM_TYPE, TableItemEnchantDisassemleData>());
        }
        if (!itemDetailData[grade].ContainsKey(type))
        {
            // The first data added for a grade and type is kept; later ones are dropped.
            itemDetailData[grade].Add(type, data);
        }
    }

    public ENCHANT_KEY Get_ItemEnchantMaterial(ITEM_GRADE grade, ITEM_TYPE type)
    {
        // Every getter indexes directly, so a grade or type that was never added throws
        // KeyNotFoundException.
        return itemDetailData[grade][type].enchantMaterial;
    }

    // 강화 비용
    public int Get_UpgradePrice(ITEM_GRADE grade, ITEM_TYPE type)
    {
        return itemDetailData[grade][type].reinforcePrice;
    }

    // 아이템 강화, 현재 강화력에서 필요한 재료량 반환
    public int Get_UpgradeNeedReinforceAmount(ITEM_GRADE grade, ITEM_TYPE type, int enchantLevel)
    {
        return itemDetailData[grade][type].Get_ReinforceNeedAmount(enchantLevel);
    }

    // 스탯 1개에 대한 보정치획득
    public int Get_UpgradeStat(ITEM_GRADE grade, ITEM_TYPE type, int enchantLevel)
    {
        return itemDetailData[grade][type].Get_UpgradeStat(enchantLevel);
    }

    /// <summary>
    /// Every caller with the same grade and type gets the same stored list.
    /// </summary>
    public List<ReinforceDisassembleInfo> Get_UpgradeStats(ITEM_GRADE grade, ITEM_TYPE type)
    {
        return itemDetailData[grade][type].Get_UpgradeStats();
    }

    // 분해 비용
    public int Get_DisassemblePrice(ITEM_GRADE grade, ITEM_TYPE type)
    {
        return itemDetailData[grade][type].disassemblePrice;
    }

    // 분해 시, 현재 강화력에서 획득할 강화 수
    public int Get_DisassembleAmount(ITEM_GRADE grade, ITEM_TYPE type, int enchantLevel)
    {
        return itemDetailData[grade][type].Get_DisassembleObtainAmount(enchantLevel);
    }

}
