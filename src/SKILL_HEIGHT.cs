/// <summary>
/// Jump height class that picks an AI skill list.
/// </summary>
public enum SKILL_HEIGHT
{
    HIGH,
    MIDDLE,
    LOW,
}
