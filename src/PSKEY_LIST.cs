/// <summary>
/// PS4 pad keys routed to the home scene and popups.
/// </summary>
public enum PSKEY_LIST
{
    PSKEY_UP,
    PSKEY_DOWN,
    PSKEY_LEFT,
    PSKEY_RIGHT,
    PSKEY_R1,
    PSKEY_L1,
    PSKEY_O,
    PSKEY_X,
    PSKEY_TRIANGLE,
    PSKEY_SQUARE,
}
