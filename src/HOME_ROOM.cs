/// <summary>
/// Home rooms; the value indexes HomeScene's rotation table.
/// </summary>
public enum HOME_ROOM
{
    STREET_ROOM = 0,
    HOME_ROOM = 1,
    OFFICE_ROOM = 2,
    GYM_ROOM = 3,
    NONE = 4,
}
