using System.IO;
using UnityEngine;

[DisallowMultipleComponent]
public class SaveGameController : MonoBehaviour
{
    #region VARIABLES

    public static SaveGameController Instance;

    public SaveGameData SaveGameData { get; private set; }

    [SerializeField] private string _saveFileName = "SaveGameData.json";

    private string SaveFilePath => Path.Combine(Application.persistentDataPath, _saveFileName);

    #endregion

    #region UNITY METHODS

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        SaveGameData = File.Exists(SaveFilePath) ? JsonUtility.FromJson<SaveGameData>(File.ReadAllText(SaveFilePath)) : new SaveGameData();
    }

    #endregion

    #region METHODS

    public void SaveGame()
    {
        File.WriteAllText(SaveFilePath, JsonUtility.ToJson(SaveGameData));
    }

    #endregion
}
