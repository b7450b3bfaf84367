/*
 * Renders through a main camera on an 8x6 screen, captures the frame and checks the crop,
 * half-size scale and PNG save built on it. Square paints a green 2x2 block after each render over
 * a see-through red background, and Tex builds test textures from a colour per pixel.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>WJUtils.CaptureScreen and WJUtilsExt's crop, scale and save.</summary>
    public class CaptureTests : World
    {
        /// <summary>
        /// The alpha of 0.4 tells whether a crop keeps transparency or forces it to 1.
        /// </summary>
        static readonly Color Back = new Color(1f, 0f, 0f, 0.4f);

        /// <summary>Draws a green square into the top-left 2x2 pixels of the camera's target.</summary>
        class Square : MonoBehaviour
        {
            void OnPostRender()
            {
                var tex = new Texture2D(1, 1);
                tex.SetPixels(new[] { Color.green });
                Graphics.DrawTexture(new Rect(0, 0, 2, 2), tex, null);
            }
        }

        static Texture2D Tex(int w, int h, Func<int, int, Color> color)
        {
            var tex = new Texture2D(w, h);
            var pixels = new Color[w * h];
            // Pixels are filled row by row: index i maps to x = i % w, y = i / w, so with w = 4, i
            // = 6 gives (2, 1).
            for (int i = 0; i < pixels.Length; i++) pixels[i] = color(i % w, i / w);
            tex.SetPixels(pixels);
            return tex;
        }

        [Fact]
        public void ACropOfTheCaptureHoldsThatRectangle()
        {
            EngineHost.SetScreen(8, 6);
            var cam = new GameObject("Main Camera", typeof(Camera), typeof(Square)) { tag = "MainCamera" }.GetComponent<Camera>();
            cam.backgroundColor = Back;
            WJUtils.CaptureScreen();

            // The crop spans x 1..3 and y 3..4 with rows counted from the bottom. The green block
            // covers x 0..1 on the top rows 4..5, so only the second row's first pixel (screen x
            // 1, y 4) is green.
            Texture2D clip = WJUtilsExt.ClipCaptureScreenTexture(1, 3, 3, 2, true);
            Assert.Equal((3, 2), (clip.width, clip.height));
            Assert.Equal(new[] { Back, Back, Back, Color.green, Back, Back }, clip.GetPixels());

            // Without transparency the crop is opaque, and the previous crop is destroyed.
            Texture2D opaque = WJUtilsExt.ClipCaptureScreenTexture(0, 0, 1, 1);
            // Unity destroys objects at the end of a frame, so a step is needed before the
            // replaced crop reads as null.
            EngineHost.Step();
            Assert.True(clip == null);
            Assert.Equal(new Color(1f, 0f, 0f, 1f), opaque.GetPixels()[0]);
        }

        [Fact]
        public void ACropBeforeAnyCaptureIsAnError()
        {
            // Console.Error is swapped to catch the logged message and restored in finally even if
            // the assert throws.
            var error = new StringWriter();
            TextWriter old = Console.Error;
            Console.SetError(error);
            try { Assert.Null(WJUtilsExt.ClipCaptureScreenTexture(0, 0, 1, 1)); }
            finally { Console.SetError(old); }
            Assert.Contains("Please use CaptureScreen before call me!", error.ToString());
        }

        [Fact]
        public void ScalingByAHalfSamplesBetweenPixels()
        {
            float[] ramp = { 0f, 0.2f, 0.4f, 1f };
            Texture2D dst = WJUtilsExt.ScaleTexture(Tex(4, 4, (x, y) => new Color(ramp[x], ramp[y], 0f, 1f)), 0.5f);

            // Sample points fall between pixel centres; the first row and column blend with the far edge (the texture repeats).
            Assert.Equal((2, 2), (dst.width, dst.height));
            Color[] px = dst.GetPixels();
            // Column 0 blends ramp[3] and ramp[0]: (1 + 0) / 2 = 0.5. Column 1 blends ramp[1] and
            // ramp[2]: (0.2 + 0.4) / 2 = 0.3. Rows follow the same pattern in green.
            float[] expected = { 0.5f, 0.3f };
            // GetPixels is row-major, so i % 2 is the column and i / 2 the row.
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(expected[i % 2], px[i].r, 4);
                Assert.Equal(expected[i / 2], px[i].g, 4);
            }
        }

        [Fact]
        public void ASavedPngReadsBackEqual()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            Texture2D tex = Tex(3, 2, (x, y) => new Color(x * 0.2f, y, 1f, 0.6f));
            try
            {
                Assert.True(WJUtilsExt.SaveTexture(tex, path));
                var png = BigGustave.Png.Open(File.ReadAllBytes(path));
                Assert.Equal((3, 2), (png.Width, png.Height));
                for (int y = 0; y < 2; y++)
                    for (int x = 0; x < 3; x++)
                    {
                        // PNG rows run from the top and texture rows from the bottom, so y is
                        // flipped with 1 - y.
                        BigGustave.Pixel p = png.GetPixel(x, 1 - y);
                        // Channels are scaled to bytes: x * 0.2 * 255 = x * 51 and an alpha of 0.6
                        // gives 153.
                        Assert.Equal(new[] { x * 51, y * 255, 255, 153 }, new int[] { p.R, p.G, p.B, p.A });
                    }
            }
            finally { File.Delete(path); }
            // The file was deleted in finally, so a null texture must return false without writing
            // a new one.
            Assert.False(WJUtilsExt.SaveTexture(null, path));
            Assert.False(File.Exists(path));
        }
    }
}
