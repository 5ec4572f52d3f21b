// Stand-in for UnityEngine.UI.ScrollRect: only referenced by an inspector field of Demo.
namespace UnityEngine.UI
{
    public sealed class ScrollRect : Behaviour
    {
    }
}
