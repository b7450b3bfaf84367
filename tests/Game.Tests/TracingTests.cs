/*
 * Drives the pen-tracing pieces through whole frames: a SpriteDragLine pen dragged along its line,
 * TrackCreater and HintCreater laying out crater dots and stars, PaintCheckerFromTexture with its
 * painter and checkers colouring the traced line, HintMask feeding a material, AttachCollider
 * sizing a box, and the Lua map and path debug drawings. Each test builds its scene from the Node,
 * Pen, Crater and Writing helpers. It then feeds pointer input in world units through Press, Move,
 * Slide and Release, which turn each point into screen pixels and step the host. Results are read
 * back from transforms, sorting orders, event logs, render-texture pixels and gizmo lines.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XLua;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Tracing a dotted line with a pen. The screen is 1000x1000 under an orthographic camera of size 5 at z = -10:
    /// 100 pixels a world unit, the world origin at (500, 500). The "In" area is a 10x4 box behind everything (z = 1);
    /// the pen and its line lie in front of it. Pointer calls take world points, one frame each.
    /// </summary>
    public class TracingTests : World
    {
        /// <summary>
        /// The area's box spans x -5..5 and y -2..2. Moving the pointer to y = 3 therefore leaves
        /// the "In" layer, which is how LeavingTheInAreaEndsTheDrag ends a drag.
        /// </summary>
        public TracingTests()
        {
            EngineHost.SetScreen(1000, 1000);
            var cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
            cam.transform.position = new Vector3(0, 0, -10);
            var area = new GameObject("Area") { layer = LayerMask.NameToLayer("In") };
            area.transform.position = new Vector3(0, 0, 1);
            area.AddComponent<BoxCollider2D>().size = new Vector2(10, 4);
        }

        /// <summary>
        /// Maps a world point to pixels at 100 per unit around the screen centre, so (-4, 0)
        /// becomes (100, 500). It then steps one frame so the event system sees the action.
        /// </summary>
        static void Act(System.Action<float, float> action, float x, float y) { action(500 + x * 100, 500 + y * 100); EngineHost.Step(); }
        /// <summary>Presses at the point and holds it a frame, so the drag begins there.</summary>
        static void Press(float x, float y) { Act(EngineHost.PressPointer, x, y); EngineHost.Step(); }
        static void Move(float x, float y) => Act(EngineHost.MovePointer, x, y);
        static void Release(float x, float y) => Act(EngineHost.ReleasePointer, x, y);
        /// <summary>
        /// Moves in quarter-unit steps, one frame each, with both ends included. The 1e-4 slack
        /// keeps the last point despite float drift. Slide(-3.5, 4.5) makes 33 moves.
        /// </summary>
        static void Slide(float from, float to, float y = 0f) { for (float x = from; x <= to + 1e-4f; x += 0.25f) Move(x, y); }

        /// <summary>
        /// Compares by distance within 1e-3, so float error from the tweens and the pixel round
        /// trip does not fail a test.
        /// </summary>
        static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, got {actual}");

        /// <summary>
        /// The position is set after parenting, so x and y are world coordinates and z is always 0.
        /// Inactive nodes stay inactive under any parent.
        /// </summary>
        static Transform Node(string name, Transform parent, float x = 0f, float y = 0f, bool active = true)
        {
            var go = new GameObject(name);
            go.SetActive(active);
            go.transform.SetParent(parent);
            go.transform.position = new Vector3(x, y, 0);
            return go.transform;
        }

        /// <summary>The pen: a sprite with a collider and a SpriteDragLine on the line from (x0, 0, z) to (x1, 0, z).</summary>
        static SpriteDragLine Pen(float x0, float x1, float z = -1f)
        {
            Transform pen = Node("PenRoot", null, x0);
            pen.gameObject.AddComponent<SpriteRenderer>();
            pen.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
            var drag = pen.gameObject.AddComponent<SpriteDragLine>();
            drag.startT = Node("Start", null, x0);
            drag.endT = Node("End", null, x1);
            // Shifts the pen, Start and End by the same z, so the line stays parallel to the
            // screen. At the default -1 everything sits in front of the area at z = 1.
            foreach (var t in new[] { pen, drag.startT, drag.endT }) t.position += new Vector3(0, 0, z);
            return drag;
        }

        /// <summary>Parent/Track/{"0", "Star", "End", name(ShapeLineCrater: KeyPointNode, StarNode)}: a straight line from (x0, 0) to (x1, 0).</summary>
        static ShapeLineCrater Crater(Transform parent, string group, string name, float x0, float x1, int dots, int stars)
        {
            Transform track = Node(group, parent);
            // The "0", "Star" and "End" children are made inactive next to the shape. Their names
            // match those the generated dots and stars are checked against.
            foreach (var template in new[] { "0", "Star", "End" }) Node(template, track, active: false);
            // The shape stays inactive until its fields are filled. Unity defers Awake and
            // OnEnable of components added to an inactive object, so ShapeLineCrater first runs
            // with its points and counts already set.
            Transform shape = Node(name, track, active: false);
            Node("KeyPointNode", shape);
            Node("StarNode", shape);
            var crater = shape.gameObject.AddComponent<ShapeLineCrater>();
            // The two endpoints A and B sit under the track, not the shape, at x0 and x1 on y = 0.
            crater.gameOjbet_tran = new List<Transform> { Node("A", track, x0), Node("B", track, x1) };
            crater.shapeDotNumber = dots;
            crater.shapeStarNumber = stars;
            shape.gameObject.SetActive(true);
            return crater;
        }

        [Fact]
        public void CreatersLayOutTheDotsAndStarsOfEveryCraterAndTheHintCopiesTheTrack()
        {
            Transform root = Node("Root", null);
            var track = Crater(root, "Track", "S1", 0, 10, 10, 5);
            // The hint crater's endpoints are both at 0, yet it is expected to get the track's
            // 0..10 dots. Its positions must come from the track, not from its own A and B.
            var hint = Crater(root, "Hint", "S1", 0, 0, 10, 5);
            var trackCreater = track.transform.parent.gameObject.AddComponent<TrackCreater>();
            var hintCreater = hint.transform.parent.gameObject.AddComponent<HintCreater>();
            // One frame passes so the newly added creaters have run their start-up before
            // generation is called.
            EngineHost.Step();

            trackCreater.GenerateShapePoint();
            hintCreater.GenerateShapePoint();

            foreach (var crater in new[] { track, hint })
            {
                Transform dots = crater.transform.Find("KeyPointNode");
                // Ten dots over 0..10 give 11 points named "1".."11", one per unit with both ends
                // included.
                Assert.Equal(Enumerable.Range(1, 11).Select(i => i.ToString()), Enumerable.Range(0, dots.childCount).Select(i => dots.GetChild(i).name));
                for (int i = 0; i < 11; i++) Near(new Vector3(i, 0, 0), dots.GetChild(i).position);
            }
            // With the first star off: five stars, one every 2 units, the last at the end, and the end marker on it.
            Transform stars = track.transform.Find("StarNode");
            Assert.Equal(new[] { "Star1", "Star2", "Star3", "Star4", "Star5", "StarEnd" }, Enumerable.Range(0, stars.childCount).Select(i => stars.GetChild(i).name));
            // Positions are rounded to three decimals before comparing, so 2.0000002 counts as 2.
            // Five stars over 10 units fall every 2 units, and StarEnd shares the last star's x of
            // 10.
            Assert.Equal(new[] { 2f, 4f, 6f, 8f, 10f, 10f }, Enumerable.Range(0, 6).Select(i => Mathf.Round(stars.GetChild(i).position.x * 1000f) / 1000f));
            Assert.Equal(0, hint.transform.Find("StarNode").childCount);

            // Destroying the points empties both the dot and the star node, so the counts go to
            // (0, 0).
            trackCreater.DestroyShapePoint();
            Assert.Equal((0, 0), (track.transform.Find("KeyPointNode").childCount, stars.childCount));
        }

        [Theory]
        [InlineData(0f)]
        [InlineData(-2f)]
        public void PenDraggedAlongTheLineReachesTheEndAndKeepsItsDepth(float dragOffsetZ)
        {
            var drag = Pen(-4, 4);
            // Run with 0 and -2, so the expected z on the end check is -1 and -3 while dragging.
            drag.dragOffsetZ = dragOffsetZ;
            var log = new List<string>();
            drag.OnBeginDragAction += d => log.Add("begin");
            drag.OnLineToEndAction += d => log.Add("line end");
            drag.OnEndDragAction += d => log.Add("end");

            Press(-4, 0);
            // The pointer runs half a unit above the line and half a unit past its end. The pen
            // still ends on y = 0 at x = 4, so it follows its line, not the pointer.
            Slide(-3.5f, 4.5f, 1f);
            // Lets any easing toward the pointer settle before positions are checked.
            EngineHost.Run(0.3f);
            Near(new Vector3(4, 0, -1 + dragOffsetZ), drag.transform.position);
            // The end is reached while the pointer is still held, so "line end" is logged before
            // the release's "end".
            Assert.True(drag.LineEnd() && drag.isDragging);
            Release(4.5f, 1);

            Assert.Equal(new[] { "begin", "line end", "end" }, log);
        }

        [Fact]
        public void LeavingTheInAreaEndsTheDrag()
        {
            var drag = Pen(-4, 4);
            var log = new List<string>();
            drag.OnEndDragAction += d => log.Add("end");

            Press(-4, 0);
            Slide(-3.5f, -2f);
            EngineHost.Run(0.3f);
            // y = 3 lies outside the area's -2..2 band. The drag ends here, and the later move
            // back onto the line at x = 2 does not move the pen.
            Move(-2, 3);
            Move(2, 0);
            EngineHost.Run(0.3f);

            Assert.Equal(new[] { "end" }, log);
            Assert.False(drag.isDragging);
            Near(new Vector3(-2, 0, -1), drag.transform.position);
        }

        [Fact]
        public void PressOverTheUIDoesNotDrag()
        {
            // The panel is centred on the screen and 400 pixels wide, so it covers world x -2..2,
            // including the press at -1. The pen must then refuse to begin.
            new GameObject("EventSystem", typeof(EventSystem));
            var canvas = new GameObject("Canvas", typeof(Canvas), typeof(GraphicRaycaster));
            var panel = new GameObject("Panel");
            panel.transform.SetParent(canvas.transform, false);
            panel.AddComponent<RectTransform>().sizeDelta = new Vector2(400, 400);
            panel.AddComponent<Image>();
            var drag = Pen(-1, 1);
            var log = new List<string>();
            drag.OnBeginDragAction += d => log.Add("begin");

            Press(-1, 0);
            // The slide stays under the panel, so neither a begin nor any movement from -1 occurs.
            Slide(-0.75f, 1f);

            Assert.Empty(log);
            Near(new Vector3(-1, 0, -1), drag.transform.position);
        }

        [Fact]
        public void PenMovesOnlyTowardTheEnd()
        {
            var drag = Pen(-4, 4);
            Press(-4, 0);
            Slide(-3.5f, 1f);
            EngineHost.Run(0.3f);
            // The pointer moves back to 0 and then to -2, yet the pen stays at 1, the furthest
            // point reached.
            Move(0, 0);
            Move(-2, 0);
            EngineHost.Run(0.3f);

            Near(new Vector3(1, 0, -1), drag.transform.position);
        }

        [Theory]
        [InlineData(SpriteDragLine.DragBackEffect.None, false, false)]
        [InlineData(SpriteDragLine.DragBackEffect.Immediately, false, false)]
        [InlineData(SpriteDragLine.DragBackEffect.TweenPosition, false, true)]
        [InlineData(SpriteDragLine.DragBackEffect.TweenScale, false, true)]
        [InlineData(SpriteDragLine.DragBackEffect.ScaleDestroy, true, true)]
        [InlineData(SpriteDragLine.DragBackEffect.FadeOutDestroy, true, true)]
        [InlineData(SpriteDragLine.DragBackEffect.Destroy, true, false)]
        public void ReleaseRunsTheBackEffect(SpriteDragLine.DragBackEffect effect, bool destroyed, bool tweenBack)
        {
            var drag = Pen(-4, 4);
            drag.releaseAutoBack = true;
            drag.backEffect = effect;
            // While dragging, the pen's own SpriteRenderer takes sorting order 5. It must return
            // to 0 for effects that keep the object.
            drag.dragChangeOrder = 5;
            var log = new List<string>();
            drag.OnTweenStartAction += d => log.Add("start");
            drag.OnTweenBackAction += d => log.Add("back");

            Press(-4, 0);
            Slide(-3.5f, 0f);
            EngineHost.Run(0.3f);
            Assert.Equal(5, drag.GetComponent<SpriteRenderer>().sortingOrder);
            Release(0, 0);
            // 0.6 s covers the return tweens before the final state is read.
            EngineHost.Run(0.6f);

            // Unity's overloaded == makes a destroyed component compare equal to null.
            Assert.Equal(destroyed, drag == null);
            // "start" is expected for every effect. "back" is expected only for the tweening
            // effects and the destroying tween effects.
            Assert.Equal(tweenBack ? new[] { "start", "back" } : new[] { "start" }, log);
            if (destroyed) return;
            // Every kept effect leaves the pen at its pressed start (-4, 0, -1) with unit scale,
            // enabled and draggable again.
            Near(new Vector3(-4, 0, -1), drag.transform.position);
            Near(Vector3.one, drag.transform.localScale);
            Assert.Equal(0, drag.GetComponent<SpriteRenderer>().sortingOrder);
            Assert.True(drag.enabled && drag.canDrag);
        }

        [Theory]
        [InlineData(SpriteDragLine.DragBackEffect.None)]
        [InlineData(SpriteDragLine.DragBackEffect.Immediately)]
        [InlineData(SpriteDragLine.DragBackEffect.TweenPosition)]
        [InlineData(SpriteDragLine.DragBackEffect.TweenScale)]
        public void ReleaseRestoresTheSortingOfAnotherDragTarget(SpriteDragLine.DragBackEffect effect)
        {
            var drag = Pen(-4, 4);
            // With a separate dragTarget, the raised sorting order goes to that sprite instead of
            // the pen's own renderer.
            drag.dragTarget = Node("Sprite", null, -4);
            drag.dragTarget.gameObject.AddComponent<SpriteRenderer>();
            drag.releaseAutoBack = true;
            drag.backEffect = effect;
            drag.dragChangeOrder = 5;

            Press(-4, 0);
            Slide(-3.5f, 0f);
            EngineHost.Run(0.3f);
            Assert.Equal(5, drag.dragTarget.GetComponent<SpriteRenderer>().sortingOrder);
            Release(0, 0);
            EngineHost.Run(0.6f);

            // Both renderers are checked, so the pen's own order must also be 0 after the target's
            // order is restored.
            Assert.Equal((0, 0), (drag.dragTarget.GetComponent<SpriteRenderer>().sortingOrder, drag.GetComponent<SpriteRenderer>().sortingOrder));
        }

        /// <summary>
        /// "1"/Paint(PaintCheckerFromTexture, RenderTexturePainter, LineChecker, PaintCompleteChecker)/Track/S1: nine dots
        /// from (-4, 0) to (4, 0) on a 1000x400 canvas centred on the origin; the pen, in their plane, comes to the first dot.
        /// </summary>
        static PaintCheckerFromTexture Writing(out SpriteDragLine pen)
        {
            Transform paint = Node("Paint", Node("1", null));
            var checker = paint.gameObject.AddComponent<PaintCheckerFromTexture>();
            var painter = paint.gameObject.AddComponent<RenderTexturePainter>();
            (painter.canvasWidth, painter.canvasHeight) = (1000, 400);
            paint.gameObject.AddComponent<LineChecker>();
            paint.gameObject.AddComponent<PaintCompleteChecker>();
            // Eight dots from -4 to 4 give nine points a unit apart. The crater generates them
            // itself, without a TrackCreater.
            Crater(paint, "Track", "S1", -4, 4, 8, 4).GenerateShapePoint();
            // The pen is made at the origin with z = 0, so it lies in the dots' plane. After
            // PrepareWrite and a frame it is expected at the first dot, (-4, 0, 0).
            pen = Pen(0, 0, 0f);
            Node("Pen", pen.transform, active: false);
            checker.pen = pen.transform;
            // Must come after the pen is assigned, since it places the pen. The following frame
            // lets the components start.
            checker.PrepareWrite();
            EngineHost.Step();
            return checker;
        }

        /// <summary>The painter's pixel at a world point.</summary>
        static Color Pixel(PaintCheckerFromTexture checker, float x, float y)
        {
            // Copies the whole render texture into a readable Texture2D through
            // RenderTexture.active, then clears the active target again.
            RenderTexture rt = checker.GetComponent<RenderTexturePainter>().renderTexture;
            RenderTexture.active = rt;
            var tex = new Texture2D(rt.width, rt.height);
            tex.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
            RenderTexture.active = null;
            // Uses 100 pixels per unit around the canvas centre (500, 200), with rows counted from
            // the bottom. World (-4, 0) reads column 100 of row 200, at index 200 * 1000 + 100.
            return tex.GetPixels()[(int)(200 + y * 100) * rt.width + (int)(500 + x * 100)];
        }

        static Texture2D Plain(Color color)
        {
            // A one-pixel texture of a single colour, used as the stamp source in
            // PointsAlreadyDrawnAreNotStampedAgain.
            var tex = new Texture2D(1, 1);
            tex.SetPixels(new[] { color });
            return tex;
        }

        [Fact]
        public void TracingTheLineColoursItAndEndsTheWriteOnce()
        {
            var checker = Writing(out var pen);
            var ended = new List<PaintCheckerFromTexture>();
            checker.onPaintEnd = c => ended.Add(c);
            Near(new Vector3(-4, 0, 0), pen.transform.position);

            Press(-4, 0);
            // The slide starts one step past the first dot and ends half a unit past the last.
            Slide(-3.75f, 4.5f);
            EngineHost.Run(0.3f);
            Release(4.5f, 0);

            // The end callback runs once even though more moves and the release follow completion.
            Assert.Equal(new[] { checker }, ended);
            // On completion the checker and its two sibling checkers are all disabled.
            Assert.False(checker.enabled || checker.GetComponent<LineChecker>().enabled || checker.GetComponent<PaintCompleteChecker>().enabled);
            // Points between the dots, such as -2.5 and 1.5, are white too, so the stroke is
            // continuous and not just dots.
            foreach (float x in new[] { -4f, -2.5f, 0f, 1.5f, 3f }) Assert.Equal(Color.white, Pixel(checker, x, 0));
            // A unit above the line stays clear, so the stamps follow the dots and not the
            // pointer's path.
            Assert.Equal(Color.clear, Pixel(checker, 0, 1));
            // The line done, one active point is left: no pen head is stamped.
            checker.Draw();
        }

        [Fact]
        public void AutoMoveTracesTheLineWhileThePointerIsHeld()
        {
            var checker = Writing(out var pen);
            checker.GetComponent<LineChecker>().autoMove = true;
            int ended = 0;
            checker.onPaintEnd = c => ended++;

            // Four seconds with no press neither move the pen nor finish the write, so auto-move
            // waits for a held pointer.
            EngineHost.Run(4f);
            Near(new Vector3(-4, 0, 0), pen.transform.position);
            Assert.Equal(0, ended);

            // The press is a unit and a half off the line and is never released. Auto-move then
            // carries the pen along the line to the end within 3.5 s.
            Press(0, 1.5f);
            EngineHost.Run(3.5f);

            Assert.Equal(1, ended);
            Assert.Equal(Color.white, Pixel(checker, 2, 0));
        }

        [Fact]
        public void PointsAlreadyDrawnAreNotStampedAgain()
        {
            var checker = Writing(out var pen);
            checker.SetSourceTexture(Plain(Color.red));
            Press(-4, 0);
            Slide(-3.75f, 0f);
            // The source changes after the slide reaches 0. The red stamps from -4 to 0 must
            // survive, and the points after 0 come out blue.
            checker.SetSourceTexture(Plain(Color.blue));
            Slide(0.25f, 1f);
            EngineHost.Run(0.3f);

            Assert.Equal(Color.red, Pixel(checker, -3, 0));
            Assert.Equal(Color.blue, Pixel(checker, 1, 0));
        }

        [Fact]
        public void HintMaskHandsThePaintersTextureAndPlaceToItsMaterial()
        {
            var painterGo = new GameObject("Painter");
            painterGo.transform.position = new Vector3(1, 2, 0);
            var painter = painterGo.AddComponent<RenderTexturePainter>();
            var hint = new GameObject("Hint");
            hint.transform.localScale = new Vector3(2, 2, 1);
            hint.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(300, 200), new Rect(0, 0, 300, 200), new Vector2(0.5f, 0.5f));
            // With one frame, HintMask copies the painter's render texture and the painter's and
            // sprite's geometry into the sprite's shared material.
            hint.AddComponent<HintMask>().maskRenderer = painter;
            EngineHost.Step();

            Material material = hint.GetComponent<SpriteRenderer>().sharedMaterial;
            Assert.Equal(new Vector4(1, 2, 5.12f, 5.12f), material.GetVector("_MaskInfo"));
            Assert.Same(painter.renderTexture, material.GetTexture("_MaskTex"));
            Assert.Equal(new Vector4(0, 0, 3, 2), material.GetVector("_MainTexInfo"));
            Assert.Equal(new Vector4(0.5f, 0.5f, 0.25f, 0.25f), material.GetVector("_MaskTex_ST"));
        }

        [Fact]
        public void AttachColliderFitsABoxAroundTheObjectAndItsChildren()
        {
            var go = new GameObject("Panel");
            go.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 100);
            // Each child is 200x100. Together with the panel they span x -100..400 and y -150..50,
            // which gives size (500, 200) and centre (150, -50).
            foreach (var at in new[] { new Vector2(300, 0), new Vector2(0, -100) })
            {
                var child = new GameObject("Child");
                child.transform.SetParent(go.transform, false);
                var rt = child.AddComponent<RectTransform>();
                rt.sizeDelta = new Vector2(200, 100);
                rt.anchoredPosition = at;
            }

            AttachCollider.AddColliderWithGameObject(go);

            var box = go.GetComponent<BoxCollider2D>();
            Assert.Equal((new Vector2(150, -50), new Vector2(500, 200)), (box.offset, box.size));
        }

        [Fact]
        public void DebugDrawingsDrawTheLuaMapGridAndPath()
        {
            LuaEnv lua = XLuaManager.Instance.GetLuaEnv();
            try
            {
                var go = new GameObject("Map");
                // The object is kept inactive until both Lua behaviours have their scripts, so
                // neither starts without one.
                go.SetActive(false);
                go.AddComponent<BoxCollider2D>().size = new Vector2(3, 2);
                go.AddComponent<LuaBehaviour>().luaScript = new TextAsset(@"
                    local Map = { gridRowCount = 2 }
                    function Map:RefreshData() self.data = { { 0, 1, 0 }, { 1, 2, 0 } } end
                    function Map:GetData() return self.data end
                    return Map") { name = "Map.lua" };
                // The second script's path of three points yields two green segments, (0,0)-(1,0)
                // and (1,0)-(1,1), checked in order below.
                go.AddComponent<LuaBehaviour>().luaScript = new TextAsset(@"
                    local V2 = CS.UnityEngine.Vector2
                    return { m_Path = { V2(0, 0), V2(1, 0), V2(1, 1) } }") { name = "FindPath" };
                go.AddComponent<MapDebugDraw>();
                go.AddComponent<PathDebugDraw>();
                go.SetActive(true);

                GizmoLine[] lines = EngineHost.DrawGizmosSelected(go);

                // Lines are counted by colour: yellow, red and green.
                Assert.Equal((12, 8, 2), (lines.Count(l => l.color == Color.yellow), lines.Count(l => l.color == Color.red), lines.Count(l => l.color == Color.green)));
                // The red cell in column 2 of row 1 spans x -0.5..0.5 and y 0..1.
                Assert.Contains(lines, l => l.color == Color.red && l.from == new Vector3(-0.5f, 0, 0) && l.to == new Vector3(-0.5f, 1, 0));
                Assert.Equal(new[] { (new Vector3(0, 0, 0), new Vector3(1, 0, 0)), (new Vector3(1, 0, 0), new Vector3(1, 1, 0)) },
                    lines.Where(l => l.color == Color.green).Select(l => (l.from, l.to)));
            }
            finally
            {
                // Disposed in finally, so a failing assert still releases the Lua environment.
                lua.Dispose();
            }
        }
    }
}
