/// <summary>
/// Checkpoints of the saved tutorial key, which only moves forward. The race tutorial comes first
/// (the title plays it while the key is below EQUIPMENT, and its finish writes EQUIPMENT), then the
/// character select writes 2 and the home tutorial runs from 2 to 10 (6 level-up, 7 skill bought,
/// 8 race box, 10 first equip; it rotates to office/gym/home on 3-5); the home writes END after 10.
/// </summary>
public enum ETUTORIAL_VERSION
{
    CHARACTER_CHANGE = 2,
    INFORMATION = 3,
    EQUIPMENT = 1,
    END = 11,
}
