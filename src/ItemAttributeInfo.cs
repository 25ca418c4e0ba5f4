using System;

/// <summary>
/// One stat of an item: the stat key (a CHAR_STAT value, 20800001-20800006) and its value. Saved
/// inside ItemData.attributeList.
/// </summary>
[Serializable]
public class ItemAttributeInfo
{
    public int statKey;
    public int statValue;
}
