using UnityEngine;

public class DailyFinishPopup : MonoBehaviour
{
    /// <summary>
    /// Every call grants 20 of the cash resource, even when the popup is already open.
    /// </summary>
    public void Init_Popup()
    {
        gameObject.SetActive(true);
        ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_CASH, 20, true);
    }
    public void Button_Close()
    {
        gameObject.SetActive(false);
    }
}
