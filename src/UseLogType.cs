/// <summary>
/// Kind of a cash log entry (CashLogData); no member is used.
/// </summary>
public enum UseLogType
{
}
