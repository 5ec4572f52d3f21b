/*
 * Draws a ripple on a button when a press lands on it. A pointer-down on an interactable button
 * snaps a circle image to the press point at zero scale and full alpha. The circle then grows to
 * scale 1 while fading to transparent over 0.5 s. Every tween runs on unscaled time, so the effect
 * also plays while the game is paused through timeScale.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[DisallowMultipleComponent]
[RequireComponent(typeof(Button))]
public class UIButtonAndroidNativeAnimation : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] private Color _pressedColor;
    [SerializeField] private Image _circleImage;

    private RectTransform _circleRectTransform;

    private Button _button;

    private float _animationDuration = 0.5f;
    
    void Awake()
    {
        _button = GetComponent<Button>();
        // _circleImage must be assigned in the Inspector, because Awake reads its RectTransform
        // right away.
        _circleRectTransform = _circleImage.GetComponent<RectTransform>();
    }

    void Start()
    {
        // Zero-duration tweens apply immediately, hiding the circle at the button's anchor until
        // the first press.
        _circleRectTransform.DOAnchorPos(Vector2.zero, 0).SetUpdate(true);
        _circleRectTransform.DOScale(0, 0).SetUpdate(true);

        _circleImage.color = _pressedColor;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!_button.interactable)
        {
            return;
        }

        Vector2 onWidgetSpacePosition;
        // Converts the screen press point into the button's local space; passing a null camera
        // fits a Screen Space Overlay canvas.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_button.GetComponent<RectTransform>(), eventData.position, null, out onWidgetSpacePosition);

        _circleRectTransform.DOAnchorPos(onWidgetSpacePosition, 0).SetUpdate(true);
        _circleRectTransform.DOScale(0, 0).SetUpdate(true);

        // Restores full alpha at once while keeping the current RGB, so each press restarts the
        // fade from opaque.
        _circleImage.DOColor(new Color(_circleImage.color.r, _circleImage.color.g, _circleImage.color.b, 1), 0).SetUpdate(true);
        _circleRectTransform.DOScale(1, _animationDuration).SetUpdate(true);
        _circleImage.DOColor(new Color(_circleImage.color.r, _circleImage.color.g, _circleImage.color.b, 0), _animationDuration).SetUpdate(true);
    }
}
