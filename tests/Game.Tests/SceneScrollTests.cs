/*
 * Tests SceneScroll's layered parallax scrolling and CameraChange's zoom by stepping frames and
 * pointer input through the engine host. The constructor builds the scene inactive, fills
 * SceneLayerList front first, sets the door as the default position object and only then activates
 * it, so SceneScroll's startup sees the finished setup. Assertions read each layer's local x
 * rounded to two places; the back layers are expected at 0.9 and 0.8 of the front layer's value.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A scene of three layers (front to back) on an overlay canvas of the 2048x1536 screen, one UI unit a pixel: the
    /// front layer is 3048 wide, so its borders are 500 and -500 and its springback limits 460 and -460; a door at
    /// x 300 on it. Touches come through the host's pointer, one frame each.
    /// </summary>
    public class SceneScrollTests : World
    {
        readonly SceneScroll m_scroll;
        readonly GameObject m_door;

        public SceneScrollTests()
        {
            new GameObject("EventSystem", typeof(EventSystem));
            var canvas = new GameObject("Canvas", typeof(Canvas), typeof(GraphicRaycaster));
            var go = new GameObject("Scene");
            go.SetActive(false);
            m_scroll = go.AddComponent<SceneScroll>();
            // Each insert goes to index 0, so the list ends up as Front, Back1, Back2.
            foreach (var name in new[] { "Back2", "Back1", "Front" })
                m_scroll.SceneLayerList.Insert(0, new GameObject(name));
            GameObject front = m_scroll.SceneLayerList[0];
            front.transform.SetParent(canvas.transform, false);
            // Only the front layer gets a RectTransform, an Image for raycasts and a collider as
            // large as the layer; the back layers stay bare objects.
            front.AddComponent<RectTransform>().sizeDelta = new Vector2(3048, 1536);
            front.AddComponent<Image>();
            front.AddComponent<BoxCollider2D>().size = new Vector2(3048, 1536);
            m_door = new GameObject("Door");
            m_door.transform.SetParent(front.transform, false);
            m_door.transform.localPosition = new Vector3(300, 0, 0);
            m_scroll.DefaultInitPosGo = m_door;
            go.SetActive(true);
            EngineHost.Step();
        }

        /// <summary>
        /// Rounding to two places absorbs float noise from the 0.9 and 0.8 ratios.
        /// </summary>
        static float R(float x) => (float)System.Math.Round(x, 2);
        float[] Xs() => m_scroll.SceneLayerList.Select(l => R(l.transform.localPosition.x)).ToArray();

        /// <summary>
        /// Every pointer action happens at screen y 768, the screen's vertical middle, and is
        /// followed by one frame.
        /// </summary>
        static void Act(System.Action<float, float> action, float x) { action(x, 768); EngineHost.Step(); }
        static void Drag(params float[] xs)
        {
            Act(EngineHost.PressPointer, xs[0]);
            foreach (float x in xs.Skip(1)) Act(EngineHost.MovePointer, x);
            Act(EngineHost.ReleasePointer, xs[xs.Length - 1]);
        }

        [Fact]
        public void DragMovesTheFrontLayerByTheDragAndTheBackLayersByTheirRatio()
        {
            var log = new List<string>();
            m_scroll.SetSceneScrollTouchBeginCallback((g, d) => log.Add("begin " + g.name));
            m_scroll.SetSceneScrollTouchMovingCallback((g, d) => log.Add("move"));
            m_scroll.SetSceneScrollTouchEndCallback((g, d) => log.Add("end"));

            Act(EngineHost.PressPointer, 1000);
            Act(EngineHost.MovePointer, 1100);
            Act(EngineHost.MovePointer, 1200);

            // Two moves of 100 carry the front layer to 200; the back layers follow at 0.9 and
            // 0.8, which gives 180 and 160.
            Assert.Equal(new[] { 200f, 180f, 160f }, Xs());
            Act(EngineHost.ReleasePointer, 1200);
            // begin names the layer that was touched, each moving frame logs one move, and end
            // comes on release.
            Assert.Equal(new[] { "begin Front", "move", "move", "end" }, log);
        }

        [Fact]
        public void EachMoveFromCodeEndsWhereItShouldAndCallsBack()
        {
            // Rows are the call, how long it should run and the front layer's final x. The door at
            // 300 is centred at -300, and the 50 argument leaves it at -250; the enter-door
            // animations take 4.1 s for an argument of 1.
            var moves = new (System.Action<SceneScroll.AutoMoveEndCallback> call, float seconds, float x)[]
            {
                (cb => m_scroll.ShowMapLeftPos(0.5f, cb), 0.5f, 500),
                (cb => m_scroll.ShowMapRightPos(0.5f, cb), 0.5f, -500),
                (cb => m_scroll.ShowEnterDoorPos(0.5f, cb), 0.5f, -300),
                (cb => m_scroll.ShowGameObjectToScreenCenter(m_door, 0.5f, 50f, false, cb), 0.5f, -250),
                (cb => m_scroll.PlayLeftToEnterDoorAni(1f, cb), 4.1f, -300),
                (cb => m_scroll.PlayRightToEnterDoorAni(1f, cb), 4.1f, -300),
            };
            foreach (var (call, seconds, x) in moves)
            {
                int called = 0;
                call(() => called++);
                // No callback 0.05 s before the expected end and exactly one 0.1 s later pins each
                // duration to within 0.05 s; each move starts where the previous one stopped.
                EngineHost.Run(seconds - 0.05f);
                Assert.Equal(0, called);
                EngineHost.Run(0.1f);
                Assert.Equal(1, called);
                Assert.Equal(new[] { x, R(x * 0.9f), R(x * 0.8f) }, Xs());
            }
        }

        [Fact]
        public void CameraChangeReachesTheTargetScaleAfterTheDuration()
        {
            // A separate canvas scaled with the screen from a 1024x768 reference; that reference
            // is what CameraChange animates.
            var canvas = new GameObject("UI", typeof(Canvas));
            var scaler = canvas.AddComponent<CanvasScaler>();
            scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            scaler.referenceResolution = new Vector2(1024, 768);
            var item = new GameObject("Item");
            var go = new GameObject("Zoom");
            go.SetActive(false);
            var change = go.AddComponent<CameraChange>();
            change.ChangeCanvasGo = canvas;
            change.OffsetMoveGoList.Add(item);
            change.OffsetMovePos = new Vector3(0, 100, 0);
            go.SetActive(true);
            EngineHost.Step();

            change.ChangeCanvasScale(0.5f, 1f);
            EngineHost.Run(0.5f);
            // Halfway through the 1 s change the width is 768, midway between 1024 and 512, so the
            // change is linear in time.
            Assert.Equal(768f, scaler.referenceResolution.x, 1);
            EngineHost.Run(0.6f);

            // At the end the reference is 512x384, and on the 2048x1536 screen that gives a scale
            // factor of 2048 / 512 = 4.
            Assert.Equal(new Vector2(512, 384), scaler.referenceResolution);
            Assert.Equal(4f, canvas.GetComponent<Canvas>().scaleFactor);
            Assert.Equal(100f, item.transform.localPosition.y);
        }

        [Fact]
        public void ReleaseNearAnEdgeOrAFlingPastOneSpringsBack()
        {
            // Dragging 600 to the right goes past the 500 border; after release the layers settle
            // at the springback limit 460, with the back layers at 414 and 368.
            Drag(1000, 1300, 1600);
            EngineHost.Run(0.6f);
            Assert.Equal(new[] { 460f, 414f, 368f }, Xs());

            // Moves of -200, -200, -200 and -100 go past -500; the release springs the layers back
            // to -460.
            Drag(1000, 800, 600, 400, 300);
            EngineHost.Run(1.5f);
            Assert.Equal(new[] { -460f, -414f, -368f }, Xs());
        }

        [Fact]
        public void AFlingGoesOnInTheDragsDirection()
        {
            // A 110 drag whose last frame moved 50 carries on after release to 260. From there, a
            // drag of -120 to 140 carries on to 80.
            Drag(1000, 1060, 1110);
            EngineHost.Run(1f);
            Assert.Equal(new[] { 260f, 234f, 208f }, Xs());

            Drag(1000, 900, 880);
            EngineHost.Run(1f);
            Assert.Equal(new[] { 80f, 72f, 64f }, Xs());
        }

        [Fact]
        public void StopAutoMoveAniStopsTheMoveAndItsCallback()
        {
            bool called = false;
            // Stopping two seconds into the 4.1 s animation freezes the layers where they are, and
            // its callback never runs.
            m_scroll.PlayRightToEnterDoorAni(1f, () => called = true);
            EngineHost.Run(2f);
            m_scroll.StopAutoMoveAni();
            float[] stopped = Xs();
            EngineHost.Run(4f);

            // Only a loose range is checked for the stop point; what matters is that nothing moves
            // afterwards.
            Assert.InRange(stopped[0], -400f, 400f);
            Assert.Equal(stopped, Xs());
            Assert.False(called);
        }
    }
}
