// Stand-in for UnityEngine.UI.Slider: only referenced by an inspector field of Demo.
namespace UnityEngine.UI
{
    public sealed class Slider : Behaviour
    {
    }
}
