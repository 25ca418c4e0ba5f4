/*
 * Groups small unrelated types: a cart that sums item prices, a struct that shows a stat icon and
 * value on UI widgets, an empty settings class and a stat-value pair.
 */
using System.Collections.Generic;

public class CartSystem
{
    public List<ItemData> addedItem;

    public CartSystem()
    {

    }

    public int Get_TotalPrice()
    {
        int retVal = 0;
        // The constructor does not create addedItem, so it must be assigned before this is called;
        // an empty list totals 0.
        for (int i = 0; i < addedItem.Count; i++)
        {
            retVal += addedItem[i].Get_Price();
        }

        return retVal;
    }
}

public struct AbilityInfo
{

    public UISprite abilityIcon;
    public UILabel abilityVal;

    public void SetAttributeInfo(int attributeType, int attributeVal)
    {
        ItemData data = TableManager.GetInstance().Get_DBItem(attributeType);
        // An unknown item ID leaves both the icon and the label untouched.
        if (data == null)
        {
            return;
        }

        if (data.Check_ItemType(ITEM_TYPE.STAT_TOPSPEED))
        {
            abilityIcon.spriteName = "speed icon";
        }
        else if (data.Check_ItemType(ITEM_TYPE.STAT_ZERO_TO_HUNDRED))
        {
            abilityIcon.spriteName = "o to100 icon";
        }
        else if (data.Check_ItemType(ITEM_TYPE.STAT_RUNSPEED))
        {
            abilityIcon.spriteName = "durability icon";
        }
        else if (data.Check_ItemType(ITEM_TYPE.STAT_JUMP))
        {
            abilityIcon.spriteName = "jump icon";
        }
        else if (data.Check_ItemType(ITEM_TYPE.STAT_MAXBOOSTER))
        {
            abilityIcon.spriteName = "handling icon";
        }
        else if (data.Check_ItemType(ITEM_TYPE.STAT_BOOSTER_CHARGE))
        {
            abilityIcon.spriteName = "booster";
        }
        // A stat type outside the six listed keeps the previous sprite but still updates the
        // value.
        abilityVal.text = attributeVal.ToString();
    }
}

[System.Serializable]
public class GameSettingData
{

    public GameSettingData()
    {

    }
}

[System.Serializable]
public class StatData
{
    public CHAR_STAT stat;
    public int value;

    public StatData()
    {

    }
}
