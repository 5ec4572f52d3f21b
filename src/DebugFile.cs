using System.IO;
using UnityEngine;

/// <summary>
/// Where the project's Debug class writes: one line per message in a text file.
/// </summary>
[DisallowMultipleComponent]
public class DebugFile : MonoBehaviour
{
    #region VARIABLES

    public enum LogType
    {
        Log,
        LogWarning,
        LogError
    }

    [SerializeField] private string _fileName = "DebugLog.txt";

    #endregion

    #region METHODS

    public void Log(object message, LogType logType)
    {
        File.AppendAllText(Path.Combine(Application.persistentDataPath, _fileName), logType + ": " + message + "\n");
    }

    #endregion
}
