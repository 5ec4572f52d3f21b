using DG.Tweening;
using TMPro;
using UnityEngine;

[DisallowMultipleComponent]
public class UIViewScore : MonoBehaviour
{
    #region VARIABLES

    private TextMeshProUGUI _scoreText;

    #endregion

    #region UNITY METHODS

    private void Awake()
    {
        _scoreText = GetComponent<TextMeshProUGUI>();
    }

    #endregion

    #region METHODS

    public void UpdateScoreText(float duration)
    {
        _scoreText.text = GameController.Instance.NumberToTimer(SaveGameController.Instance.SaveGameData.Score);

        if (duration > 0f)
        {
            transform.DOComplete();
            transform.DOScale(1.2f, duration / 2).SetLoops(2, LoopType.Yoyo);
        }
    }

    #endregion
}
