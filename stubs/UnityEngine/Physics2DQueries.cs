// Stand-in for the Unity engine's 2D physics queries: Physics2D.Raycast/RaycastAll (tested at their origin only),
// OverlapPointAll/OverlapCircleAll/OverlapBoxAll over the active and enabled colliders, filtered by layer mask and by
// depth (the collider's z), nearest the camera (smallest z) first; PolygonCollider2D's point test;
// Collider2D.bounds; LayerMask with its name table (Unity's built-in layers and the project's layer "In" at 8). No physics is simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Carries only the collider, while Unity's RaycastHit2D also reports point, normal, distance
    /// and fraction, and converts to bool (false when nothing was hit).
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public struct LayerMask
    {
        static readonly string[] s_defaultNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "In" };
        internal static readonly string[] s_names = new string[32];

        static LayerMask() { Reset(); EngineHost.Resetting += Reset; }
        static void Reset()
        {
            for (int i = 0; i < 32; i++) s_names[i] = i < s_defaultNames.Length ? s_defaultNames[i] : "";
        }

        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : System.Array.IndexOf(s_names, layerName);
    }

    public static class Physics2D
    {
        /// <summary>Only the origin is tested: the colliders that hold it.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1) =>
            OverlapPointAll(origin, layerMask).Select(c => new RaycastHit2D { collider = c }).ToArray();

        /// <summary>
        /// The direction and distance are ignored: the hit is the collider with the smallest z that
        /// holds the origin, while Unity returns the first collider met along the ray within the
        /// distance.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1) =>
            RaycastAll(origin, direction, distance, layerMask).FirstOrDefault();

        public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = -1, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) =>
            Query(layerMask, minDepth, maxDepth, c => c.OverlapPoint(point));

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -1, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) =>
            Query(layerMask, minDepth, maxDepth, c => c.OverlapPoint(point) || c.Outline().Any(path => Edges(path).Any(e => DistanceToSegment(point, e.a, e.b) <= radius)));

        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = -1, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity)
        {
            Quaternion rot = Quaternion.Euler(0, 0, angle);
            Vector2[] box = new[] { new Vector2(-1, -1), new Vector2(-1, 1), new Vector2(1, 1), new Vector2(1, -1) }
                .Select(k => point + (Vector2)(rot * new Vector3(k.x * size.x * 0.5f, k.y * size.y * 0.5f, 0))).ToArray();
            return Query(layerMask, minDepth, maxDepth, c => box.Any(p => c.OverlapPoint(p)) || c.Outline().Any(path =>
                path.Any(p => Inside(p, box)) || Edges(path).Any(e => Edges(box).Any(f => Cross(e.a, e.b, f.a, f.b)))));
        }

        static Collider2D[] Query(int layerMask, float minDepth, float maxDepth, System.Func<Collider2D, bool> hit) =>
            EngineHost.AllGameObjects()
                .Where(go => (layerMask & 1 << go.layer) != 0 && go.transform.position.z >= minDepth && go.transform.position.z <= maxDepth)
                .SelectMany(go => go.GetComponents<Collider2D>())
                .Where(c => c.isActiveAndEnabled && hit(c))
                .OrderBy(c => c.transform.position.z).ToArray();

        internal static IEnumerable<(Vector2 a, Vector2 b)> Edges(Vector2[] path) =>
            path.Select((p, i) => (p, path[(i + 1) % path.Length]));

        /// <summary>Even-odd rule.</summary>
        internal static bool Inside(Vector2 p, Vector2[] path) =>
            Edges(path).Count(e => (e.a.y > p.y) != (e.b.y > p.y) && p.x < e.a.x + (p.y - e.a.y) * (e.b.x - e.a.x) / (e.b.y - e.a.y)) % 2 == 1;

        static float DistanceToSegment(Vector2 p, Vector2 a, Vector2 b)
        {
            Vector2 ab = b - a;
            float t = ab.sqrMagnitude > 0f ? Mathf.Clamp01(Vector2.Dot(p - a, ab) / ab.sqrMagnitude) : 0f;
            return Vector2.Distance(p, a + ab * t);
        }

        static bool Cross(Vector2 a, Vector2 b, Vector2 c, Vector2 d)
        {
            float Side(Vector2 o, Vector2 p, Vector2 q) => (p.x - o.x) * (q.y - o.y) - (p.y - o.y) * (q.x - o.x);
            return Side(a, b, c) * Side(a, b, d) <= 0f && Side(c, d, a) * Side(c, d, b) <= 0f;
        }
    }

    public partial class Collider2D
    {
        /// <summary>The shape's outlines in local space (a circle as a 32-sided polygon).</summary>
        internal virtual Vector2[][] LocalOutline() => new Vector2[0][];

        internal Vector2[][] Outline() =>
            LocalOutline().Select(path => path.Select(p => (Vector2)transform.TransformPoint(p + offset)).ToArray()).ToArray();

        /// <summary>The world box around the shape, at the collider's depth.</summary>
        public Bounds bounds
        {
            get
            {
                Vector2[] all = Outline().SelectMany(p => p).ToArray();
                if (all.Length == 0) return new Bounds(transform.position, Vector3.zero);
                float z = transform.position.z;
                var b = new Bounds(new Vector3(all.Min(p => p.x), all.Min(p => p.y), z), Vector3.zero);
                b.max = new Vector3(all.Max(p => p.x), all.Max(p => p.y), z);
                return b;
            }
        }
    }

    public partial class BoxCollider2D
    {
        internal override Vector2[][] LocalOutline() => new[] { new[]
        {
            new Vector2(-size.x, -size.y) * 0.5f, new Vector2(-size.x, size.y) * 0.5f, new Vector2(size.x, size.y) * 0.5f, new Vector2(size.x, -size.y) * 0.5f,
        } };
    }

    public partial class PolygonCollider2D
    {
        internal override bool ContainsLocal(Vector2 p) => m_paths.Count(path => path.Length > 2 && Physics2D.Inside(p, path)) % 2 == 1;
        internal override Vector2[][] LocalOutline() => m_paths.Where(path => path.Length > 1).ToArray();
    }
}
