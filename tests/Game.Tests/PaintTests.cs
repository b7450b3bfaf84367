/*
 * Tests that run the same checks on six paint canvas classes and five pen controllers, each paired
 * with its canvas class. Calls go through dynamic, since the classes share method names but no
 * declared type here. Canvas builds each canvas object inactive, activates it, steps a frame and
 * sets the default material. Stroke draws a horizontal line across it, Mask reads the stroke
 * render texture back into pixels, and IsFinishDraw reports the share of the 8 tiles covered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The six paint and scratch canvases and the five pen controllers. A canvas here is a 200x100 UI rect at world scale
    /// 0.01 (2 x 1 world units), cut into 50-pixel tiles: 4 columns by 2 rows; the brush is the 32-pixel placeholder at 0.25.
    /// </summary>
    public class PaintTests : World
    {
        /// <summary>
        /// The brush scale passed to every BeginDraw and DrawPoint and to the controllers'
        /// SetDrawPenScale.
        /// </summary>
        static readonly Vector3 Brush = new Vector3(0.25f, 0.25f, 1f);

        /// <summary>
        /// MemberData needs one object[] per case, so each type is wrapped alone.
        /// </summary>
        public static IEnumerable<object[]> CanvasTypes() => new[]
        {
            typeof(CandyCanvas), typeof(CoculateCandyCanvas), typeof(DirtCandyCanvas), typeof(PainBis), typeof(PainBisTwo), typeof(PainBisThree),
        }.Select(t => new object[] { t });

        /// <summary>
        /// Each controller with the canvas class it paints.
        /// </summary>
        public static IEnumerable<object[]> ControllerTypes() => new[]
        {
            new object[] { typeof(CoculateAutoDrawnCanvas), typeof(CoculateCandyCanvas) },
            new object[] { typeof(DirtAutoDrawnCanvas), typeof(DirtCandyCanvas) },
            new object[] { typeof(PainBisAutoDrawn), typeof(PainBis) },
            new object[] { typeof(PainBisAutoDrawnTwo), typeof(PainBisTwo) },
            new object[] { typeof(PainBisAutoDrawnThree), typeof(PainBisThree) },
        };

        /// <summary>The world point of a canvas pixel counted from its bottom-left corner.</summary>
        static Vector3 At(float px, float py, float canvasX = 0f) => new Vector3(canvasX + (px - 100f) * 0.01f, (py - 50f) * 0.01f, 0f);

        /// <summary>
        /// Adding the components to an inactive object holds off the canvas's Awake until the rect,
        /// image, material and collider all exist. The 20x10 texture is the size the controller's
        /// snapshot later reports.
        /// </summary>
        static dynamic Canvas(Type type, string name = "Plate", float x = 0f)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            var rect = go.AddComponent<RectTransform>();
            rect.sizeDelta = new Vector2(200, 100);
            go.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
            go.transform.position = new Vector3(x, 0f, 0f);
            var image = go.AddComponent<RawImage>();
            image.texture = new Texture2D(20, 10);
            image.material = new Material(Shader.Find("UI/Default"));
            go.AddComponent<BoxCollider2D>();
            dynamic canvas = go.AddComponent(type);
            go.SetActive(true);
            EngineHost.Step();
            canvas.SetDefaultCanvasMaterial();
            return canvas;
        }

        /// <summary>The stroke mask's pixels, row by row from the bottom.</summary>
        static Color[] Mask(dynamic canvas)
        {
            // The _DrawTex target is read with ReadPixels, and RenderTexture.active is restored so
            // later rendering is unaffected.
            var rt = (RenderTexture)canvas.CanvasMaterial.GetTexture("_DrawTex");
            var active = RenderTexture.active;
            RenderTexture.active = rt;
            var tex = new Texture2D(rt.width, rt.height);
            tex.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
            RenderTexture.active = active;
            // A 200-pixel-wide mask, so pixel (x, y) is at y * 200 + x: mask[25 * 200 + 100] is
            // (100, 25).
            return tex.GetPixels();
        }

        /// <summary>
        /// A line from pixel x 5 to 195 at height y. At(5, 25) is world (-0.95, -0.25).
        /// </summary>
        static void Stroke(dynamic canvas, float y, float from = 5f, float to = 195f)
        {
            // BeginDraw starts the stroke and DrawPoint must report true for the line to count.
            canvas.BeginDraw(At(from, y), Color.red, Brush);
            Assert.True(canvas.DrawPoint(At(to, y), Color.red, (Vector2)Brush));
            canvas.EndDraw();
        }

        [Theory, MemberData(nameof(CanvasTypes))]
        public void StrokePaintsTheMaskAndCoversItsTiles(Type type)
        {
            dynamic canvas = Canvas(type);
            Stroke(canvas, 25f);

            Color[] mask = Mask(canvas);
            // A stroke at y 25 paints (100, 25) but not (100, 75), in the upper row.
            Assert.Equal(Color.white, mask[25 * 200 + 100]);
            Assert.Equal(Color.clear, mask[75 * 200 + 100]);
            // The bottom row is 4 of 8 tiles, exactly 0.5, so 0.6 fails, and so does the default
            // threshold.
            Assert.True(canvas.IsFinishDraw(0.5f));
            Assert.False(canvas.IsFinishDraw(0.6f));
            Assert.False(canvas.IsFinishDraw());

            Stroke(canvas, 75f);
            // With both rows stroked every tile is covered and the default check passes.
            Assert.True(canvas.IsFinishDraw());
        }

        [Theory, MemberData(nameof(CanvasTypes))]
        public void TapCreditsTheTileUnderIt(Type type)
        {
            dynamic canvas = Canvas(type);
            canvas.BeginDraw(At(10, 90), Color.red, Brush);
            canvas.EndDraw();
            Color[] mask = Mask(canvas);
            Assert.Equal(Color.white, mask[90 * 200 + 10]);

            // The tap's tile is in the top row, so the top row's stroke adds three more: half of the canvas.
            Stroke(canvas, 75f);
            Assert.True(canvas.IsFinishDraw(0.5f));
            Assert.False(canvas.IsFinishDraw(0.55f));
        }

        [Theory, MemberData(nameof(CanvasTypes))]
        public void ClearWipesPixelsAndCoverageWhileClearDrawRenderKeepsCoverage(Type type)
        {
            dynamic canvas = Canvas(type);
            Stroke(canvas, 25f);
            canvas.Clear();
            Color[] mask = Mask(canvas);
            // Clear empties both the mask and the coverage: even 0.1 fails.
            Assert.All(mask, p => Assert.Equal(Color.clear, p));
            Assert.False(canvas.IsFinishDraw(0.1f));

            Stroke(canvas, 25f);
            canvas.ClearDrawRender();
            mask = Mask(canvas);
            Assert.All(mask, p => Assert.Equal(Color.clear, p));
            // ClearDrawRender empties the mask but keeps the tile coverage from the stroke.
            Assert.True(canvas.IsFinishDraw(0.5f));
        }

        [Theory, MemberData(nameof(CanvasTypes))]
        public void OriginEraseStyleAndSaveChooseWhatTheCanvasShows(Type type)
        {
            dynamic canvas = Canvas(type);
            RawImage image = ((Component)canvas).GetComponent<RawImage>();
            Material material = canvas.CanvasMaterial;

            // The origin texture is 32 pixels wide and also becomes the material's _MainTex.
            canvas.SetOriginTexture("Contents/P002_Pizza/UI/Texture/Brush.png");
            Texture origin = image.texture;
            Assert.Equal(32, origin.width);
            Assert.Same(origin, material.GetTexture("_MainTex"));

            // Erasing bakes what is shown into a new picture and reveals "none" where the pen goes.
            canvas.SetCanvasStyle((dynamic)Enum.ToObject(type.GetNestedType("CanvasStyle"), 1));
            Assert.Equal(1, (int)canvas.GetCanvasStyle());
            Assert.NotSame(origin, image.texture);
            Assert.All(((Texture2D)image.texture).GetPixels(), p => Assert.Equal(Color.white, p));
            Assert.Equal("none", material.GetTexture("_TargetTex").name);

            canvas.BlendToTarget();
            // BlendToTarget sets the shader's _IsBlendToTarget to 1.
            Assert.Equal(1f, material.GetFloat("_IsBlendToTarget"));

            var saved = new Texture2D(32, 32);
            // The result is written into the texture passed by ref, here all white.
            canvas.SaveResultToTexture(ref saved);
            Assert.All(saved.GetPixels(), p => Assert.Equal(Color.white, p));

            // The save's temporary target goes back to the pool alive, so the next one handed out is not destroyed.
            EngineHost.Step();
            Assert.True(RenderTexture.GetTemporary(32, 32, 0, RenderTextureFormat.ARGB32) != null);
        }

        /// <summary>
        /// Counts drawing callbacks. Hit is public so CreateDelegate can bind it to the
        /// controller's nested delegate type.
        /// </summary>
        int m_hits;
        public void Hit() => m_hits++;

        [Theory, MemberData(nameof(ControllerTypes))]
        public void OnePenPaintsEveryCanvasUnderIt(Type controllerType, Type canvasType)
        {
            var pen = new GameObject("pen");
            var go = new GameObject("pens");
            go.SetActive(false);
            dynamic controller = go.AddComponent(controllerType);
            controller.DrawnPen = pen;
            go.SetActive(true);

            // A and B overlap at the origin, while Far sits 5 world units away, beyond the pen's
            // path. A is added twice.
            dynamic a = Canvas(canvasType, "A"), b = Canvas(canvasType, "B"), far = Canvas(canvasType, "Far", 5f);
            foreach (dynamic c in new[] { a, b, far, a }) controller.AddDrawnCanvasGo(((Component)c).gameObject);
            controller.SetDrawPenScale(Brush);
            controller.SetDrawningCallBack((dynamic)Delegate.CreateDelegate(controllerType.GetNestedType("DrawingCallbackDelegate"), this, nameof(Hit)));

            // The pen starts at pixel (5, 25) and moves through x 70, 135 and 195 on the same row.
            pen.transform.position = At(5, 25);
            controller.AutoBeginDrawn();
            foreach (float x in new[] { 70f, 135f, 195f })
            {
                pen.transform.position = At(x, 25);
                controller.AutoDrawing();
            }
            controller.AutoDrwanEnd();

            // Once a call for each canvas that the pen touched: A and B, not the far one.
            Assert.Equal(6, m_hits);
            Assert.True(controller.IsFinishDraw("B", 0.5f));
            Assert.False(controller.IsFinishDraw("Far", 0.1f));
            // An unknown name reports finished even at 1.
            Assert.True(controller.IsFinishDraw("nobody", 1f));
            // Far was never touched, so not all canvases pass 0.5.
            Assert.False(controller.IsAllFinishDraw(0.5f));
            Color[] painted = Mask(a);
            Assert.Equal(Color.white, painted[25 * 200 + 100]);

            Texture2D snapshot = controller.GetCanvasTexture("A");
            // The snapshot has the width of the canvas's 20x10 texture.
            Assert.Equal(20, snapshot.width);

            // Setting a target texture wipes A's mask and coverage.
            controller.SetCanvasTargetTexture("A", "UI/Brush/none");
            Assert.False(controller.IsFinishDraw("A", 0.1f));
            Color[] mask = Mask(a);
            Assert.All(mask, p => Assert.Equal(Color.clear, p));

            // Clearing all canvases wipes B's mask but keeps its coverage, and deactivates B's
            // object.
            controller.ClearAllDrawnCanvas();
            mask = Mask(b);
            Assert.All(mask, p => Assert.Equal(Color.clear, p));
            Assert.True(controller.IsFinishDraw("B", 0.5f));
            Assert.False(((Component)b).gameObject.activeSelf);
        }

        [Fact]
        public void PolygonColliderScalerPushesTheOutlineOutAlongItsNormals()
        {
            var go = new GameObject("shape");
            var polygon = go.AddComponent<PolygonCollider2D>();
            polygon.SetPath(0, new[] { new Vector2(-1, -1), new Vector2(1, -1), new Vector2(1, 1), new Vector2(-1, 1) });
            var scaler = go.AddComponent<PolygonColliderScaler>();
            scaler.scale = 0.1f;

            // Each corner of the 2x2 square moves out along its diagonal by 0.1, that is 0.1 / √2
            // ≈ 0.0707 on each axis.
            float d = 0.1f / Mathf.Sqrt(2f);
            Vector2[] path = polygon.GetPath(0);
            Assert.True(Vector2.Distance(new Vector2(-1 - d, -1 - d), path[0]) < 1e-5f);
            Assert.True(Vector2.Distance(new Vector2(1 + d, 1 + d), path[2]) < 1e-5f);
        }
    }
}
