// A stand-in for the Unity engine: box colliders, ray casts and the enter messages.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Ray casts test every collider as an axis-aligned box sized by its transform's scale, so
    /// rotation is ignored, unlike Unity, where a box collider turns with its transform and has its
    /// own size and center.
    /// </summary>
    public struct Ray
    {
        public Vector3 origin { get; }
        public Vector3 direction { get; }

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    // An axis-aligned box of the transform's scale around its position.
    public class Collider : Component
    {
        public bool isTrigger;

        internal Vector3 Min => transform.position - transform.localScale / 2;
        internal Vector3 Max => transform.position + transform.localScale / 2;

        internal bool Holds(Vector3 p)
        {
            Vector3 min = Min, max = Max;
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 min = Min, max = Max, otherMin = other.Min, otherMax = other.Max;
            return min.x < otherMax.x && otherMin.x < max.x && min.y < otherMax.y && otherMin.y < max.y
                && min.z < otherMax.z && otherMin.z < max.z;
        }

        // Distance along the ray to where it enters the box, or null when it misses.
        internal float? Entry(Ray ray)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            Vector3 min = Min, max = Max;
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-6f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return null;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : null;
        }
    }

    public class BoxCollider : Collider { }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (Collider c in Host.Colliders())
            {
                if (c.Holds(ray.origin)) continue;
                float? entry = c.Entry(ray);
                if (entry is float d && d <= maxDistance + 1e-5f && d < best)
                {
                    best = d;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
