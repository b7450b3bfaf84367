// Stand-in for the Unity engine's immediate drawing: Graphics.DrawTexture, Graphics.Blit and the GL pixel matrix, on the
// CPU. No shader is run: DrawTexture copies the source texture's pixels (nearest sample) into the target rect of
// RenderTexture.active, whatever the material; Blit copies them over the whole target. GL.LoadPixelMatrix maps its range
// onto the whole target.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GL
    {
        /// <summary>The range (left, right, bottom, top) that covers the target; null until LoadPixelMatrix sets one.</summary>
        internal static Vector4? s_pixelMatrix;
        static readonly Stack<Vector4?> s_stack = new Stack<Vector4?>();

        public static void PushMatrix() => s_stack.Push(s_pixelMatrix);
        public static void PopMatrix() => s_pixelMatrix = s_stack.Count > 0 ? s_stack.Pop() : null;
        public static void LoadPixelMatrix(float left, float right, float bottom, float top) =>
            s_pixelMatrix = new Vector4(left, right, bottom, top);
    }

    public static class Graphics
    {
        /// <summary>Copies the source's pixels over the whole of dest, scaled (nearest sample).</summary>
        public static void Blit(Texture source, RenderTexture dest)
        {
            for (int y = 0; y < dest.height; y++)
                for (int x = 0; x < dest.width; x++)
                    dest.m_pixels[y * dest.width + x] = source.Sample((x + 0.5f) / dest.width, (y + 0.5f) / dest.height);
        }

        public static void DrawTexture(Rect screenRect, Texture texture, Material mat)
        {
            RenderTexture rt = RenderTexture.active;
            if (rt == null || texture == null) return;
            // Without a pixel matrix the target's own pixels are used, y down as in screen-rect drawing.
            Vector4 m = GL.s_pixelMatrix ?? new Vector4(0, rt.width, rt.height, 0);
            float X(float x) => (x - m.x) / (m.y - m.x) * rt.width;
            float Y(float y) => (y - m.z) / (m.w - m.z) * rt.height;
            // The rect's top edge (screenRect.y) shows the texture's top row, so a y-down matrix draws it upright.
            float x0 = X(screenRect.x), x1 = X(screenRect.x + screenRect.width);
            float vTop = Y(screenRect.y), vBottom = Y(screenRect.y + screenRect.height);
            int px0 = Math.Max(0, (int)Math.Ceiling(Math.Min(x0, x1) - 0.5f)), px1 = Math.Min(rt.width, (int)Math.Ceiling(Math.Max(x0, x1) - 0.5f));
            int py0 = Math.Max(0, (int)Math.Ceiling(Math.Min(vTop, vBottom) - 0.5f)), py1 = Math.Min(rt.height, (int)Math.Ceiling(Math.Max(vTop, vBottom) - 0.5f));
            for (int py = py0; py < py1; py++)
                for (int px = px0; px < px1; px++)
                    rt.m_pixels[py * rt.width + px] = texture.Sample((px + 0.5f - x0) / (x1 - x0), (py + 0.5f - vBottom) / (vTop - vBottom));
        }
    }
}
