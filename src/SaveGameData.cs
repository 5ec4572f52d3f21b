/// <summary>
/// Everything the game keeps between sessions; written as JSON by SaveGameController.
/// </summary>
[System.Serializable]
public class SaveGameData
{
    public float Score;
    public float AlphaModifier;
    public bool VibrateEnabled = true;
    public int Coin;
    public int CurrentEquippedShopItem;

    public void NewGameReset()
    {
        Score = 0f;
    }
}
