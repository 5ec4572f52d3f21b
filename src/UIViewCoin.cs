using DG.Tweening;
using TMPro;
using UnityEngine;

[DisallowMultipleComponent]
public class UIViewCoin : MonoBehaviour
{
    #region VARIABLES

    private TextMeshProUGUI _coinText;

    #endregion

    #region UNITY METHODS

    private void Awake()
    {
        _coinText = GetComponent<TextMeshProUGUI>();
    }

    private void Start()
    {
        UpdateCoinText(0f);
    }

    #endregion

    #region METHODS

    public void UpdateCoinText(float duration)
    {
        _coinText.text = GameController.Instance.NumberToStringCommaNumber(SaveGameController.Instance.SaveGameData.Coin);

        if (duration > 0f)
        {
            transform.DOComplete();
            transform.DOScale(1.2f, duration / 2).SetLoops(2, LoopType.Yoyo);
        }
    }

    #endregion
}
