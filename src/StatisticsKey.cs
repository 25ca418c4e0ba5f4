// 통계를 사용할 화면에 전달할 키 타입
public class StatisticsKey
{
    /// <summary>
    /// A statistic's key and its parent key, fixed once constructed.
    /// </summary>
    public readonly int key;
    public readonly int upperKey;

    public StatisticsKey(int tKey, int tUpperKey)
    {
        key = tKey;
        upperKey = tUpperKey;
    }
}
