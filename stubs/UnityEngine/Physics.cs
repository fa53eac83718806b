// Stand-in for the Unity engine's physics (Rigidbody, Collider, Collision, Physics): each step
// moves the rigidbodies and reports colliders whose boxes start to overlap in x and y. No gravity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Step first moves each live rigidbody by velocity times Time.deltaTime, then tests every pair
    /// of colliders. It skips a pair when neither side has a rigidbody or the pair is ignored. A
    /// pair counts as entering only if it was not overlapping on the step before, so each contact
    /// reaches the scripts once until the two separate.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddRelativeForce(Vector3 force) { velocity = velocity + transform.rotation * force * 0.02f; }
    }

    public class Collider : Component
    {
        /// <summary>Stand-in setting: a rigidbody with this collider bounces off colliders without a rigidbody.</summary>
        public bool bounce;
        /// <summary>
        /// Bounds are the transform's scaled box whatever the collider's shape, unlike Unity, which
        /// uses the collider's own geometry.
        /// </summary>
        public Bounds bounds { get { return transform.Box(); } }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public static class Physics
    {
        // Pairs are unordered: (a, b) is the same pair as (b, a).
        class Unordered : IEqualityComparer<(Collider, Collider)>
        {
            public bool Equals((Collider, Collider) p, (Collider, Collider) q)
            {
                return ReferenceEquals(p.Item1, q.Item1) && ReferenceEquals(p.Item2, q.Item2) || ReferenceEquals(p.Item1, q.Item2) && ReferenceEquals(p.Item2, q.Item1);
            }
            public int GetHashCode((Collider, Collider) p) { return p.Item1.GetHashCode() ^ p.Item2.GetHashCode(); }
        }

        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(new Unordered());
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>(new Unordered());

        internal static void Clear() { touching.Clear(); ignored.Clear(); }

        public static void IgnoreCollision(Collider a, Collider b, bool ignore)
        {
            if (ignore) ignored.Add((a, b)); else ignored.Remove((a, b));
        }

        internal static void Step()
        {
            var live = Engine.Live();
            foreach (GameObject g in live)
                if (g.rigidbody != null) g.transform.position = g.transform.position + g.rigidbody.velocity * Time.deltaTime;
            var colliders = new List<Collider>();
            foreach (GameObject g in live) if (g.collider != null) colliders.Add(g.collider);
            var now = new HashSet<(Collider, Collider)>(new Unordered());
            var entered = new List<(Collider, Collider, float, float)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.rigidbody == null && b.rigidbody == null || ignored.Contains((a, b))) continue;
                    Bounds A = a.bounds, B = b.bounds;
                    float ox = Math.Min(A.max.x, B.max.x) - Math.Max(A.min.x, B.min.x);
                    float oy = Math.Min(A.max.y, B.max.y) - Math.Max(A.min.y, B.min.y);
                    if (ox <= 0 || oy <= 0) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b, ox, oy));
                }
            touching = now;
            foreach (var (a, b, ox, oy) in entered)
            {
                Bounce(a, b, ox < oy);
                Bounce(b, a, ox < oy);
                Report(a, b);
                Report(b, a);
            }
        }

        // Reflects the velocity on the axis of least overlap, away from the other collider.
        static void Bounce(Collider a, Collider b, bool onX)
        {
            Rigidbody body = a.rigidbody;
            if (body == null || !a.bounce || b.rigidbody != null) return;
            Vector3 v = body.velocity, d = a.bounds.center - b.bounds.center;
            if (onX) v.x = (d.x < 0 ? -1 : 1) * Math.Abs(v.x);
            else v.y = (d.y < 0 ? -1 : 1) * Math.Abs(v.y);
            body.velocity = v;
        }

        static void Report(Collider a, Collider b)
        {
            if (a.Dead || b.Dead) return;
            foreach (Component c in a.gameObject.components.ToArray())
                if (c is MonoBehaviour m && !m.Dead) Engine.Call(m, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
        }
    }
}
