// Stand-in for UnityEngine.CircleCollider2D: a circle of radius x the object's scale around its position.
namespace UnityEngine
{
    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float WorldRadius => radius * Mathf.Abs(transform.lossyScale.x);

        internal override float DistanceTo(Vector2 point) => ((Vector2)transform.position - point).magnitude - WorldRadius;
    }
}
