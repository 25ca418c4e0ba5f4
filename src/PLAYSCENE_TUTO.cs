/// <summary>
/// In-race tutorial steps; the value is TutorialMgrPlay's dictionary key (TUTO00 is key 1).
/// </summary>
public enum PLAYSCENE_TUTO
{
    TUTO00 = 1,
}
