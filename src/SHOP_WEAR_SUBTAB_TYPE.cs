/// <summary>
/// Wear sub-tabs of the shop/inventory.
/// </summary>
public enum SHOP_WEAR_SUBTAB_TYPE
{
    NONE = 0,
    HELMAT,
    JERSEY,
    PANTS,
    GLOVE,
    SHOSE,
    SAFE_PAD,
    COSTUME,
}
