// Stand-in for UnityEngine.EventSystems.PointerEventData: where on the screen a press happened, in pixels.
namespace UnityEngine.EventSystems
{
    public sealed class PointerEventData
    {
        public Vector2 position;
    }
}
