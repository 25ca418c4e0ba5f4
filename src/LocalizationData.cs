using System.Collections.Generic;

[System.Serializable]
// 지역화 데이터
public class LocalizationData
{
    // 아이디
    public int id;
    // 텍스트 언어팩 아이디
    public int textId;
    // 지역단어팩
    // 언어, 텍스트
    public Dictionary<ELANGUAGE, string> dicText = new Dictionary<ELANGUAGE, string>();

    public LocalizationData(int tId, int tTextId)
    {
        id = tId;
        textId = tTextId;
    }
    public void Progress_AddText(ELANGUAGE lang, string text)
    {
        // The first text per language is kept; later ones are ignored.
        if (!dicText.ContainsKey(lang))
        {
            dicText.Add(lang, text);
        }
    }

    // 출력 순서
    // 1. 입력 언어에 따라 텍스트 출력
    public string Get_LocalizationText()
    {
        return Get_LocalizationText(GlobalDataManager.GetInstance().Get_Language());
    }
    public string Get_LocalizationText(ELANGUAGE lang)
    {
        // Throws KeyNotFoundException when the language has no text; there is no fallback.
        return dicText[lang];
    }
}
