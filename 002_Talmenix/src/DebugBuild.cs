/*
 * Wraps Unity's Debug log, warning and error calls; each call is skipped when Debug.isDebugBuild
 * is false.
 */
using UnityEngine;

/// <summary>
/// Logs that only a debug build writes.
/// </summary>
public static class DebugBuild
{
    public static void Log(object message)
    {
        // The caller still builds the message even when nothing gets logged.
        if (Debug.isDebugBuild)
            Debug.Log(message);
    }

    public static void LogWarning(object message)
    {
        if (Debug.isDebugBuild)
            Debug.LogWarning(message);
    }

    public static void LogError(object message)
    {
        if (Debug.isDebugBuild)
            Debug.LogError(message);
    }
}
