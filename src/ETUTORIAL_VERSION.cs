/// <summary>
/// Checkpoints of the saved tutorial key, which only moves forward. Keys written by the game:
/// 2 character select, 3-5 office/gym/home tasks, 6 level-up, 7 skill, 8 race box, 10 first equip.
/// </summary>
public enum ETUTORIAL_VERSION
{
    CHARACTER_CHANGE = 2,
    INFORMATION = 3,
    EQUIPMENT = 10,
    END = 11,
}
