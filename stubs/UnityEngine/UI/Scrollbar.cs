// Stand-in for UnityEngine.UI.Scrollbar: only referenced by an inspector field of Demo.
namespace UnityEngine.UI
{
    public sealed class Scrollbar : Behaviour
    {
    }
}
