// Stand-in for the Unity engine's textures: Texture is a size; Texture2D and RenderTexture hold their pixels in memory
// (row 0 at the bottom, as in Unity). RenderTexture.active is the target that Graphics.DrawTexture draws into and
// ReadPixels reads. Nothing is uploaded to a GPU: Apply, Create and Release keep the pixels as they are.
using System;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32 = 5 }
    public enum RenderTextureFormat { ARGB32 = 0 }

    public partial class Texture : Object
    {
        internal Color[] m_pixels;

        internal Texture(int width, int height)
        {
            this.width = width; this.height = height;
            m_pixels = new Color[width * height];
        }

        public virtual int width { get; set; }
        public virtual int height { get; set; }

        /// <summary>The pixel at the texture coordinate (u, v) in [0,1], nearest and clamped.</summary>
        internal Color Sample(float u, float v)
        {
            int x = Math.Clamp((int)(u * width), 0, width - 1), y = Math.Clamp((int)(v * height), 0, height - 1);
            return m_pixels[y * width + x];
        }
    }

    public partial class Texture2D : Texture
    {
        public Texture2D(int width, int height) : base(width, height) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : base(width, height) { }

        /// <summary>Copies the source rect of RenderTexture.active (bottom-left origin) to (destX, destY) of this texture.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture rt = RenderTexture.active;
            if (rt == null) throw new InvalidOperationException("ReadPixels needs an active RenderTexture.");
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                {
                    int sx = (int)source.x + x, sy = (int)source.y + y, dx = destX + x, dy = destY + y;
                    if (sx < 0 || sy < 0 || sx >= rt.width || sy >= rt.height || dx >= width || dy >= height) continue;
                    m_pixels[dy * width + dx] = rt.m_pixels[sy * rt.width + sx];
                }
        }

        /// <summary>The pixels row by row from the bottom, as a copy.</summary>
        public Color[] GetPixels() => (Color[])m_pixels.Clone();
        public void SetPixels(Color[] colors) => Array.Copy(colors, m_pixels, m_pixels.Length);

        /// <summary>Writes a blockWidth × blockHeight block at (x, y) from colors laid row by row from the bottom.</summary>
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            if (x < 0 || y < 0 || x + blockWidth > width || y + blockHeight > height || colors.Length < blockWidth * blockHeight)
                throw new ArgumentException("SetPixels: the block is outside the texture or the colors are too few.");
            for (int j = 0; j < blockHeight; j++) Array.Copy(colors, j * blockWidth, m_pixels, (y + j) * width + x, blockWidth);
        }

        public void Apply() { }
    }

    public partial class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : base(width, height) { }

        public int antiAliasing { get; set; } = 1;
        public bool Create() => true;
        public void Release() { }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) =>
            new RenderTexture(width, height, depthBuffer, format);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }
}
