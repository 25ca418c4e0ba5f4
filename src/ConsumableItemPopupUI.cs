using UnityEngine;

/// <summary>
/// 인벤토리 소모 아이템 선택 팝업창에서 사용되는 스크립트
/// </summary>
public class ConsumableItemPopupUI : MonoBehaviour
{
    [SerializeField]
    private CONSUM_KEY itemKey;

    [SerializeField]
    private UISprite itemSprite;

    [SerializeField]
    private UILabel countLabel;

    private CharacterDB curDB;

    /// <summary>
    /// Both colours are the same white and differ only in alpha. The 0.2 alpha is for items the
    /// player owns none of.
    /// </summary>
    private Color disableColor = new Color(1, 1, 1, 0.2f);
    private Color activeColor = new Color(1, 1, 1, 1);

    private void Start()
    {
        Init_ItemInfo();
    }

    /// <summary>
    /// 캐릭터DB에서 지정된 소모 아이템 개수만큼 보여준다.
    /// </summary>
    private void Init_ItemInfo()
    {
        curDB = ItemDB.Get_CharacterDB();
        int count = curDB.Get_ConsumAbleItemCount((int)itemKey);

        itemSprite.spriteName = TableManager.Get_ConsumableItemSpriteName((int)itemKey);
        itemSprite.MakePixelPerfect();
        countLabel.text = string.Format("X{0}", count);

        // With a count of zero the collider is off, so the item cannot be clicked to equip.
        GetComponent<BoxCollider>().enabled = (count > 0);
        GetComponent<UISprite>().color = (count > 0) ? activeColor : disableColor;
    }

    /// <summary>
    /// 소모 아이템 팝업창에서 아이템에 버튼을 부착하였다.
    /// 해당 버튼을 클릭하여 해당 아이템을 장착한다.
    /// </summary>
    public void Button_AddItem()
    {
        // 액티브는 true 패시브는 false
        if(ExtensionMethod.Check_ActiveType(itemKey))
        {
            // The enum value is stored directly as the slot key, and the slots treat 0 as empty.
            curDB.useActiveItem = (int)itemKey;
        }
        else
        {
            curDB.usePassiveItem = (int)itemKey;
        }
    }
}
