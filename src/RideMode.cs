/// <summary>
/// Rider on the bike, or running while carrying it.
/// </summary>
public enum RideMode
{
    RideBike,
    CarryBike,
}
