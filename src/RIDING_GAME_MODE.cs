/// <summary>
/// Race modes. TUTORIAL is the default (0): the tutorial race is entered without setting a mode.
/// </summary>
public enum RIDING_GAME_MODE
{
    TUTORIAL = 0,
    PVE_4PLAYER,
    WORLD_GRAND_PRIX,
    FREE_MODE,
    MULTY_GAME,
    BRAKE_MODE_GAME,
    SLARUM_MODE_GAME,
}
