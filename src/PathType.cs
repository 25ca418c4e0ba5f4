/// <summary>
/// Which look-out path ItemLookOutData.Get_PathData returns.
/// </summary>
public enum PathType
{
    ModlePath,
    MaterialPath,
    OffModlePath,
    IconPath,
}
