/*
 * Routes Log, LogWarning and LogError calls to a DebugFile found in the scene, tagging each with
 * the matching DebugFile.LogType. Because this class sits in the global namespace, Debug calls in
 * global-namespace scripts bind here rather than to UnityEngine.Debug.
 */
using UnityEngine;

public static class Debug
{
    /// <summary>
    /// Looked up once, when the class is first used. If no DebugFile exists at that moment, the
    /// field stays null and every method below does nothing, even if one appears later.
    /// </summary>
    static DebugFile _debugFile = Object.FindObjectOfType<DebugFile>();

    public static void Log(object message)
    {
        if (_debugFile != null)
        {
            // Messages sent outside Play mode, such as from editor code, are dropped.
            if (Application.isPlaying)
            {
                _debugFile.Log(message, DebugFile.LogType.Log);
            }
        }
    }

    public static void Log(object message, Object context)
    {
        if (_debugFile != null)
        {
            if (Application.isPlaying)
            {
                _debugFile.Log(message, DebugFile.LogType.Log);
            }
        }
    }

    public static void LogWarning(object message)
    {
        if (_debugFile != null)
        {
            if (Application.isPlaying)
            {
                _debugFile.Log(message, DebugFile.LogType.LogWarning);
            }
        }
    }

    public static void LogWarning(object message, Object context)
    {
        if (_debugFile != null)
        {
            if (Application.isPlaying)
            {
                _debugFile.Log(message, DebugFile.LogType.LogWarning);
            }
        }
    }

    public static void LogError(object message)
    {
        if (_debugFile != null)
        {
            if (Application.isPlaying)
            {
                _debugFile.Log(message, DebugFile.LogType.LogError);
            }
        }
    }

    public static void LogError(object message, Object context)
    {
        if (_debugFile != null)
        {
            if (Application.isPlaying)
            {
                _debugFile.Log(message, DebugFile.LogType.LogError);
            }
        }
    }
}
