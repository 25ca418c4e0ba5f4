/// <summary>
/// A racer that ResetSensor can put back on the track.
/// </summary>
public interface IRespawn
{
    void Progress_Respawn();
}
