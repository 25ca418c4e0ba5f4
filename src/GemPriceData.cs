/*
 * Holds a gem shop slot number and its price text per language; Progress_AddText fills the texts,
 * and the getters read one back for a given language or for the globally selected one.
 */
using System.Collections.Generic;
[System.Serializable]
// 보석상점 데이터
public class GemPriceData
{
    // 보석상점 슬롯
    public int PriceSlot;
    // 지역단어팩
   
    public Dictionary<ELANGUAGE, string> dicGemText = new Dictionary<ELANGUAGE, string>();


    public GemPriceData(int slot)
    {
        PriceSlot = slot;
    }
    public void Progress_AddText(ELANGUAGE lang, string text)
    {
        // The first text added for a language is kept, and later ones for that language are
        // ignored.
        if (!dicGemText.ContainsKey(lang))
        {
            dicGemText.Add(lang, text);
        }
    }

    // 출력 순서
    // 1. 입력 언어에 따라 텍스트 출력
    public string Get_LocalizationGetPrice()
    {
        return Get_LocalizationGetPrice(GlobalDataManager.GetInstance().Get_Language());
    }
    public string Get_LocalizationGetPrice(ELANGUAGE lang)
    {
        // The dictionary indexer throws KeyNotFoundException if no text was added for this
        // language.
        return dicGemText[lang];
    }

}
