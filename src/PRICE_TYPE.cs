/// <summary>
/// Currency of a shop price.
/// </summary>
public enum PRICE_TYPE
{
    GOLD,
    CASH,
}
