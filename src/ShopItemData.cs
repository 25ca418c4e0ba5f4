/// <summary>
/// Plain shop table row. The price is charged in the currency given by priceType.
/// </summary>
public class ShopItemData
{
    public int iSellItemIdx;//판매 고유 번호
    public int iItemID;//아이템 type
    public int iItemCount;//아이템 갯수
    public int iItemReinforce;//아이템 강화도
    public PRICE_TYPE priceType;
    public int iItemPrice;//아이템 가격

    public int iStItemLocation;//아이템 위치
    public int iDeItemLocation;
    public int iMaItemLocation;

    public ShopItemData()
    {

    }
}
