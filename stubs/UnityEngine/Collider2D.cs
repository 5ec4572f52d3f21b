// Stand-in for UnityEngine.Collider2D and the 2D physics step: bodies move by their velocity, then each pair
// of enabled colliders that starts to touch, one of them with a Rigidbody2D, gets OnTriggerEnter2D once.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        internal static HashSet<(Collider2D, Collider2D)> _contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// World distance from a point to this shape; zero or less means the point is on or inside it.
        /// </summary>
        internal abstract float DistanceTo(Vector2 point);

        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody2D body in Engine.ActiveComponents().OfType<Rigidbody2D>())
            {
                body.transform.position += (Vector3)(body.velocity * deltaTime);
            }

            Collider2D[] colliders = Engine.ActiveComponents().OfType<Collider2D>().Where(collider => collider.enabled).ToArray();
            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    bool hasBody = a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null;
                    if (hasBody && a.gameObject != b.gameObject && Touch(a, b))
                    {
                        touching.Add((a, b));
                        if (!_contacts.Contains((a, b)))
                        {
                            entered.Add((a, b));
                        }
                    }
                }
            }

            _contacts = touching;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                Enter(a, b);
                Enter(b, a);
            }
        }

        private static bool Touch(Collider2D a, Collider2D b)
        {
            if (b is CircleCollider2D circle)
            {
                return a.DistanceTo(circle.transform.position) <= circle.WorldRadius;
            }

            return a is CircleCollider2D && Touch(b, a);
        }

        private static void Enter(Collider2D receiver, Collider2D other)
        {
            if (receiver.gameObject.activeInHierarchy)
            {
                foreach (MonoBehaviour behaviour in receiver.GetComponents<MonoBehaviour>())
                {
                    Engine.Send(behaviour, "OnTriggerEnter2D", other);
                }
            }
        }

        private T[] GetComponents<T>() => gameObject._components.OfType<T>().ToArray();
    }
}
