/// <summary>
/// Bike sub-tabs of the shop/inventory.
/// </summary>
public enum SHOP_BIKE_SUBTAB_TPYE
{
    NONE = 0,
    FRAME,
    SUSPERNSION,
    GEAR,
    FRONT_TIRE,
    REAR_TIRE,
    SADDLE,
    BIKESETITEM,
}
