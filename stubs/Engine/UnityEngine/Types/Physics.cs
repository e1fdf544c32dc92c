// Stands in for the Unity engine's Ray, RaycastHit, Physics, Collider and Collision (written from the
// game's calls, not Unity's source). Nothing is simulated: a ray or sphere query tests the enabled
// colliders of active objects against their world boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Ray
    {
        Vector3 m_Origin;
        Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

        public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }

        public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }

        public override string ToString() { return "Origin: " + m_Origin + ", Dir: " + m_Direction; }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        internal Vector3 m_Point;
        internal float m_Distance;

        public Collider collider { get { return m_Collider; } }
        public Vector3 point { get { return m_Point; } set { m_Point = value; } }
        public float distance { get { return m_Distance; } set { m_Distance = value; } }
    }

    public class Collider : Component
    {
        bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        // A collider with no shape of its own is taken as a unit box on its transform.
        public Bounds bounds
        {
            // Unity gives an empty box for a disabled collider or an inactive object; this one is
            // built in either state.
            get
            {
                Transform t = transform;
                Vector3 scale = t.lossyScale;
                Quaternion rot = t.rotation;
                Vector3 pos = t.position;
                Bounds b = new Bounds(pos, Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
                    b.Encapsulate(pos + rot * Vector3.Scale(corner, scale));
                }
                return b;
            }
        }

        /// <summary>
        /// Only the axis-aligned box from bounds is tested, so a rotated collider is hit over more
        /// space than in Unity, which tests its real shape.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Bounds b = bounds;
            float d;
            if (!b.IntersectRay(ray, out d) || d > maxDistance) return false;
            hitInfo.m_Collider = this;
            hitInfo.m_Distance = d;
            hitInfo.m_Point = ray.GetPoint(d);
            return true;
        }

        internal bool IsLive { get { return this != null && m_Enabled && gameObject.activeInHierarchy; } }
    }

    /// <summary>
    /// Unity's Collision carries the other collider, contact points and relative velocity; this one
    /// holds nothing.
    /// </summary>
    public class Collision
    {
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        static IEnumerable<Collider> LiveColliders(int layerMask)
        {
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c.IsLive && ((1 << c.gameObject.layer) & layerMask) != 0) yield return c;
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider c in LiveColliders(layerMask))
            {
                RaycastHit h;
                if (c.Raycast(ray, out h, maxDistance) && (!found || h.distance < hitInfo.distance))
                {
                    hitInfo = h;
                    found = true;
                }
            }
            return found;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> result = new List<Collider>();
            foreach (Collider c in LiveColliders(layerMask))
            {
                Bounds b = c.bounds;
                Vector3 closest = Vector3.Min(Vector3.Max(position, b.min), b.max);
                if ((closest - position).sqrMagnitude <= radius * radius) result.Add(c);
            }
            return result.ToArray();
        }
    }
}
