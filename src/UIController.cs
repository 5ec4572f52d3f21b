using UnityEngine;

/// <summary>
/// Tracks which screen is shown; its handlers are what the UI buttons and the loss check call.
/// </summary>
[DisallowMultipleComponent]
public class UIController : MonoBehaviour
{
    #region VARIABLES

    public enum UIType
    {
        MainMenu,
        Game,
        GameContinue
    }

    public UIType ActiveUI { get; private set; } = UIType.MainMenu;

    private WorldController _worldController;

    #endregion

    #region UNITY METHODS

    private void Start()
    {
        _worldController = FindObjectOfType<WorldController>();
    }

    #endregion

    #region METHODS

    public void UIGame()
    {
        GameController.Instance.IncrementGamePlayCounter();
        _worldController.StartGame();
        ActiveUI = UIType.Game;
    }

    public void UIGameContinue()
    {
        GameController.Instance.PauseGame();
        ActiveUI = UIType.GameContinue;
    }

    public void ContinueGame()
    {
        GameController.Instance.ResumeGame();
        _worldController.GameContinue();
        ActiveUI = UIType.Game;
    }

    public void UIMainMenu()
    {
        GameController.Instance.ResumeGame();
        GameController.Instance.IncrementGameOverCounter();
        FairnessController.Instance.AdjustFairness();
        _worldController.ClearGame();
        ActiveUI = UIType.MainMenu;
    }

    #endregion
}
