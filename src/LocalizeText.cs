/*
 * Fills a Unity UI Text from the localization table by an integer key, turns literal backslash-n
 * pairs into line breaks, and applies the table's font. Start loads the default text;
 * Progress_ChangeText reloads it for a chosen language when ProfileOption switches languages.
 */
using UnityEngine;
using UnityEngine.UI;


public class LocalizeText : MonoBehaviour
{
    [SerializeField]
    UnityEngine.UI.Text unityText;
    [SerializeField]
    int textKey;

    void Start()
    {
        // Falls back to a Text component on the same object when none is assigned.
        if (unityText == null)
            unityText = GetComponent<Text>();

        unityText.text = TableManager.GetInstance().Get_LocalizationText(textKey).Replace("\\n", "\n");

        

        unityText.font = TableManager.GetInstance().Get_FontData();
    }

    public void Progress_ChangeText(ELANGUAGE language)
    {
        // A key of 0 leaves both text and font untouched on a language change.
        if (textKey == 0)
            return;

        unityText.text = TableManager.GetInstance().Get_LocalizationText (textKey, language).Replace ("\\n", "\n");

        unityText.font = TableManager.GetInstance().Get_FontData(language);
    }
}
