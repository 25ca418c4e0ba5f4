/// <summary>
/// Side of the rider a crash sensor covers.
/// </summary>
public enum RiderCrashSide
{
    CrashSide_Left,
    CrashSide_Right,
    CrashSide_Front,
}
