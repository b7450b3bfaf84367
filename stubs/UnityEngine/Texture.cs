// Stand-in for the Unity engine's textures: Texture is a size; Texture2D and RenderTexture hold their pixels in memory
// (row 0 at the bottom, as in Unity). RenderTexture.active is the target that Graphics.DrawTexture draws into and
// ReadPixels reads. GetTemporary hands back a texture given to ReleaseTemporary before, as Unity's pool does. Nothing is
// uploaded to a GPU: Apply, Create and Release keep the pixels as they are (Apply only drops an RGB24 texture's alpha).
// EncodeToPNG writes PNG bytes through the BigGustave package.
using System;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }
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
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : base(width, height) { format = textureFormat; }

        public TextureFormat format { get; } = TextureFormat.ARGB32;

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
        public Color[] GetPixels(int miplevel = 0) => (Color[])m_pixels.Clone();

        public void SetPixels(Color[] colors, int miplevel = 0) => SetPixels(0, 0, width, height, colors);

        /// <summary>The colour at (u, v) in [0,1], blended from the four nearest pixel centres; the texture repeats.</summary>
        public Color GetPixelBilinear(float u, float v)
        {
            float fx = u * width - 0.5f, fy = v * height - 0.5f;
            int x = (int)Math.Floor(fx), y = (int)Math.Floor(fy);
            Color At(int i, int j) => m_pixels[((j % height + height) % height) * width + (i % width + width) % width];
            return Color.Lerp(Color.Lerp(At(x, y), At(x + 1, y), fx - x), Color.Lerp(At(x, y + 1), At(x + 1, y + 1), fx - x), fy - y);
        }

        /// <summary>Writes a blockWidth × blockHeight block at (x, y) from colors laid row by row from the bottom.</summary>
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            if (x < 0 || y < 0 || x + blockWidth > width || y + blockHeight > height || colors.Length < blockWidth * blockHeight)
                throw new ArgumentException("SetPixels: the block is outside the texture or the colors are too few.");
            for (int j = 0; j < blockHeight; j++) Array.Copy(colors, j * blockWidth, m_pixels, (y + j) * width + x, blockWidth);
        }

        /// <summary>An RGB24 texture keeps no alpha: its pixels turn opaque.</summary>
        public void Apply()
        {
            if (format == TextureFormat.RGB24)
                for (int i = 0; i < m_pixels.Length; i++) m_pixels[i].a = 1f;
        }

        /// <summary>PNG bytes (through BigGustave), the top row first.</summary>
        public byte[] EncodeToPNG()
        {
            var png = BigGustave.PngBuilder.Create(width, height, true);
            static byte B(float f) => (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color c = m_pixels[y * width + x];
                    png.SetPixel(new BigGustave.Pixel(B(c.r), B(c.g), B(c.b), B(c.a), false), x, height - 1 - y);
                }
            using var stream = new System.IO.MemoryStream();
            png.Save(stream);
            return stream.ToArray();
        }
    }

    public partial class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : base(width, height) { }

        public int antiAliasing { get; set; } = 1;
        public bool Create() => true;
        public void Release() { }

        static readonly System.Collections.Generic.List<RenderTexture> s_temporaries = new System.Collections.Generic.List<RenderTexture>();

        /// <summary>A released temporary of the same size if there is one (as it is, even destroyed), else a new one.</summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            RenderTexture temp = s_temporaries.Find(t => t.width == width && t.height == height);
            if (temp is null) return new RenderTexture(width, height, depthBuffer, format);
            s_temporaries.Remove(temp);
            return temp;
        }
        public static void ReleaseTemporary(RenderTexture temp) => s_temporaries.Add(temp);
    }
}
