/*
 * Keeps a shop item's purchase and bonus labels in the current language: Start subscribes
 * Refresh_LocalText to the localization event and runs it once, and OnDestroy removes it.
 */
using UnityEngine;


public class CashShopItem : MonoBehaviour, ILocalization
{
    [SerializeField]
    [Header("구매할 아이템 라벨")]
    UILabel purchItemLabel;
    [SerializeField]
    string purchFormat;
    [SerializeField]
    int purchSuffixKey;
    [SerializeField]
    int purchAmount;

    [SerializeField]
    [Header("보너스 라벨")]
    UILabel bonusLabel;
    [SerializeField]
    string bonnusFormat;
    [SerializeField]
    int bonnusAmount;
    [SerializeField]
    int bonnusSuffixKey;

    void Start()
    {
        DelegateEvent.e_NotifyInfoLocalization += Refresh_LocalText;
        Refresh_LocalText(ItemDB.Get_UserData().Get_Language());
    }

    void OnDestroy()
    {
        DelegateEvent.e_NotifyInfoLocalization -= Refresh_LocalText;
    }

    /// <summary>
    /// The language argument is not read, and text and font come from TableManager's current state.
    /// </summary>
    public void Refresh_LocalText(ELANGUAGE language)
    {
        purchItemLabel.text = string.Format(purchFormat, purchAmount, TableManager.GetInstance().Get_LocalizationText(purchSuffixKey));
        purchItemLabel.trueTypeFont = TableManager.GetInstance().Get_FontData();

        // bonusLabel is optional, and when it is null only the purchase label is refreshed.
        if (bonusLabel == null) return;

        // bonnusFormat receives the text for key 60002313 as {0}, bonnusAmount as {1} and the
        // suffix text as {2}.
        bonusLabel.text = string.Format(bonnusFormat, TableManager.GetInstance().Get_LocalizationText(60002313), bonnusAmount, TableManager.GetInstance().Get_LocalizationText(bonnusSuffixKey));
        bonusLabel.trueTypeFont = TableManager.GetInstance().Get_FontData();
    }
}
