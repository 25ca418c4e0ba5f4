// 7일누적 출첵할 때 주는 보상에 대한 정보(주는 아이템, 주는 개수)
public class AttendanceInfo
{
    /// <summary>
    /// Table key of the item given for one attendance day.
    /// </summary>
    public int itemKey;

    public AttendanceInfo(int tKey)
    {
        itemKey = tKey;
    }
}
