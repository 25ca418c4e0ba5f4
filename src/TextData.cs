/*
 * Holds one row of the text table: a text ID, an item ID, a string key and one text field for each
 * language.
 */
using UnityEngine;

public class TextData
{
    public int iTextID;
    public int iItemID;
    public string strTextKey; // AbgailROUTE01
    public string strKrText; // 등불 마녀의 테스트
    public string strEnText; // Witch Lantern Test
    public string strJpText;
    public string strEsText;

    public TextData()
    {
    }

    public string Get_Language(ELANGUAGE language)
    {
        return string.Empty;
    }
}
