// Stand-in for UnityEngine.EdgeCollider2D: an open polyline through points given in local space.
namespace UnityEngine
{
    public sealed class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

        internal override float DistanceTo(Vector2 point)
        {
            float nearest = float.MaxValue;
            for (int i = 0; i + 1 < points.Length; i++)
            {
                Vector2 start = transform.TransformPoint(points[i]);
                Vector2 segment = (Vector2)transform.TransformPoint(points[i + 1]) - start;
                float lengthSquared = segment.x * segment.x + segment.y * segment.y;
                float along = lengthSquared == 0f ? 0f : Mathf.Clamp01(((point.x - start.x) * segment.x + (point.y - start.y) * segment.y) / lengthSquared);
                float distance = (start + segment * along - point).magnitude;
                nearest = distance < nearest ? distance : nearest;
            }

            // Fewer than two points leave float.MaxValue, so the edge touches nothing; Unity keeps
            // at least two points.
            return nearest;
        }
    }
}
