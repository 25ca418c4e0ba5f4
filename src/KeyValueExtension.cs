using System;

/// <summary>
/// Extension form of KeyEnum.GetKeyValue, e.g. KEY_ANIM_LIST.KEY_HOME_MOVE.GetKeyValue().
/// </summary>
public static class KeyValueExtension
{
    /// <summary>
    /// The member's KeyValue string, or null when it has none.
    /// </summary>
    public static string GetKeyValue(this Enum e)
    {
        return KeyEnum.GetKeyValue(e);
    }
}
