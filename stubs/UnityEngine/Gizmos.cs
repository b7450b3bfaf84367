// Stand-in for the Unity engine's Gizmos: nothing is drawn; the lines drawn are kept in a list that the host hands
// back from EngineHost.DrawGizmosSelected, the editor's gizmo pass for a selected object (OnDrawGizmosSelected on
// its scripts). Cubes are not kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct GizmoLine
    {
        public Vector3 from, to;
        public Color color;
    }

    public static class Gizmos
    {
        internal static readonly List<GizmoLine> s_lines = new List<GizmoLine>();

        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) => s_lines.Add(new GizmoLine { from = from, to = to, color = color });
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }

    public static partial class EngineHost
    {
        /// <summary>Runs the gizmo pass for the selected object and returns the lines its scripts drew.</summary>
        public static GizmoLine[] DrawGizmosSelected(GameObject selected)
        {
            Gizmos.s_lines.Clear();
            Gizmos.color = Color.white;
            foreach (var c in selected.GetComponents<MonoBehaviour>()) Call(c, "OnDrawGizmosSelected");
            return Gizmos.s_lines.ToArray();
        }
    }
}
