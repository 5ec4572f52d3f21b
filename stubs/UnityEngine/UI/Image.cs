// Stand-in for UnityEngine.UI.Image: a UI picture with a sprite and a tint; nothing is drawn.
namespace UnityEngine.UI
{
    public sealed class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;

        public RectTransform rectTransform => transform as RectTransform;
    }
}
