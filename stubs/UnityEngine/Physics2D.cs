// Stand-in for the Unity engine's 2D physics: box colliders, the ray and overlap queries the game
// makes, and trigger messages between overlapping colliders. Boxes are axis-aligned.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        internal bool Live { get { return m_Enabled && !m_Destroyed && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                scale = new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z));
                Vector3 center = transform.position + Vector3.Scale(transform.lossyScale, offset);
                return new Bounds(center, Vector3.Scale(size, scale));
            }
        }
    }

    public class BoxCollider : Behaviour { }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
    }

    public static class Physics2D
    {
        // Unity's default for queries without a mask: every layer but 2, "Ignore Raycast".
        const int DefaultMask = ~(1 << 2);
        static HashSet<Tuple<Collider2D, Collider2D>> s_Touching = new HashSet<Tuple<Collider2D, Collider2D>>();

        internal static void Reset() { s_Touching.Clear(); }

        static List<Collider2D> Live(int mask)
        {
            return Host.Components().OfType<Collider2D>().Where(c => c.Live && (mask & (1 << c.gameObject.layer)) != 0).ToList();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultMask)
        {
            direction = direction.normalized;
            RaycastHit2D best = new RaycastHit2D { distance = float.PositiveInfinity };
            foreach (Collider2D c in Live(layerMask))
            {
                float t = Enter(c.bounds, origin, direction);
                if (t <= distance && t < best.distance) best = new RaycastHit2D { collider = c, distance = t, point = origin + direction * t };
            }
            if (best.collider == null) best.distance = 0f;
            return best;
        }

        // The distance along the ray at which it enters the box (0 from inside), or infinity.
        static float Enter(Bounds b, Vector2 origin, Vector2 direction)
        {
            float near = 0f, far = float.PositiveInfinity;
            float[] o = { origin.x, origin.y }, d = { direction.x, direction.y };
            float[] min = { b.min.x, b.min.y }, max = { b.max.x, b.max.y };
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(d[i]) < 1e-7f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }

        // For rays along +z: the frontmost collider under the ray's x,y that lies ahead of its origin.
        public static RaycastHit2D GetRayIntersection(Ray ray, float distance = float.PositiveInfinity)
        {
            Collider2D found = Live(DefaultMask)
                .Where(c => Holds(c.bounds, ray.origin) && c.transform.position.z > ray.origin.z && c.transform.position.z - ray.origin.z <= distance)
                .OrderBy(c => c.transform.position.z).FirstOrDefault();
            return found == null ? new RaycastHit2D() : new RaycastHit2D { collider = found, point = ray.origin, distance = found.transform.position.z - ray.origin.z };
        }

        static bool Holds(Bounds b, Vector3 p) { return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y; }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            return Live(DefaultMask).Where(c =>
            {
                Bounds b = c.bounds;
                Vector2 nearest = new Vector2(Mathf.Clamp(point.x, b.min.x, b.max.x), Mathf.Clamp(point.y, b.min.y, b.max.y));
                return Vector2.Distance(nearest, point) <= radius;
            }).ToArray();
        }

        // The game casts with a zero direction: an overlap test at the origin.
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction)
        {
            return OverlapCircleAll(origin, radius).Select(c => new RaycastHit2D { collider = c, point = origin }).ToArray();
        }

        /// <summary>
        /// The angle and direction are ignored, so this returns the colliders that overlap an
        /// unrotated box at origin. Unity rotates the box by angle and sweeps it along direction.
        /// </summary>
        public static RaycastHit2D[] BoxCastAll(Vector2 origin, Vector2 size, float angle, Vector2 direction)
        {
            Bounds box = new Bounds(origin, size);
            return Live(DefaultMask).Where(c => Overlap(c.bounds, box)).Select(c => new RaycastHit2D { collider = c, point = origin }).ToArray();
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
        }

        // Each frame: OnTriggerEnter2D, OnTriggerStay2D and OnTriggerExit2D to the scripts on both objects.
        internal static void StepTriggers()
        {
            List<Collider2D> live = Live(~0);
            HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    // No Rigidbody2D is needed for a pair here. Unity sends trigger messages only
                    // when at least one collider of the pair has a Rigidbody2D.
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && Overlap(a.bounds, b.bounds)) now.Add(Tuple.Create(a, b));
                }
            HashSet<Tuple<Collider2D, Collider2D>> before = s_Touching;
            s_Touching = now;
            foreach (Tuple<Collider2D, Collider2D> pair in before.Where(p => !now.Contains(p)).ToList()) Tell(pair, "OnTriggerExit2D");
            foreach (Tuple<Collider2D, Collider2D> pair in now.ToList()) Tell(pair, before.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
        }

        static void Tell(Tuple<Collider2D, Collider2D> pair, string message)
        {
            foreach (MonoBehaviour mb in pair.Item1.GetComponents<MonoBehaviour>())
                if (!mb.m_Destroyed && !pair.Item1.gameObject.m_Destroyed) Host.Send(mb, message, pair.Item2);
            foreach (MonoBehaviour mb in pair.Item2.GetComponents<MonoBehaviour>())
                if (!mb.m_Destroyed && !pair.Item2.gameObject.m_Destroyed) Host.Send(mb, message, pair.Item1);
        }
    }
}
