/// <summary>
/// How LoadingScene picks the play scene.
/// </summary>
public enum PLAY_MODE
{
    PLAY_SOLO_MODE,
}
