/*
 * A popup that activates itself and puts the given string in its label; ProgressCashPopup does the
 * same with an amount, and CloseErrorPopup hides it.
 */
using UnityEngine;


public class ErrorPopup : MonoBehaviour
{
    [SerializeField]
    private UILabel errorText;

    public void ViewErrorPopup(string strError)
    {
        gameObject.SetActive(true);
        errorText.text = strError;
    }

    public void CloseErrorPopup()
    {
        gameObject.SetActive(false);
    }

    public void ProgressCashPopup(string amount)
    {
        gameObject.SetActive(true);

        errorText.text = amount;
    }
}
