/// <summary>
/// Table enums for item categories, costume and bike part slots, consumable and enchant item keys,
/// equipment categories, character stats and game center types. Several start counting above zero
/// or from a fixed table ID, and later members take the next value implicitly.
/// </summary>
public enum CATEGORY_TYPE
{
    CATEGORY_TYPE_WEAR = 0,
    CATEGORY_TYPE_BIKE,
    CATEGORY_TYPE_MATERIAL,
    Category_None,
};

public enum COSTUME_PARTS
{
    /// <summary>
    /// Value 1 is not used; parts run from 2 to 7.
    /// </summary>
    NONE = 0,
    PARTS_HELMET = 2,
    PARTS_JERSEY = 3,
    PARTS_PANTS = 4,
    PARTS_SHOES = 5,
    PARTS_GLOVE = 6,
    PARTS_SAFEPAD = 7

};
public enum CHARACTER_COUSTUME_LIST
{
    NONE = 0,
    COUSTUME_COLOR_CHANGE = 1,
}

public enum BIKESET_PARTS
{
    NONE = 0,
    
    /// <summary>
    /// Later members count on from 2: PARTS_FORK is 3 and PARTS_SADDLE is 7.
    /// </summary>
    PARTS_FRAME = 2,
    PARTS_FORK,
    PARTS_GEAR,
    PARTS_FRONT_TIRE,
    PARTS_REAR_TIRE,
    PARTS_SADDLE
};

public enum CONSUM_KEY
{
    CONSUMABLEITEM_ACTIVE_00 = 22000000,
    CONSUMABLEITEM_ACTIVE_01 = 22000001,
    CONSUMABLEITEM_ACTIVE_02 = 22000002,

    CONSUMABLEITEM_PASSIVE_00 = 22000010,
    CONSUMABLEITEM_PASSIVE_01 = 22000011,
    CONSUMABLEITEM_PASSIVE_02 = 22000012,

    /// <summary>
    /// AP and GOLD share this enum but lie outside the 220000xx consumable values.
    /// </summary>
    AP = 10666666,
    GOLD = 10111111,
}

public enum ENCHANT_KEY
{
    ENCHANTITEM_02_MD400 = 10700002,
    ENCHANTITEM_06_COMPRESSOR = 10700006,
    ENCHANTITEM_07_SPANNER = 10700007,
    ENCHANTITEM_09_PLASTIC_PANEL = 10700009,
    ENCHANTITEM_13_SRWING_MACHINE = 10700013,
    ENCHANTITEM_14_GLUE = 10700014,
}
/// <summary>
/// Pairs an item index with a count.
/// </summary>
public struct EnchantAttributeInfo
{
    public int iItemIdx;
    public int iItemCount;
}

public enum EQUIPMENT_CATEGORY
{
    /// <summary>
    /// Members without a value count up by one: Wear_Jersy is 20700103 through Wear_Pads 20700107,
    /// and Bike_Suspension is 20700203 through Bike_Saddle 20700207.
    /// </summary>
    Wear_Set = 20700101,
    Wear_Helmet = 20700102,
    Wear_Jersy,
    Wear_Pants,
    Wear_Shoes,
    Wear_Gloves,
    Wear_Pads,

    Bike_Set = 20700201,
    Bike_Frame = 20700202,
    Bike_Suspension,
    Bike_Gear,
    Bike_FrontTire,
    Bike_RearTire,
    Bike_Saddle

};

public enum CHAR_STAT
{
    SPEED = 20800001,
    ZEROTOHUNDRED = 20800002,
    RUNSPEED = 20800003,
    JUMP = 20800004,
    TOTALPOWER = 20800005,
    POWERCHARGE = 20800006
};

public enum GAMECENTER_TYPE
{
    NONE = 0,
    GAMECENTER_TRICK,
    GAMECENTER_SLARUM
};
