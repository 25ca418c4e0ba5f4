/// <summary>
/// Receives a statistic's new value from StatisticsObserver.
/// </summary>
public interface IReciver
{
    void Set_ValueChange(float value);
}
