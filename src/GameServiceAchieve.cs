/// <summary>
/// Holds a game-service achievement ID and its goal value. Unlike the containers, it is not marked
/// serializable.
/// </summary>
public class GameServiceAchieve
{
    public int id;//GPGS ID
    public int goal;//GPGS 목표 값

    public GameServiceAchieve()
    {

    }
}
