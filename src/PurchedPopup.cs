/*
 * Shows the result of a finished purchase in one popup with three display groups: a currency row
 * for gems or gold, a box row, and a monthly package group. Each Init method hides the groups it
 * does not use, fills its own sprites and labels with localized text and TableManager's font, and
 * then activates the popup, so the last Init called decides what is shown. Button_Close hides it
 * again.
 */
using UnityEngine;

public class PurchedPopup : MonoBehaviour
{
    [Header("재화 필드")]
    [SerializeField]
    UISprite purchItem;
    [SerializeField]
    UILabel purchAmountLabel;

    [Header("박스 구매 필드")]
    [SerializeField]
    UISprite boxPurchItem;
    [SerializeField]
    UILabel boxPurchLabel;

    [Header("월간 필드")]
    [SerializeField]
    GameObject monthObj;
    [SerializeField]
    UISprite monthGemSprite;
    [SerializeField]
    UISprite monthGoldSprite;
    [SerializeField]
    UISprite monthBoxSprite;
    [SerializeField]
    UILabel monthGemLabel;
    [SerializeField]
    UILabel monthGoldLabel;
    [SerializeField]
    UILabel monthBoxLabel;
    
    public void Init_GemPurched(string gemSprite, int amount)
    {
        monthObj.SetActive(false);

        boxPurchItem.gameObject.SetActive(false);

        purchItem.spriteName = gemSprite;
        // Localization key 10222222 supplies the suffix after the amount, and the gold variant
        // uses 10111111 the same way.
        purchAmountLabel.text = string.Format("{0} {1}", amount, TableManager.GetInstance().Get_LocalizationText(10222222));
        purchAmountLabel.trueTypeFont = TableManager.GetInstance().Get_FontData();

        purchItem.gameObject.SetActive(true);

        gameObject.SetActive(true);
    }

    public void Init_GoldPurched(GoldProduct goldProduct)
    {
        monthObj.SetActive(false);

        boxPurchItem.gameObject.SetActive(false);

        purchItem.spriteName = goldProduct.spriteName;
        purchAmountLabel.text = string.Format("{0} {1}", goldProduct.goldObtain, TableManager.GetInstance().Get_LocalizationText(10111111));
        purchAmountLabel.trueTypeFont = TableManager.GetInstance().Get_FontData();

        purchItem.gameObject.SetActive(true);

        gameObject.SetActive(true);
    }

    public void Init_BoxPurched(BoxProduct boxProduct)
    {
        monthObj.SetActive(false);

        purchItem.gameObject.SetActive(false);

        boxPurchItem.spriteName = boxProduct.boxSprite;
        // boxID is used directly as the localization key for the box name.
        boxPurchLabel.text = string.Format("{0}", TableManager.GetInstance().Get_LocalizationText(boxProduct.boxID));
        boxPurchLabel.trueTypeFont = TableManager.GetInstance().Get_FontData();

        boxPurchItem.gameObject.SetActive(true);

        gameObject.SetActive(true);
    }

    public void Init_MonthPurced(int gemAmount, int goldAmount, int boxKey, int boxAmount)
    {
        boxPurchItem.gameObject.SetActive(false);

        purchItem.gameObject.SetActive(false);

        // Fetched once and shared by all three monthly labels.
        Font font = TableManager.GetInstance().Get_FontData();

        monthGemLabel.text = string.Format("{0} {1}", gemAmount, TableManager.GetInstance().Get_LocalizationText(10222222));
        monthGemLabel.trueTypeFont = font;
        monthGoldLabel.text = string.Format("{0} {1}", goldAmount, TableManager.GetInstance().Get_LocalizationText(10111111));
        monthGoldLabel.trueTypeFont = font;

        monthBoxSprite.spriteName = TableManager.Get_BoxSprite(boxKey);
        // A boxAmount of 3 gives "name x3", while 1, 0 or a negative count shows the name alone.
        if (boxAmount > 1)
        {
            monthBoxLabel.text = string.Format("{0} x{1}", TableManager.GetInstance().Get_LocalizationText(boxKey), boxAmount);
        }
        else
        {
            monthBoxLabel.text = string.Format("{0}", TableManager.GetInstance().Get_LocalizationText(boxKey));
        }
        monthBoxLabel.trueTypeFont = font;

        monthObj.SetActive(true);

        gameObject.SetActive(true);
    }

    public void Button_Close()
    {
        // The activeSelf check keeps a repeated close on an already hidden popup from playing the
        // click sound.
        if (gameObject.activeSelf)
        {
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
            gameObject.SetActive(false);
        }
    }
}
