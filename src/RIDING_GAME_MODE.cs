/// <summary>
/// Race modes. TUTORIAL is 0, the default: nothing in src assigns it, and the tutorial race is
/// started straight from the title scene.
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
