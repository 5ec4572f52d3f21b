// Stand-in for UnityEngine.UI.Button: whether it takes presses.
namespace UnityEngine.UI
{
    public sealed class Button : Behaviour
    {
        public bool interactable = true;
    }
}
