/// <summary>
/// Characters by body ID and the two old-time-rider bosses by boss ID. The playable characters'
/// KeyValue is the name of their instantiated home object (HomeMoveState compares it).
/// </summary>
public enum KEY_CHARACTER_LIST
{
    NONE = 0,
    [KeyValue("Steve(Clone)")] KEY_CHARACTER_STEVE = 21010001,
    [KeyValue("Devito(Clone)")] KEY_CHARACTER_DEVITO = 21010002,
    [KeyValue("Marie(Clone)")] KEY_CHARACTER_MARIE = 21020001,
    KEY_CHARACTER_BOSS_OLD_TIME_RIDER = 29000001,
    KEY_CHARACTER_BOSS_SWOLLEN_OLD_TIME_RIDER = 29000002,
}
