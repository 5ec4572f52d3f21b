using UnityEngine;

[DisallowMultipleComponent]
public class DebugController : MonoBehaviour
{
    #region VARIABLES

    public enum AnchorType
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    #endregion

    #region METHODS

    public void SetAnchorPosition(AnchorType anchorType, RectTransform rectTransform)
    {
        Vector2 corner = new Vector2(
            anchorType == AnchorType.TopRight || anchorType == AnchorType.BottomRight ? 1f : 0f,
            anchorType == AnchorType.TopLeft || anchorType == AnchorType.TopRight ? 1f : 0f);

        rectTransform.SetParent(transform, false);
        rectTransform.anchorMin = corner;
        rectTransform.anchorMax = corner;
        rectTransform.pivot = corner;
        rectTransform.anchoredPosition = Vector2.zero;
    }

    #endregion
}
