// Stand-in for the Unity engine: 2D colliders, bodies and queries, answered from the BoxCollider2Ds present.
// No gravity and no collision response: bodies move by their velocity, triggers report their first overlap.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public RigidbodyType2D bodyType { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        public bool isTrigger { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; }

        // world bounds: min x, min y, max x, max y
        internal float[] Bounds()
        {
            // The box stays axis-aligned, and its size is scaled only by this object's own
            // localScale; Unity's BoxCollider2D turns with the object's rotation and is scaled by
            // the full world scale of the hierarchy.
            Vector3 c = transform.TransformPoint(offset);
            float hx = Math.Abs(size.x * transform.localScale.x) / 2f;
            float hy = Math.Abs(size.y * transform.localScale.y) / 2f;
            return new float[] { c.x - hx, c.y - hy, c.x + hx, c.y + hy };
        }

        internal Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
    }

    public struct RaycastHit2D
    {
        /// <summary>
        /// The hit carries only the collider, whereas Unity's RaycastHit2D also reports point,
        /// normal, distance and fraction.
        /// </summary>
        internal Collider2D collider;

        public Rigidbody2D rigidbody { get { return collider == null ? null : collider.GetComponentInParent<Rigidbody2D>(); } }

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public struct LayerMask
    {
        private int mask;

        public static implicit operator int(LayerMask m)
        {
            return m.mask;
        }

        public static implicit operator LayerMask(int m)
        {
            return new LayerMask { mask = m };
        }

        private static List<string> layers;

        // Layer names from the project's settings: ProjectSettings/TagManager.asset beside the Assets folder.
        public static int NameToLayer(string layerName)
        {
            if (layers == null)
            {
                layers = new List<string>();
                bool inLayers = false;
                foreach (string line in File.ReadAllLines(Path.Combine(Application.dataPath, "..", "ProjectSettings", "TagManager.asset")))
                {
                    if (line.Trim() == "layers:")
                    {
                        inLayers = true;
                    }
                    else if (inLayers && line.TrimStart().StartsWith("-"))
                    {
                        layers.Add(line.TrimStart().Substring(1).Trim());
                    }
                    else if (inLayers)
                    {
                        inLayers = false;
                    }
                }
            }
            return layers.IndexOf(layerName);
        }
    }

    public struct ContactFilter2D
    {
        public LayerMask layerMask;
        public bool useLayerMask;
        public bool useTriggers;
    }

    public static class Physics2D
    {
        internal static List<BoxCollider2D> Colliders()
        {
            List<BoxCollider2D> found = new List<BoxCollider2D>();
            // Only enabled BoxCollider2Ds take part in queries, whereas Unity's 2D queries also
            // find circle, polygon, capsule and the other collider shapes.
            foreach (BoxCollider2D c in Object.FindObjectsOfType<BoxCollider2D>())
            {
                if (c.enabled)
                {
                    found.Add(c);
                }
            }
            return found;
        }

        private static bool InMask(Collider2D c, int mask)
        {
            return (mask & (1 << c.gameObject.layer)) != 0;
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            RaycastHit2D best = new RaycastHit2D();
            float bestT = float.MaxValue;
            foreach (BoxCollider2D c in Colliders())
            {
                float[] b = c.Bounds();
                float t0 = 0f;
                float t1 = 1f;
                if (InMask(c, layerMask) && Slab(start.x, end.x - start.x, b[0], b[2], ref t0, ref t1) && Slab(start.y, end.y - start.y, b[1], b[3], ref t0, ref t1) && t0 < bestT)
                {
                    bestT = t0;
                    best.collider = c;
                }
            }
            return best;
        }

        private static bool Slab(float origin, float delta, float min, float max, ref float t0, ref float t1)
        {
            if (delta == 0f)
            {
                return origin >= min && origin <= max;
            }
            float a = (min - origin) / delta;
            float b = (max - origin) / delta;
            t0 = Math.Max(t0, Math.Min(a, b));
            t1 = Math.Min(t1, Math.Max(a, b));
            return t0 <= t1;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float length = direction.magnitude;
            if (length == 0f)
            {
                return new RaycastHit2D();
            }
            return Linecast(origin, new Vector2(origin.x + direction.x / length * distance, origin.y + direction.y / length * distance), layerMask);
        }

        public static int OverlapArea(Vector2 pointA, Vector2 pointB, ContactFilter2D contactFilter, Collider2D[] results)
        {
            float minX = Math.Min(pointA.x, pointB.x);
            float maxX = Math.Max(pointA.x, pointB.x);
            float minY = Math.Min(pointA.y, pointB.y);
            float maxY = Math.Max(pointA.y, pointB.y);
            int count = 0;
            foreach (BoxCollider2D c in Colliders())
            {
                float[] b = c.Bounds();
                if (count < results.Length && (!contactFilter.useLayerMask || InMask(c, contactFilter.layerMask)) && (contactFilter.useTriggers || !c.isTrigger)
                    && b[0] <= maxX && b[2] >= minX && b[1] <= maxY && b[3] >= minY)
                {
                    results[count++] = c;
                }
            }
            return count;
        }
    }
}
