/// <summary>
/// Target platform checked by TableManager.Check_Platform.
/// </summary>
public enum PLATFORM
{
    MOBILE,
}
