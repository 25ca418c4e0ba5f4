/*
 * Shows a confirmation popup for buying gold with gems or a random box, fills it from the static
 * product tables, and runs the purchase when its one button is pressed. The int overloads store
 * the index in buyIndex before filling the view. PopupButtonSetting rebinds popupButton to
 * Button_GoldPurch or Button_BoxPurch, which read the product back through buyIndex. A successful
 * purchase refreshes the owning CashShopPopup and hides this popup.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable()]
public class BoxProduct
{
    public string boxSprite;
    public string costSprite;
    public int boxID;
    public int cost;
    public TYPE_KEY costType;

    public BoxProduct(string boxSp, string costSp,int tBoxID, int tCost, TYPE_KEY tCostType)
    {
        boxSprite = boxSp;
        costSprite = costSp;

        boxID = tBoxID;
        cost = tCost;
        costType = tCostType;
    }
}

public class GoldProduct
{
    public string spriteName;

    public int gemCost;
    public int goldObtain;

    public GoldProduct(string spName, int geCost, int gObtain)
    {
        spriteName = spName;

        gemCost = geCost;
        goldObtain = gObtain;
    }
}

public class CashPurchPopup : MonoBehaviour
{
    /// <summary>
    /// Set only by the int overloads of the Init methods and read by the purchase handlers, so
    /// opening the popup with a product object alone reuses the index an earlier call left.
    /// </summary>
    int buyIndex;

    /// <summary>
    /// Indexed by productID: index 2 shows "100 GEM" as the cost and "70000 GOLD" as the reward,
    /// and an index outside 0..4 throws.
    /// </summary>
    public static GoldProduct[] goldProudcts = new GoldProduct[]
    {
        new GoldProduct("image_gold_1", 10, 5000),
        new GoldProduct("image_gold_2", 50, 30000),
        new GoldProduct("image_gold_3", 100, 70000),
        new GoldProduct("image_gold_4", 200, 160000),
        new GoldProduct("image_gold_5", 500, 450000),
    };

    /// <summary>
    /// Entry 0 costs nothing and uses COST_AD, so it takes the free path in Button_BoxPurch, while
    /// the rest cost gems under RESOURCE_CASH.
    /// </summary>
    public static BoxProduct[] boxProducts = new BoxProduct[]
    {
        new BoxProduct("Image_Box_1", "Icon_Show_AD", 10800001, 0, TYPE_KEY.COST_AD),
        new BoxProduct("Image_Box_2", "Icon_Gem", 10800002, 25,TYPE_KEY.RESOURCE_CASH),
        new BoxProduct("Image_Box_3", "Icon_Gem", 10800003, 50, TYPE_KEY.RESOURCE_CASH),
        new BoxProduct("Image_Box_4", "Icon_Gem", 10800004, 100,TYPE_KEY.RESOURCE_CASH),
        new BoxProduct("Image_Box_5", "Icon_Gem", 10800005, 200,TYPE_KEY.RESOURCE_CASH),
    };

    [SerializeField]
    [Header("캐쉬샵 팝업")]
    CashShopPopup cashShop;
    [SerializeField]
    UISprite purchItem;

    [Header("비용 스프라이트")]
    [SerializeField]
    UISprite costSprite;
    [SerializeField]
    UILabel purchCost;

    [SerializeField]
    UILabel obtainValue;

    [SerializeField]
    UISprite boxItem;

    [SerializeField]
    UIButton popupButton;

    [SerializeField]
    GameObject[] buttonInfo;

    [SerializeField]
    GameObject closeObj;

    public void Init_GoldPurchInfo(int productID)
    {
        buyIndex = productID;

        Init_GoldPurchInfo(goldProudcts[productID]);
        gameObject.SetActive(true);
    }

    public void Init_BoxPurchInfo(int productID)
    {
        buyIndex = productID;

        Init_BoxPurchInfo(boxProducts[productID]);
        gameObject.SetActive(true);
    }

    public void Init_GoldPurchInfo(GoldProduct product)
    {
        purchItem.gameObject.SetActive(true);
        boxItem.gameObject.SetActive(false);

        purchItem.spriteName = product.spriteName;
        purchItem.MakePixelPerfect();

        costSprite.spriteName = "Icon_Gem";
        purchCost.text = string.Format("{0} GEM", product.gemCost);

        obtainValue.text = string.Format("{0} GOLD", product.goldObtain);

        PopupButtonSetting(0);
    }

    public void Init_BoxPurchInfo(BoxProduct product)
    {
        purchItem.gameObject.SetActive(false);
        boxItem.gameObject.SetActive(true);
        
        boxItem.spriteName = product.boxSprite;
        

        boxItem.width = 234;
        boxItem.height = 151;

        // Ad boxes show buttonInfo[2] and leave the cost sprite and label unchanged, and paid
        // boxes show buttonInfo[0] with their cost. PopupButtonSetting(2) does not call
        // Refresh_Button, so this choice stays.
        if (product.costType == TYPE_KEY.COST_AD)
        {
            Refresh_Button(2);
        }
        else
        {
            Refresh_Button(0);
            costSprite.spriteName = product.costSprite;
            purchCost.text = string.Format("{0}", product.cost);
        }

        PopupButtonSetting(2);
    }

    public void Button_GoldPurch()
    {
        // Gold is granted only if the gem spend succeeds, and on failure nothing changes and the
        // popup stays open.
        if (ItemDB.Process_SpendMoneyType(TYPE_KEY.RESOURCE_CASH, goldProudcts[buyIndex].gemCost))
        {
            ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_GOLD, goldProudcts[buyIndex].goldObtain, false);
            cashShop.Refresh_GoldPanel();
            cashShop.Set_Purch();
            Button_PurchClose();
        }
    }

    public void Button_BoxPurch()
    {
        // Ad boxes skip any spend and are granted at once, while paid boxes are charged in their
        // costType and then delivered as mail keyed by boxID.
        if (boxProducts[buyIndex].costType == TYPE_KEY.COST_AD)
        {
            ItemDB.Process_ObtainRandomBox(boxProducts[buyIndex].boxID);
            cashShop.Refresh_BoxPanel();
            cashShop.Set_Purch();
            Button_PurchClose();
        }
        else
        {
            if (ItemDB.Process_SpendMoneyType(boxProducts[buyIndex].costType, boxProducts[buyIndex].cost))
            {
                ItemDB.Get_CharacterDB().Progress_ObtainMail(boxProducts[buyIndex].boxID, 60002311);

                cashShop.Refresh_BoxPanel();
                cashShop.Set_Purch();
                Button_PurchClose();
            }
        }

    }

    /// <summary>
    /// Replacing the whole onClick list keeps the previous handler from firing too. Case 1 hides
    /// closeObj, leaving Button_Ok as the only way out.
    /// </summary>
    void PopupButtonSetting(int index)
    {
        switch (index)
        {
            case 0:
                closeObj.SetActive(true);
                popupButton.onClick = new List<EventDelegate>();
                popupButton.onClick.Add(new EventDelegate(Button_GoldPurch));
                Refresh_Button(0);
                break;
            case 1:
                closeObj.SetActive(false);
                popupButton.onClick = new List<EventDelegate>();
                popupButton.onClick.Add(new EventDelegate(Button_Ok));
                Refresh_Button(1);
                break;
            case 2:
                closeObj.SetActive(true);
                popupButton.onClick = new List<EventDelegate>();
                popupButton.onClick.Add(new EventDelegate(Button_BoxPurch));
                break;
        }
    }

    void Refresh_Button(int index)
    {
        // Shows only the entry at index, and an index with no entry hides them all.
        for (int i = 0; i < buttonInfo.Length; i++)
        {
            buttonInfo[i].SetActive(i == index);
        }
    }

    public void Button_Ok()
    {
        Button_PurchClose();
    }

    public void Button_PurchClose()
    {
        gameObject.SetActive(false);
    }
}
