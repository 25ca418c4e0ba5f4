/// <summary>
/// Marks UI that shows localized text (CashShopItem). No member is called through it.
/// </summary>
public interface ILocalization
{
}
