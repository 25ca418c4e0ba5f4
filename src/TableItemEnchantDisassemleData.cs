/*
 * Enchant and disassembly data for one item grade and type. It is built from a
 * ReadEnchantDisassembleData row into five per-level entries, indices 0 to 4, that the getters
 * read by enchant level. The reinforce and stat getters clamp levels of 5 or more to entry 4. The
 * reinforce and disassembly getters return -1 for a negative level and -2 for a level above the
 * entry count.
 */
using System.Collections.Generic;

public class TableItemEnchantDisassemleData
{
    public readonly int reinforcePrice;
    public readonly int disassemblePrice;
    public readonly CHAR_STAT statKey;
    public readonly ENCHANT_KEY enchantMaterial;

    public List<ReinforceDisassembleInfo> infos = new List<ReinforceDisassembleInfo>();

    public TableItemEnchantDisassemleData(ReadEnchantDisassembleData reinforceData)
    {
        reinforcePrice = reinforceData.ReinforcePrice;
        disassemblePrice = reinforceData.DismantlePrice;
        statKey = (CHAR_STAT)reinforceData.StatAttributeKey;
        enchantMaterial = (ENCHANT_KEY)reinforceData.EnchantMaterialKey;

        // Entry 0 needs no material and gives no stat; entries 1 to 4 take the row's _2 to _5
        // columns, so each list index is one below its column number.
        ReinforceDisassembleInfo enchant0 = new ReinforceDisassembleInfo(0, reinforceData.DismantleItemObtain1, 0);
        ReinforceDisassembleInfo enchant1 = new ReinforceDisassembleInfo(reinforceData.ReinforceMaterialNeed_2, reinforceData.DismantleItemObtain2, reinforceData.StatModifier2);
        ReinforceDisassembleInfo enchant2 = new ReinforceDisassembleInfo(reinforceData.ReinforceMaterialNeed_3, reinforceData.DismantleItemObtain3, reinforceData.StatModifier3);
        ReinforceDisassembleInfo enchant3 = new ReinforceDisassembleInfo(reinforceData.ReinforceMaterialNeed_4, reinforceData.DismantleItemObtain4, reinforceData.StatModifier4);
        ReinforceDisassembleInfo enchant4 = new ReinforceDisassembleInfo(reinforceData.ReinforceMaterialNeed_5, reinforceData.DismantleItemObtain5, reinforceData.StatModifier5);

        Add_Infos(enchant0);
        Add_Infos(enchant1);
        Add_Infos(enchant2);
        Add_Infos(enchant3);
        Add_Infos(enchant4);
    }

    public void Add_Infos(ReinforceDisassembleInfo info)
    {
        infos.Add(info);
    }

    public int Get_ReinforceNeedAmount(int enchantLevel)
    {
        if(enchantLevel < 0)
        {
            return -1; // 레벨이 이상함.
        }
        else if(infos.Count < enchantLevel)
        {
            return -2; // 더 이상 강화하지 못함.
        }
        else if(enchantLevel >= 5)
        {
            // Level 5 reads entry 4 (ReinforceMaterialNeed_5), the same entry as level 4.
            enchantLevel = 4;
        }

        return infos[enchantLevel].needMaterial;
    }

    public int Get_DisassembleObtainAmount(int enchantLevel)
    {
        if (enchantLevel < 0)
        {
            return -1; // 레벨이 이상함.
        }
        else if (infos.Count < enchantLevel)
        {
            return -2; // 더 이상 강화하지 못함.
        }

        // Reads one entry below the level: level 1 gives DismantleItemObtain1 and level 5 gives
        // DismantleItemObtain5. Callers must pass at least 1, because 0 would index -1 and List
        // throws on that.
        return infos[enchantLevel - 1].obtainMaterial;
    }

    public int Get_UpgradeStat(int enchantLevel)
    {
        if (enchantLevel < 1)
        {
            enchantLevel = 1;
        }
        else if (enchantLevel >= 5)
        {
            enchantLevel = 4;
        }
        // Also reads one below the level: level 2 gives StatModifier2, 1 or less gives the level-0
        // entry's 0, and 5 or more gives StatModifier4.
        return infos[enchantLevel-1].statModifier;
    }

    public List<ReinforceDisassembleInfo> Get_UpgradeStats()
    {
        // Returns the stored list itself, not a copy, so changes a caller makes show up in later
        // lookups.
        return infos;
    }


}
