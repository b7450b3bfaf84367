/*
 * Feeds screen-pixel touches through the host pointer into uGUI and checks the project's input
 * components. These are UIEventListener, ZWUIEventListener and DeerUIEventListener (offsets,
 * follow-move, parent forwarding, touch switch), TouchSwallowsTouches, DragScrollRect, InputUtil,
 * ObjEventDelegate on a world collider, DecClickAni and PandaAnimator. Each test builds Image
 * boxes under the shared canvas with Box, hooks logging callbacks, and compares the log with the
 * exact expected order. Because the canvas is created later than the EventSystem in the
 * constructor, every test starts with both in place.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Touches given through the host's pointer on an overlay canvas (2048x1536 screen: canvas centre at 1024,768, one
    /// UI unit a pixel), each press, move and release taking one frame.
    /// </summary>
    public class UIInputTests : World
    {
        /// <summary>
        /// Shared overlay canvas with a GraphicRaycaster, so Images under it receive pointer
        /// events. Box parents to it when no parent is given.
        /// </summary>
        readonly Canvas m_canvas;

        public UIInputTests()
        {
            new GameObject("EventSystem", typeof(EventSystem));
            m_canvas = new GameObject("Canvas", typeof(Canvas), typeof(GraphicRaycaster)).GetComponent<Canvas>();
        }

        /// <summary>An Image of the given size at the anchored position under the parent (the canvas by default).</summary>
        GameObject Box(string name, float x, float y, float size = 200f, Transform parent = null)
        {
            // Box at (0, 0) with size 200 covers pixels 924..1124 by 668..868, since anchored
            // positions count from the canvas centre.
            var go = new GameObject(name);
            go.transform.SetParent(parent ?? m_canvas.transform, false);
            var rt = go.AddComponent<RectTransform>();
            rt.sizeDelta = new Vector2(size, size);
            rt.anchoredPosition = new Vector2(x, y);
            go.AddComponent<Image>();
            return go;
        }

        /// <summary>
        /// Takes pixels directly, with no world conversion, then steps one frame.
        /// </summary>
        static void Act(System.Action<float, float> action, float x, float y) { action(x, y); EngineHost.Step(); }
        static void Press(float x, float y) => Act(EngineHost.PressPointer, x, y);
        static void Move(float x, float y) => Act(EngineHost.MovePointer, x, y);
        static void Release(float x, float y) => Act(EngineHost.ReleasePointer, x, y);
        /// <summary>
        /// Presses and releases at one point over two frames, with no move in between.
        /// </summary>
        static void Tap(float x, float y) { Press(x, y); Release(x, y); }

        [Fact]
        public void UIEventListenerReportsPressDragAndClick()
        {
            var go = Box("Button", 0, 0);
            var log = new List<string>();
            var l = UIEventListener.Get(go);
            l.OnClickDown = g => log.Add("down " + g.name);
            l.OnClickUp = g => log.Add("up");
            l.OnClick = g => log.Add("click");
            l.OnDragBegin = g => log.Add("begin");
            l.Drag = g => log.Add("drag");
            l.OnDragEnd = g => log.Add("end");

            Tap(1024, 768);
            // The 30-pixel move passes the drag threshold, so the drag begins and still ends with
            // a click. "end" is logged after "click".
            Press(1050, 770); Move(1080, 770); Release(1080, 770);
            // (300, 300) is outside the button, so this tap adds nothing to the log.
            Tap(300, 300);

            Assert.Equal(new[] { "down Button", "up", "click", "down Button", "begin", "drag", "up", "click", "end" }, log);
        }

        [Fact]
        public void ZWUIEventListenerTapClicksAndDragSuppressesTheClick()
        {
            var zw = Box("Card", 0, 0).AddComponent<ZWUIEventListener>();
            var log = new List<string>();
            zw.UIClick += (g, d) => log.Add("click");
            zw.UIPointerUp += (g, d) => log.Add("up");
            zw.UIDrag += (g, d) => log.Add("drag");

            // A plain tap logs only "click", with no "up".
            Tap(1024, 768);
            // The drag logs "drag" then "up", and no click.
            Press(1024, 768); Move(1100, 768); Release(1100, 768);
            // A press held for a second before release logs nothing at all.
            Press(1024, 768); EngineHost.Run(1f); Release(1024, 768);

            Assert.Equal(new[] { "click", "drag", "up" }, log);
        }

        [Fact]
        public void DeerUIEventListenerGivesTheTouchStreamInUIUnits()
        {
            var scaler = m_canvas.gameObject.AddComponent<CanvasScaler>();
            // A 1024x768 reference on the 2048x1536 screen gives a scale of 2, so 2 pixels make
            // one UI unit.
            scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            scaler.referenceResolution = new Vector2(1024, 768);
            var l = Box("Layer", 0, 0, 400).AddComponent<DeerUIEventListener>();
            var log = new List<string>();
            l.OnTouchBegin += (g, d) => log.Add("begin " + g.name);
            l.OnMoving += (g, d) => log.Add("move " + l.PixelOffsetPos.x);
            l.OnTouchEnd += (g, d) => log.Add("end " + l.PixelTotalOffsetPos.x + " " + l.GetIsClick());
            l.OnSingleClick += (g, d) => log.Add("click");
            // One frame lets the scaler apply its scale before touches are measured.
            EngineHost.Step();

            // 40 pixels gives a 20-unit first move. The next 20 pixels give 10 units, measured
            // from the last move. The total is 60 pixels, or 30 units, and marks a drag and not a
            // click.
            Press(1000, 768); Move(1040, 768); Move(1060, 768); Release(1060, 768);
            // A 30-unit drag counts as out to the right at threshold 20 but not at 30.
            Assert.True(l.IsDragOutRight(20) && !l.IsDragOutRight(30) && !l.IsDragOutLeft());
            // (1100, 700) is inside the 400-unit box, which spans 800 pixels. The click is logged
            // after the touch end.
            Tap(1100, 700);

            Assert.Equal(new[] { "begin Layer", "move 20", "move 10", "end 30 False", "begin Layer", "end 0 True", "click" }, log);
        }

        [Fact]
        public void DeerUIEventListenerMovesItsObjectAfterTheTouch()
        {
            var l = Box("Sticker", 0, 0, 400).AddComponent<DeerUIEventListener>();
            // No scaler here, so one unit is one pixel. A press at 1124 is 100 units right of the
            // box centre.
            l.AutoMoveFollowTouch = true;
            l.TouchOffsetPos = new Vector2(0, 50);
            l.OffsetPosAniMoveTime = 0.2f;
            int willMove = 0;
            l.OnWillMoveTo += (g, d) => willMove++;

            Press(1124, 768);
            // Just after the press the object is still moving toward (100, 50), the touch point
            // plus TouchOffsetPos, over 0.2 s.
            Assert.True(l.transform.localPosition.x < 100);
            EngineHost.Run(0.2f);
            Assert.Equal(new Vector3(100, 50, 0), l.transform.localPosition);
            Move(1174, 700);
            // After the first move the object jumps straight to the touch: (150, -68) plus the 50
            // offset gives y = -18.
            Assert.Equal(new Vector3(150, -18, 0), l.transform.localPosition);
            // OnWillMoveTo fires for the press and for the move.
            Assert.Equal(2, willMove);
        }

        [Fact]
        public void DeerUIEventListenerHandsTheStreamToItsParentAndKeepsItsOwnClick()
        {
            var parent = Box("Scene", 0, 0, 1000).AddComponent<DeerUIEventListener>();
            var child = Box("Dec", 0, 0, 200, parent.transform).AddComponent<DeerUIEventListener>();
            child.IsRaycastToParentEvent = true;
            var log = new List<string>();
            parent.OnMoving += (g, d) => log.Add("parent move " + parent.PixelOffsetPos.x);
            parent.OnTouchEnd += (g, d) => log.Add("parent end");
            parent.OnSingleClick += (g, d) => log.Add("parent click");
            child.OnSingleClick += (g, d) => log.Add("child click " + g.name);

            // The child forwards the drag to its parent, which reports the 50-unit move and the
            // end.
            Press(1024, 768); Move(1074, 768); Release(1074, 768);
            // A tap on the child gives the parent only a touch end. The click stays with the
            // child.
            Tap(1024, 768);

            Assert.Equal(new[] { "parent move 50", "parent end", "parent end", "child click Dec" }, log);
            Assert.Same(parent, child.ParentEvent);
        }

        [Fact]
        public void DeerUIEventListenerWithTouchOffLetsTheTouchThrough()
        {
            var below = Box("Below", 0, 0).AddComponent<DeerUIEventListener>();
            // Made after "Below", so it draws on top and gets the first tap.
            var above = Box("Above", 0, 0).AddComponent<DeerUIEventListener>();
            var log = new List<string>();
            below.OnSingleClick += (g, d) => log.Add("below");
            above.OnSingleClick += (g, d) => log.Add("above");

            Tap(1024, 768);
            above.SetTouchEnabled(false);
            // With touch off on "Above", the same tap passes through to "Below".
            Tap(1024, 768);

            Assert.Equal(new[] { "above", "below" }, log);
        }

        [Fact]
        public void TouchSwallowsTouchesLetsTouchesThroughUnlessSet()
        {
            var log = new List<string>();
            UIEventListener.Get(Box("Button", 0, 0)).OnClick = g => log.Add(g.name);
            var label = Box("Label", 0, 0, 400);
            UIEventListener.Get(label).OnClick = g => log.Add(g.name);
            // The 400 label is made after the button and covers it.
            var swallow = label.AddComponent<TouchSwallowsTouches>();

            // Without swallowing, only the button's click is logged for this tap. With swallowing
            // set, only the label's click is logged.
            Tap(1024, 768);
            swallow.TouchSwallows = true;
            Tap(1024, 768);

            Assert.Equal(new[] { "Button", "Label" }, log);
        }

        [Fact]
        public void DragScrollRectScrollsItsParentScrollRect()
        {
            var view = Box("View", 0, 0, 600);
            var scroll = view.AddComponent<ScrollRect>();
            // Vertical scrolling is off, so the 52-pixel vertical motion leaves y at 0.
            scroll.vertical = false;
            var content = new GameObject("Content").AddComponent<RectTransform>();
            content.SetParent(view.transform, false);
            scroll.content = content;
            var item = Box("Item", 0, 0, 100, content);
            item.AddComponent<DragScrollRect>();

            // Like Unity's, the scroll follows the pointer from where the drag began (past the drag threshold).
            Press(1024, 768); Move(1124, 800); Move(1174, 820); Release(1174, 820);

            Assert.Equal(new Vector2(50, 0), content.anchoredPosition);
        }

        [Fact]
        public void InputUtilTellsWhetherThePointerIsOverTheUI()
        {
            Box("Button", 0, 0);
            var other = new GameObject("Other", typeof(Canvas), typeof(GraphicRaycaster)).GetComponent<Canvas>();
            // This canvas has no graphics, so nothing on it lies under the pointer even though it
            // sorts above.
            other.sortingOrder = 1;

            // Direct host calls are used with a manual step each, so the checks run between
            // frames.
            EngineHost.PressPointer(1024, 768); EngineHost.Step();
            bool over = InputUtil.CheckMouseOnUI();
            EngineHost.MovePointer(100, 100); EngineHost.Step();
            bool off = InputUtil.CheckMouseOnUI();

            Assert.True(over);
            Assert.False(off);
            // Asking per canvas: the centre is over the button on the shared canvas and over
            // nothing on the empty one.
            Assert.True(InputUtil.IsPointerOverGameObject(m_canvas, new Vector2(1024, 768)));
            Assert.False(InputUtil.IsPointerOverGameObject(other, new Vector2(1024, 768)));
        }

        [Fact]
        public void ObjEventDelegateReportsPressDragAndReleaseOnItsCollider()
        {
            new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 0, -10);
            // The default one-unit box at (1, 1) covers y 0.5..1.5. Pixel row 920 maps to about y
            // 0.99, inside it.
            var rock = new GameObject("Rock", typeof(BoxCollider2D));
            rock.transform.position = new Vector3(1, 1, 0);
            var log = new List<string>();
            var d = ObjEventDelegate.Get(rock);
            d.OnClickDown = g => log.Add("down " + g.name);
            d.OnDragBegin = g => log.Add("begin");
            d.OnDrag = g => log.Add("drag");
            d.OnClickUp = g => log.Add("up");

            // One world unit is 153.6 pixels (orthographic size 5 on 1536 rows): the rock spans x 1100.8..1254.4.
            Press(1180, 920); EngineHost.Step(); Move(1200, 920); Move(1230, 920); Release(1230, 920);
            // x = 1000 is left of the rock, so this tap logs nothing.
            Tap(1000, 920);

            Assert.Equal(new[] { "down Rock", "begin", "drag", "up" }, log);
        }

        GameObject Decoration(string name, AnimationClip clip, float x)
        {
            var go = Box(name, x, 0);
            // The controller holds only the shared clip, which DecClickAni plays on a tap.
            go.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { clip } };
            go.AddComponent<DecClickAni>();
            return go;
        }

        [Fact]
        public void DecClickAniPlaysItsClipOnceATapAndAtMostOneTapASecond()
        {
            var clip = new AnimationClip { length = 0.5f };
            var dec = Decoration("Tree", clip, 0);
            Decoration("Flower", clip, 500);
            var tapped = new List<string>();
            int finished = 0;
            DecClickAni.DecClickVoidCallback onFinished = () => finished++;
            // OnAniCompleteCallback is accessed through the type, so it is static and must be
            // removed in finally to keep it from leaking into other tests.
            DecClickAni.OnAniCompleteCallback += onFinished;
            try
            {
                dec.GetComponent<DecClickAni>().SetDecClickCallback(g => tapped.Add(g.name));
                EngineHost.Step();
                Assert.False(dec.GetComponent<Animator>().enabled);

                Tap(1024, 768);
                Assert.True(dec.GetComponent<Animator>().enabled);
                // A second tap straight after the first is ignored, so only one "Tree" and one
                // finish are logged.
                Tap(1024, 768);
                EngineHost.Run(0.6f);
                Assert.Equal(new[] { "Tree" }, tapped);
                Assert.Equal(1, finished);
                // Once the 0.5 s clip has finished, the Animator is disabled again.
                Assert.False(dec.GetComponent<Animator>().enabled);

                // The extra 0.5 s puts more than a second between the taps, so this tap plays
                // again.
                EngineHost.Run(0.5f);
                Tap(1024, 768);
                EngineHost.Run(0.6f);
                Assert.Equal(new[] { "Tree", "Tree" }, tapped);
                Assert.Equal(2, finished);
                // Two plays still leave one event on the clip, so playing does not add events
                // repeatedly.
                Assert.Single(clip.events);
            }
            finally
            {
                DecClickAni.OnAniCompleteCallback -= onFinished;
                dec.GetComponent<DecClickAni>().SetDecClickCallback(null);
            }
        }

        [Fact]
        public void PandaAnimatorClearsTheBoolAtMostOnceHalfASecond()
        {
            var root = new GameObject("Panda");
            var go = new GameObject("Body");
            go.transform.SetParent(root.transform, false);
            var anim = go.AddComponent<Animator>();
            var panda = go.AddComponent<PandaAnimator>();

            anim.SetBool("jump", true);
            panda.PlaySpecialAni("jump");
            // The bool is set again after the first call. The second call, 0.2 s later, must leave
            // it true, and the third, at 0.6 s, clears it.
            anim.SetBool("jump", true);
            EngineHost.Run(0.2f);
            panda.PlaySpecialAni("jump");
            Assert.True(anim.GetBool("jump"));
            EngineHost.Run(0.4f);
            panda.PlaySpecialAni("jump");
            Assert.False(anim.GetBool("jump"));
        }
    }
}
