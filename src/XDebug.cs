using UnityEngine;

/// <summary>
/// Logging wrapper over UnityEngine.Debug.
/// </summary>
public static class XDebug
{
    public static void LogWarning(object message)
    {
        Debug.LogWarning(message);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}
