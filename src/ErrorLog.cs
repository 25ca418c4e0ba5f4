/*
 * Logging entry points whose calls, argument expressions included, are compiled only when
 * UNITY_EDITOR is defined.
 */
using System.Diagnostics;

public static class ErrorLog
{
    [Conditional("UNITY_EDITOR")]
    public static void Log(object log)
    {
    }

    [Conditional("UNITY_EDITOR")]
    public static void LogWarning(object log)
    {
    }
}
