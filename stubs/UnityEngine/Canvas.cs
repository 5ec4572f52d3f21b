// Stand-in for UnityEngine.Canvas: a screen-space canvas; the host sets its scale factor.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public float scaleFactor = 1f;
    }
}
