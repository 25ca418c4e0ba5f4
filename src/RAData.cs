/*
 * Models one inventory item and the per-character asset paths for its look. The ItemData copy
 * constructors build a fresh instance from a source item, resetting durability, enchant level and
 * count. EnchantUp then rebuilds the stat list, and Get_Stat and Get_FinalStat add upgrade bonuses
 * read from TableManager for each enchant level reached. Stack counts change only for ENCHANTITEM
 * items. ItemLookOutData resolves a character, given either as a CharacterDB pack or a
 * KEY_CHARACTER_LIST value, to one of its twelve path fields, mostly through Get_PathData.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

[Serializable]
public class ItemData
{
    // uID : 게임 내 아이템 고유 ID
    public int uID = 0;
    public int itemID = 0;
    public string itemKey;
    public ITEM_TYPE itemType;
    public int itemNameTextID = 0;
    public int itemDescTextID = 0;
    public int lookOutInfo = 0;
    public int iconInfo = 0;
    public int iRestrictionLv = 0;
    public ITEM_GRADE itemGrade;
    public int fixPrice = 0;
    public int maxDurabilityVal = 0;
    public int curDurabilityVal = 0;
    /// <summary>
    /// OptionalField lets serialized data that lacks this field still deserialize, leaving it at
    /// its default of 0.
    /// </summary>
    [OptionalField()] public int enchantCount = 0;
    public int maxEnchantVal = 0;
    /// <summary>
    /// Enchant level used by Get_Stat and Get_FinalStat as the number of upgrade-table rows to add,
    /// and by EnchantUp as the lower bound for a new level.
    /// </summary>
    public int curEnchantVal = 0;
    public List<ItemAttributeInfo> attributeList = new List<ItemAttributeInfo>();
    
    /// <summary>
    /// Stack size, changed only through the Set_ methods, which ignore every type but ENCHANTITEM.
    /// </summary>
    public int itemCount = 0;

    /// <summary>
    /// OptionalField lets serialized data without this flag still load as false.
    /// </summary>
    [OptionalField()] public bool isNew = false;

    public ItemData()
    {
    }

    /// <summary>
    /// Builds a new item from a source item and resets runtime state: durability goes back to full,
    /// itemCount to 0 and isNew to true. A null source returns early, leaving every field at its
    /// initializer, including an empty attributeList. enchantCount is not copied and stays 0.
    /// </summary>
    public ItemData(ItemData replaceItem)
    {
        if (replaceItem == null)
        {
            return;
        }

        this.uID = replaceItem.uID;
        this.itemID = replaceItem.itemID;
        this.itemKey = replaceItem.itemKey;
        this.itemType = replaceItem.itemType;
        this.itemNameTextID = replaceItem.itemNameTextID;
        this.itemDescTextID = replaceItem.itemDescTextID;
        this.lookOutInfo = replaceItem.lookOutInfo;
        this.iconInfo = replaceItem.iconInfo;
        this.iRestrictionLv = replaceItem.iRestrictionLv;
        this.itemGrade = replaceItem.itemGrade;
        this.fixPrice = replaceItem.fixPrice;
        this.maxDurabilityVal = replaceItem.maxDurabilityVal;
        this.curDurabilityVal = this.maxDurabilityVal;
        this.maxEnchantVal = replaceItem.maxEnchantVal;
        // Must run after itemType is copied, since both checks read this.itemType. Set items start
        // at their maximum enchant level; every other type starts at level 1.
        if (this.Check_TypeIsBikeSet() || this.Check_TypeIsWearSet())
        {
            this.curEnchantVal = this.maxEnchantVal;
        }
        else
        {
            this.curEnchantVal = 1;
        }

        // The copy gets its own list holding the source's stat entries, so EnchantUp on one item
        // leaves the other's stats as they are.
        this.attributeList = new List<ItemAttributeInfo>(replaceItem.attributeList);
        this.itemCount = 0;
        this.isNew = true;
    }

    /// <summary>
    /// Same copy as the single-argument constructor, except the caller chooses the isNew flag
    /// instead of always getting true.
    /// </summary>
    public ItemData(ItemData replaceItem, bool tNew)
    {
        if (replaceItem == null)
        {
            return;
        }

        this.uID = replaceItem.uID;
        this.itemID = replaceItem.itemID;
        this.itemKey = replaceItem.itemKey;
        this.itemType = replaceItem.itemType;
        this.itemNameTextID = replaceItem.itemNameTextID;
        this.itemDescTextID = replaceItem.itemDescTextID;
        this.lookOutInfo = replaceItem.lookOutInfo;
        this.iconInfo = replaceItem.iconInfo;
        this.iRestrictionLv = replaceItem.iRestrictionLv;
        this.itemGrade = replaceItem.itemGrade;
        this.fixPrice = replaceItem.fixPrice;
        this.maxDurabilityVal = replaceItem.maxDurabilityVal;
        this.curDurabilityVal = this.maxDurabilityVal;
        this.maxEnchantVal = replaceItem.maxEnchantVal;
        if (this.Check_TypeIsBikeSet() || this.Check_TypeIsWearSet())
        {
            this.curEnchantVal = this.maxEnchantVal;
        }
        else
        {
            this.curEnchantVal = 1;
        }

        // A separate list, as in the other constructor, so EnchantUp's Clear on this item never
        // empties the source's list.
        this.attributeList = new List<ItemAttributeInfo>(replaceItem.attributeList);
        this.itemCount = 0;
        this.isNew = tNew;
    }

    public bool Check_IsNewItem()
    {
        return this.isNew;
    }

    /// <summary>
    /// Accepts only levels from curEnchantVal to maxEnchantVal inclusive and silently ignores
    /// anything else. Each stat value grows by the new level itself, not by the difference from the
    /// old one. For example, with cur 2, max 5 and a stat of 10, EnchantUp(3) sets cur to 3 and the
    /// stat to 13.
    /// </summary>
    public void EnchantUp(int upEnchantVal)
    {
        if (this.curEnchantVal > upEnchantVal || upEnchantVal > this.maxEnchantVal)
        {
            return;
        }
        
        this.curEnchantVal = upEnchantVal;
        List<ItemAttributeInfo> replaceList = new List<ItemAttributeInfo>();

        for (int i = 0; i < this.attributeList.Count; i++)
        {
            ItemAttributeInfo enchantedAttribute = new ItemAttributeInfo();
            enchantedAttribute.statKey = this.attributeList[i].statKey;
            enchantedAttribute.statValue = this.attributeList[i].statValue + upEnchantVal;
            replaceList.Add(enchantedAttribute);
        }

        // Clearing the old list before the swap also empties any list a caller got earlier from
        // Get_StatList, so such references see no stats afterward.
        this.attributeList.Clear();
        this.attributeList = replaceList;
    }
 
    /// <summary>
    /// Bike is tested before wear, and any other type, including random boxes, is reported as
    /// material.
    /// </summary>
    public CATEGORY_TYPE Get_CategoryType()
    {
        if (this.itemType.Check_TypeIsBike())
        {
            return CATEGORY_TYPE.CATEGORY_TYPE_BIKE;
        }
        else if (this.itemType.Check_TypeIsWear())
        {
            return CATEGORY_TYPE.CATEGORY_TYPE_WEAR;
        }

        return CATEGORY_TYPE.CATEGORY_TYPE_MATERIAL;
    }

    public int Get_Price()
    {
        return this.fixPrice;
    }

    public ItemEnchantData Get_EnchantData()
    {
        return TableManager.GetInstance().GetItemEnchantData(this.itemID);
    }

    public bool Check_TypeIsWearSet()
    {
        return this.itemType.Check_TypeIsWearSet();
    }

    public bool Check_TypeIsBikeSet()
    {
        return this.itemType.Check_TypeIsBikeSet();
    }

    public bool Check_TypeIsWear()
    {
        return this.itemType.Check_TypeIsWear();
    }

    public bool Check_TypeIsBike()
    {
        return this.itemType.Check_TypeIsBike();
    }

    /// <summary>
    /// Only ENCHANTITEM counts as material, so this gate decides whether the count setters and
    /// Check_CanSpendMaterial do anything.
    /// </summary>
    public bool Check_TypeIsMaterial()
    {
        return this.itemType == ITEM_TYPE.ENCHANTITEM;
    }

    public bool Check_ItemType(ITEM_TYPE checkType)
    {
        return this.itemType == checkType;
    }

    public bool Check_IsRequireRepaire()
    {
        return this.curDurabilityVal < this.maxDurabilityVal;
    }
    
    public bool Check_IsEnchatMax()
    {
        if (this.curEnchantVal >= this.maxEnchantVal)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Compares itemID, not itemType, against the five random box keys by casting it to TYPE_KEY.
    /// </summary>
    public bool Check_TypeIsRandomBox()
    {
        switch ((TYPE_KEY)itemID)
        {
            case TYPE_KEY.ITEM_RANDOMBOX_BRONZE:
            case TYPE_KEY.ITEM_RANDOMBOX_SILVER:
            case TYPE_KEY.ITEM_RANDOMBOX_GOLD:
            case TYPE_KEY.ITEM_RANDOMBOX_CRYSTAL:
            case TYPE_KEY.ITEM_RANDOMBOX_DIAMOND:
            {
                return true;
            }
            default:
            {
                return false;
            }
        }
    }
    
    /// <summary>
    /// Non-material items always return false. For a material, a useCount of 0 or less returns true
    /// even when the stack is empty.
    /// </summary>
    public bool Check_CanSpendMaterial(int useCount)
    {
        if (this.Check_TypeIsMaterial() == false)
        {
            return false;
        }

        if (this.Get_ItemCount() >= useCount)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Exact inverse of Check_IsEnchatMax: true only while curEnchantVal is below maxEnchantVal.
    /// </summary>
    public bool Check_CanCnchant()
    {
        if (this.curEnchantVal >= this.maxEnchantVal)
        {
            return false;
        }

        return true;
    }

    public int Get_ItemCount()
    {
        return this.itemCount;
    }

    /// <summary>
    /// Returns the live list, so changes the caller makes are seen by the item until EnchantUp
    /// swaps in a new list.
    /// </summary>
    public List<ItemAttributeInfo> Get_StatList()
    {
        return this.attributeList;
    }

    /// <summary>
    /// No bounds check, so an index outside attributeList throws ArgumentOutOfRangeException.
    /// </summary>
    public int Get_BasicStat(int index)
    {
        return this.attributeList[index].statValue;
    }

    /// <summary>
    /// Returns one stat, or 0 if its key is absent, plus the enchant bonus for non-set items of a
    /// real grade.
    /// </summary>
    public int Get_Stat(CHAR_STAT statKey)
    {
        int basicStat = 0;
        int addStat = 0;
        
        // The loop does not stop at the first match, so if a key appears twice the later entry's
        // value wins.
        for (int i = 0; i < this.attributeList.Count; i++)
        {
            if (this.attributeList[i].statKey == (int)statKey)
            {
                basicStat = this.attributeList[i].statValue;
            }
        }

        // Set items and items of grade NONE get no table bonus and return the list value alone.
        if (ExtensionMethod.Check_TypeIsBikeSet(this.itemType) || ExtensionMethod.Check_TypeIsWearSet(this.itemType) || itemGrade == ITEM_GRADE.NONE)
        {
            return basicStat;
        }
        else
        {
            List<ReinforceDisassembleInfo> reinforceInfoList =
                TableManager.GetInstance().Get_UpgradeStats(this.itemGrade, this.itemType);

            // Adds the modifiers of the first curEnchantVal rows of the grade and type upgrade
            // table. For example, with curEnchantVal 2 and modifiers 3, 5, 7 the bonus is 8; if
            // the table has fewer rows, all of them count.
            for (int i = 0; i < reinforceInfoList.Count; i++)
            {
                if (i >= this.curEnchantVal)
                {
                    break;
                }
                addStat += reinforceInfoList[i].statModifier;
            }
        }

        return basicStat + addStat;
    }

    /// <summary>
    /// Sums every stat in the list, then adds the same enchant bonus as Get_Stat once, not once per
    /// stat. For example, stats 10 and 4 with curEnchantVal 2 and modifiers 3, 5 give 14 + 8 = 22.
    /// </summary>
    public int Get_FinalStat()
    {
        int basicStat = 0;
        int addStat = 0;
        for (int i = 0; i < this.attributeList.Count; i++)
        {
            basicStat += this.attributeList[i].statValue;
        }
        
        if (ExtensionMethod.Check_TypeIsBikeSet(this.itemType) || ExtensionMethod.Check_TypeIsWearSet(this.itemType) || itemGrade == ITEM_GRADE.NONE)
        {
            return basicStat;
        }
        else
        {
            List<ReinforceDisassembleInfo> reinforceInfoList =
                TableManager.GetInstance().Get_UpgradeStats(this.itemGrade, this.itemType);

            for (int i = 0; i < reinforceInfoList.Count; i++)
            {
                if (i >= this.curEnchantVal)
                {
                    break;
                }
                addStat += reinforceInfoList[i].statModifier;
            }
        }

        return basicStat + addStat;
    }

    /// <summary>
    /// Overwrites the stack count for material items only. There is no range check, so 0 or a
    /// negative value is stored as given.
    /// </summary>
    public void Set_ItemCountAssignment(int count)
    {
        if (this.Check_TypeIsMaterial() == false)
        {
            return;
        }

        this.itemCount = count;
    }

    /// <summary>
    /// Adds to the stack count for material items only. A negative count lowers the stack, with no
    /// floor at zero.
    /// </summary>
    public void Set_ObtainItemCount(int count)
    {
        if (this.Check_TypeIsMaterial() == false)
        {
            return;
        }

        this.itemCount += count;
    }

    /// <summary>
    /// The required material amount comes entirely from TableManager, which receives the whole
    /// item.
    /// </summary>
    public int Get_UpgradeNeedTotalAmount()
    {
        return TableManager.GetInstance().Get_UpgradeNeedMaterialAmount(this);
    }

    /// <summary>
    /// Picks the obtain-statistics key from category and grade. Wear is checked before bike. Any
    /// other type, or a grade outside D to SS, falls through to the D-grade wear key.
    /// </summary>
    public E_STATISTICS_KEY Get_StatisticsType()
    {
        if (this.Check_TypeIsWear())
        {
            switch (this.itemGrade)
            {
                case ITEM_GRADE.D:
                    return E_STATISTICS_KEY.KEY_ITEM_D_WEAR_OBTAIN;
                case ITEM_GRADE.C:
                    return E_STATISTICS_KEY.KEY_ITEM_C_WEAR_OBTAIN;
                case ITEM_GRADE.B:
                    return E_STATISTICS_KEY.KEY_ITEM_B_WEAR_OBTAIN;
                case ITEM_GRADE.A:
                    return E_STATISTICS_KEY.KEY_ITEM_A_WEAR_OBTAIN;
                case ITEM_GRADE.S:
                    return E_STATISTICS_KEY.KEY_ITEM_S_WEAR_OBTAIN;
                case ITEM_GRADE.SS:
                    return E_STATISTICS_KEY.KEY_ITEM_SS_WEAR_OBTAIN;
            }
        }
        else if (this.Check_TypeIsBike())
        {
            switch (this.itemGrade)
            {
                case ITEM_GRADE.D:
                    return E_STATISTICS_KEY.KEY_ITEM_D_BIKE_OBTAIN;
                case ITEM_GRADE.C:
                    return E_STATISTICS_KEY.KEY_ITEM_C_BIKE_OBTAIN;
                case ITEM_GRADE.B:
                    return E_STATISTICS_KEY.KEY_ITEM_B_BIKE_OBTAIN;
                case ITEM_GRADE.A:
                    return E_STATISTICS_KEY.KEY_ITEM_A_BIKE_OBTAIN;
                case ITEM_GRADE.S:
                    return E_STATISTICS_KEY.KEY_ITEM_S_BIKE_OBTAIN;
                case ITEM_GRADE.SS:
                    return E_STATISTICS_KEY.KEY_ITEM_SS_BIKE_OBTAIN;
            }
        }

        return E_STATISTICS_KEY.KEY_ITEM_D_WEAR_OBTAIN;
    }

    /// <summary>
    /// Maps grade alone to a max-enchant statistics key, and returns NONE for any grade outside D
    /// to SS.
    /// </summary>
    public E_STATISTICS_KEY Get_MaxEnchantStatisticsType()
    {
        switch (this.itemGrade)
        {
            case ITEM_GRADE.D:
                return E_STATISTICS_KEY.KEY_ITEM_D_MAX_ENCHANT;
            case ITEM_GRADE.C:
                return E_STATISTICS_KEY.KEY_ITEM_C_MAX_ENCHANT;
            case ITEM_GRADE.B:
                return E_STATISTICS_KEY.KEY_ITEM_B_MAX_ENCHANT;
            case ITEM_GRADE.A:
                return E_STATISTICS_KEY.KEY_ITEM_A_MAX_ENCHANT;
            case ITEM_GRADE.S:
                return E_STATISTICS_KEY.KEY_ITEM_S_MAX_ENCHANT;
            case ITEM_GRADE.SS:
                return E_STATISTICS_KEY.KEY_ITEM_SS_MAX_ENCHANT;
        }

        return E_STATISTICS_KEY.NONE;
    }
    
}

/// <summary>
/// Holds three characters' model, material, off-model and icon paths as separate fields, so adding
/// a character means adding fields and extending every selector below.
/// </summary>
public class ItemLookOutData
{
    public int iID;
    public string steveLookOutModlePath;
    public string steveLookOutMaterialPath;
    public string steveLookOutOffModlePath;
    public string steveIconPath;
    public string devitoLookOutModelPath;
    public string devitoLookOutMaterialPath;
    public string devitoLookOutOffModlePath;
    public string devitoIconPath;
    public string marieLookOutModelPath;
    public string marieLookOutMaterialPath;
    public string marieLookOutOffModlePath;
    public string marieIconPath;

    public ItemLookOutData()
    {
    }

    /// <summary>
    /// Compares the given pack against the three static ItemDB packs and forwards the matching id
    /// to Get_PathData. A pack that matches none of them yields null.
    /// </summary>
    public string Get_LookOutModelPath(CharacterDB db)
    {
        if (ItemDB.dBPackSteve == db)
        {
            return this.Get_PathData(PathType.ModlePath, 21010001);
        }
        else if (ItemDB.dBPackDevito == db)
        {
            return this.Get_PathData(PathType.ModlePath, 21010002);
        }
        else if (ItemDB.dBPackMarie == db)
        {
            return this.Get_PathData(PathType.ModlePath, 21020001);
        }

        return null;
    }

    /// <summary>
    /// Same pack-to-id dispatch as the model path overload, but asks Get_PathData for the material
    /// field.
    /// </summary>
    public string Get_LookOutMaterialPath(CharacterDB db)
    {
        if (ItemDB.dBPackSteve == db)
        {
            return this.Get_PathData(PathType.MaterialPath, 21010001);
        }
        else if (ItemDB.dBPackDevito == db)
        {
            return this.Get_PathData(PathType.MaterialPath, 21010002);
        }
        else if (ItemDB.dBPackMarie == db)
        {
            return this.Get_PathData(PathType.MaterialPath, 21020001);
        }

        return null;
    }

    /// <summary>
    /// Same dispatch again, selecting the off-model field, and null for an unknown pack.
    /// </summary>
    public string Get_LookOutOffModelPath(CharacterDB db)
    {
        if (ItemDB.dBPackSteve == db)
        {
            return this.Get_PathData(PathType.OffModlePath, 21010001);
        }
        else if (ItemDB.dBPackDevito == db)
        {
            return this.Get_PathData(PathType.OffModlePath, 21010002);
        }
        else if (ItemDB.dBPackMarie == db)
        {
            return this.Get_PathData(PathType.OffModlePath, 21020001);
        }
        
        return null;
    }

    /// <summary>
    /// Pack-based icon lookup. Unlike the KEY_CHARACTER_LIST icon overload, it returns null for an
    /// unknown pack.
    /// </summary>
    public string Get_IconPath(CharacterDB db)
    {
        if (ItemDB.dBPackSteve == db)
        {
            return this.Get_PathData(PathType.IconPath, 21010001);
        }
        else if (ItemDB.dBPackDevito == db)
        {
            return this.Get_PathData(PathType.IconPath, 21010002);
        }
        else if (ItemDB.dBPackMarie == db)
        {
            return this.Get_PathData(PathType.IconPath, 21020001);
        }

        return null;
    }

    /// <summary>
    /// Key-based twin of the pack overload, passing the same three ids to Get_PathData and
    /// returning null for any other key.
    /// </summary>
    public string Get_LookOutModelPath(KEY_CHARACTER_LIST character)
    {
        if(character == KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE)
            return this.Get_PathData(PathType.ModlePath, 21010001);
        else if(character == KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO)
            return this.Get_PathData(PathType.ModlePath, 21010002);
        else if (character == KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE)
            return this.Get_PathData(PathType.ModlePath, 21020001);

        return null;
    }

    /// <summary>
    /// Key-based material path lookup, returning null for a key outside the three characters.
    /// </summary>
    public string Get_LookOutMaterialPath(KEY_CHARACTER_LIST character)
    {
        if(character == KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE)
            return this.Get_PathData(PathType.MaterialPath, 21010001);
        else if(character == KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO)
            return this.Get_PathData(PathType.MaterialPath, 21010002);
        else if (character == KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE)
            return this.Get_PathData(PathType.MaterialPath, 21020001);

        return null;
    }

    /// <summary>
    /// Key-based off-model path lookup, with the same null result for an unknown key.
    /// </summary>
    public string Get_LookOutOffModelPath(KEY_CHARACTER_LIST character)
    {
        if(character == KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE)
            return this.Get_PathData(PathType.OffModlePath, 21010001);
        else if (character == KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO)
            return this.Get_PathData(PathType.OffModlePath, 21010002);
        else if (character == KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE)
            return this.Get_PathData(PathType.OffModlePath, 21020001);

        return null;
    }

    /// <summary>
    /// Two-level dispatch: the path type picks a group of four fields and the id picks the
    /// character within it. An id other than the three used by the selectors, or an unlisted path
    /// type, returns null. For example, Get_PathData(PathType.IconPath, 21010002) returns
    /// devitoIconPath.
    /// </summary>
    public string Get_PathData(PathType pathType, int id)
    {
        if (pathType.Equals(PathType.ModlePath))
        {
            if (id.Equals(21010001))
            {
                return steveLookOutModlePath;
            }
            else if (id.Equals(21010002))
            {
                return devitoLookOutModelPath;
            }
            else if (id.Equals(21020001))
            {
                return marieLookOutModelPath;
            }
        }
        else if (pathType.Equals(PathType.MaterialPath))
        {
            if (id.Equals(21010001))
            {
                return steveLookOutMaterialPath;
            }
            else if (id.Equals(21010002))
            {
                return devitoLookOutMaterialPath;
            }
            else if (id.Equals(21020001))
            {
                return marieLookOutMaterialPath;
            }
        }
        else if (pathType.Equals(PathType.OffModlePath))
        {
            if (id.Equals(21010001))
            {
                return steveLookOutOffModlePath;
            }
            else if (id.Equals(21010002))
            {
                return devitoLookOutOffModlePath;
            }
            else if (id.Equals(21020001))
            {
                return marieLookOutOffModlePath;
            }
        }
        else if (pathType.Equals(PathType.IconPath))
        {
            if (id.Equals(21010001))
            {
                return steveIconPath;
            }
            else if (id.Equals(21010002))
            {
                return devitoIconPath;
            }
            else if (id.Equals(21020001))
            {
                return marieIconPath;
            }
        }

        return null;
    }

    /// <summary>
    /// Reads the icon fields directly instead of going through Get_PathData, and falls back to
    /// steveIconPath for any other key, so it never returns null unless that field is null.
    /// </summary>
    public string Get_IconPath(KEY_CHARACTER_LIST character)
    {
        switch (character)
        {
            case KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE:
                return steveIconPath;
            case KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO:
                return devitoIconPath;
            case KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE:
                return marieIconPath;
        }

        return steveIconPath;
    }
}
