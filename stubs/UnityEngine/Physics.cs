// Stand-in for Unity's 2D physics: Collider2D shapes (Circle, Box, Capsule, Edge; Unity's default sizes,
// offsets, world placement through the transform's position and scale, rotation ignored), Rigidbody2D
// (velocity moves the transform each frame, linear drag slows dynamic bodies, MovePosition, simulated;
// no gravity and no collision response) and Physics2D overlap queries over the active, enabled colliders
// whose body is simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CapsuleDirection2D { Vertical = 0, Horizontal = 1 }
    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        public bool isTrigger { get; set; }
        public Rigidbody2D attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody2D>(); } }

        internal Vector2 WorldCenter { get { return transform.TransformPoint(offset); } }
        internal Vector2 Scale { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(s.x), Math.Abs(s.y)); } }
        // Distance from p to the shape (0 or less when inside).
        internal abstract float Distance(Vector2 p);

        internal static float SegmentDistance(Vector2 p, Vector2 a, Vector2 b)
        {
            Vector2 ab = b - a; float l = ab.sqrMagnitude;
            float t = l == 0f ? 0f : Mathf.Clamp01(Vector2.Dot(p - a, ab) / l);
            return (p - (a + ab * t)).magnitude;
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override float Distance(Vector2 p) { return (p - WorldCenter).magnitude - radius * Math.Max(Scale.x, Scale.y); }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        public float edgeRadius { get; set; }
        internal override float Distance(Vector2 p)
        {
            Vector2 c = WorldCenter, h = Vector2.Scale(size, Scale) / 2f;
            float dx = Math.Max(Math.Abs(p.x - c.x) - h.x, 0f), dy = Math.Max(Math.Abs(p.y - c.y) - h.y, 0f);
            return (float)Math.Sqrt(dx * dx + dy * dy) - edgeRadius;
        }
    }

    public sealed class CapsuleCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(0.5f, 1f);
        public CapsuleDirection2D direction { get; set; } = CapsuleDirection2D.Vertical;
        internal override float Distance(Vector2 p)
        {
            Vector2 c = WorldCenter, s = Vector2.Scale(size, Scale);
            bool vertical = direction == CapsuleDirection2D.Vertical;
            float r = (vertical ? s.x : s.y) / 2f, half = Math.Max(0f, (vertical ? s.y : s.x) / 2f - r);
            Vector2 axis = vertical ? new Vector2(0f, half) : new Vector2(half, 0f);
            return SegmentDistance(p, c - axis, c + axis) - r;
        }
    }

    public sealed class EdgeCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };
        public float edgeRadius { get; set; }
        internal override float Distance(Vector2 p)
        {
            float best = float.MaxValue;
            for (int i = 0; i + 1 < points.Length; i++)
                best = Math.Min(best, SegmentDistance(p, transform.TransformPoint(points[i] + offset), transform.TransformPoint(points[i + 1] + offset)));
            return best - edgeRadius;
        }
    }

    public sealed class Rigidbody2D : Component
    {
        Vector2? target;
        public Vector2 velocity { get; set; }
        public float drag { get; set; }
        public bool simulated { get; set; } = true;
        public RigidbodyType2D bodyType { get; set; }
        public bool isKinematic { get { return bodyType == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
        /// <summary>
        /// The setter moves the transform at once. In Unity, setting Rigidbody2D.position moves the
        /// body, and the transform follows only after the next physics step.
        /// </summary>
        public Vector2 position { get { return transform.position; } set { Vector3 p = transform.position; transform.position = new Vector3(value.x, value.y, p.z); } }
        public void MovePosition(Vector2 position) { target = position; }

        // One physics step: MovePosition targets are reached, otherwise bodies move by their velocity.
        internal static void StepAll(float dt)
        {
            foreach (GameObject g in GameObject.All())
            {
                if (!g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray())
                {
                    if (!(c is Rigidbody2D rb) || !rb.simulated || rb.bodyType == RigidbodyType2D.Static) continue;
                    if (rb.target.HasValue) { rb.position = rb.target.Value; rb.target = null; continue; }
                    if (rb.bodyType == RigidbodyType2D.Dynamic && rb.drag > 0f) rb.velocity *= 1f / (1f + dt * rb.drag);
                    if (rb.velocity != Vector2.zero) rb.position = rb.position + rb.velocity * dt;
                }
            }
        }
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static bool queriesHitTriggers { get; set; } = true;

        static List<Collider2D> Query(Func<Collider2D, bool> hit, int layerMask)
        {
            var r = new List<Collider2D>();
            foreach (GameObject g in GameObject.All())
            {
                if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
                foreach (Component c in g.components)
                {
                    if (!(c is Collider2D col) || Object.IsNull(col) || !col.enabled) continue;
                    if (col.isTrigger && !queriesHitTriggers) continue;
                    Rigidbody2D rb = col.attachedRigidbody;
                    if (rb != null && !rb.simulated) continue;
                    if (hit(col)) r.Add(col);
                }
            }
            return r;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            return Query(c => c.Distance(point) <= radius, layerMask).ToArray();
        }
        public static int OverlapCircleNonAlloc(Vector2 point, float radius, Collider2D[] results, int layerMask = DefaultRaycastLayers)
        {
            var r = Query(c => c.Distance(point) <= radius, layerMask);
            int n = Math.Min(r.Count, results.Length);
            for (int i = 0; i < n; i++) results[i] = r[i];
            return n;
        }
    }
}
