// Stand-in for the Unity engine's PolygonCollider2D: its paths (outlines in local space), read and written by index.
// A new collider has one empty path; setting a path past the last adds paths up to it.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class PolygonCollider2D : Collider2D
    {
        readonly List<Vector2[]> m_paths = new List<Vector2[]> { new Vector2[0] };

        public int pathCount => m_paths.Count;
        public Vector2[] GetPath(int index) => (Vector2[])m_paths[index].Clone();
        public void SetPath(int index, Vector2[] points)
        {
            while (m_paths.Count <= index) m_paths.Add(new Vector2[0]);
            m_paths[index] = (Vector2[])points.Clone();
        }
    }
}
