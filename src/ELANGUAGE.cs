/// <summary>
/// Text languages after a NONE = 0 sentinel, so ENText is 1 and THText 17.
/// </summary>
public enum ELANGUAGE
{
    NONE = 0,
    ENText,
    KRText,
    CHSText,
    CHTText,
    JPNText,
    DANText,
    ITAText,
    NLDText,
    NORText,
    PTRText,
    RUSText,
    SVText,
    VIEText,
    DEText,
    ESText,
    FrenchText,
    THText,
};
