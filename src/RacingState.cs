/// <summary>
/// Race phase.
/// </summary>
public enum RacingState
{
    Racing_Start,
    Raicng_Riding,
    Racing_Ending,
}
