// Stand-in for UnityEngine.SpriteRenderer: draws nothing; keeps its sprite and tint.
namespace UnityEngine
{
    public sealed class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
