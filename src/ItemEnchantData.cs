/*
 * Enchant data for one item: its id, its reinforce price, its attribute count, and enchant
 * attribute info keyed by an int.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemEnchantData
{
    public int iItemId;
    public int iReinforcePrice;
    public int iItemAttributeCount;

    public Dictionary<int, EnchantAttributeInfo> dicEnchantMaterialInfo = new Dictionary<int, EnchantAttributeInfo>();
}
