// Stand-in for UnityEngine.Rigidbody2D: its velocity moves its transform each physics step.
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }
}
