// Stand-in for the Unity engine: plain physics, written from what src/ calls. Colliders are
// axis-aligned boxes around their object; rigidbodies move by their velocity with no gravity, drag or
// bounce; overlaps raise the trigger and collision messages; a character controller walks on flat
// ground at y = 0.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;
using UnityEngine.PlayerLoop;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Vector3 center { get; set; }
        internal abstract Vector3 Size { get; }
        internal Vector3 Min => transform.position + center - Size / 2;
        internal Vector3 Max => transform.position + center + Size / 2;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);
        internal override Vector3 Size => size;
    }

    public class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        internal override Vector3 Size => new Vector3(2 * radius, height, 2 * radius);
    }

    public class CharacterController : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public float stepOffset { get; set; } = 0.3f;
        public bool isGrounded { get; private set; }
        internal override Vector3 Size => new Vector3(2 * radius, height, 2 * radius);

        /// <summary>
        /// Move goes through other colliders and never sends OnControllerColliderHit, unlike Unity,
        /// where colliders block the controller and stepOffset lets it climb; only the ground at y
        /// = 0 stops it here.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 to = transform.position + motion;
            isGrounded = to.y <= 0;
            if (isGrounded) to.y = 0;
            transform.position = to;
        }
    }

    public enum ForceMode { Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1;
        public bool isKinematic { get; set; }

        public void AddForce(Vector3 force, ForceMode mode) => velocity += mode == ForceMode.Impulse ? force / mass : force;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() => Host.Components<Collider>().Where(c => c.enabled).ToList();

        static bool Overlap(Collider a, Collider b) =>
            a.Min.x < b.Max.x && b.Min.x < a.Max.x && a.Min.y < b.Max.y && b.Min.y < a.Max.y && a.Min.z < b.Max.z && b.Min.z < a.Max.z;

        /// <summary>Moves bodies and agents, then sends Enter, Stay and Exit for each pair of
        /// colliders that began, went on or stopped overlapping.</summary>
        internal static void Simulate(float dt)
        {
            foreach (Rigidbody body in Host.Components<Rigidbody>())
                if (!body.isKinematic) body.transform.position += body.velocity * dt;
            foreach (NavMeshAgent agent in Host.Components<NavMeshAgent>()) agent.Travel(dt);

            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j])) now.Add((all[i], all[j]));
            foreach ((Collider a, Collider b) in contacts.ToList())
                if (!now.Contains((a, b)) && all.Contains(a) && all.Contains(b)) Message(a, b, "Exit");
            foreach ((Collider a, Collider b) in now)
                if (a && b && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                    Message(a, b, contacts.Contains((a, b)) ? "Stay" : "Enter");
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Message(Collider a, Collider b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
            Host.SendToObject(a.gameObject, message, trigger ? (object)b : new Collision { collider = b });
            Host.SendToObject(b.gameObject, message, trigger ? (object)a : new Collision { collider = a });
        }

        /// <summary>The nearest box that the ray meets within maxDistance, leaving out boxes that
        /// hold the ray's origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            direction = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Colliders())
            {
                float near = 0, far = float.MaxValue;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = origin[axis], d = direction[axis], lo = c.Min[axis], hi = c.Max[axis];
                    if (d == 0)
                    {
                        if (o < lo || o > hi) far = -1;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Mathf.Max(near, Mathf.Min(t1, t2));
                    far = Mathf.Min(far, Mathf.Max(t1, t2));
                }
                bool inside = origin.x > c.Min.x && origin.x < c.Max.x && origin.y > c.Min.y && origin.y < c.Max.y && origin.z > c.Min.z && origin.z < c.Max.z;
                if (!inside && near <= far && near <= best)
                {
                    best = near;
                    hitInfo = new RaycastHit { point = origin + direction * near, distance = near, collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
