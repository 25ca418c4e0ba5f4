/// <summary>
/// Checkpoints of the saved tutorial key, which only moves forward. Keys written in src: 2 on
/// character select, 6 level-up, 7 skill bought, 8 race box, 10 first equip; the home tutorial
/// rotates to office/gym/home on 3-5. Nothing in src writes END.
/// </summary>
public enum ETUTORIAL_VERSION
{
    CHARACTER_CHANGE = 2,
    INFORMATION = 3,
    EQUIPMENT = 10,
    END = 11,
}
