using System;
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
    /// The item strips' scene: a 1920x1080 screen, the main camera at the origin (100 pixels a world unit) and a camera
    /// canvas in front of it (world scale 0.01), so a UI x of 0 is the screen's centre. The game's data is a Lua global
    /// in XLuaManager's LuaEnv; touches go through the host's pointer, one action a frame.
    /// </summary>
    public abstract class StripWorld : World
    {
        protected readonly LuaEnv Lua;
        protected readonly Transform Canvas;
        protected GameObject Strip, Layer;

        protected StripWorld()
        {
            Lua = XLuaManager.Instance.GetLuaEnv();
            EngineHost.SetScreen(1920, 1080);
            var cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.GetComponent<Camera>();
            cam.orthographicSize = 5.4f;
            new GameObject("EventSystem", typeof(EventSystem));
            var canvas = new GameObject("Canvas", typeof(Canvas), typeof(GraphicRaycaster)).GetComponent<Canvas>();
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = cam;
            Canvas = canvas.transform;
        }

        public override void Dispose()
        {
            WJUtils.sChannelName = "default";
            base.Dispose();
        }

        /// <summary>Sets the Lua global (DataManagerMainSceneSelectItem by default) to the configs item001..itemN.</summary>
        protected void Data(int count, string global = "DataManagerMainSceneSelectItem", Func<int, string> extra = null) =>
            Lua.DoString(global + " = [[" + string.Join(",", Enumerable.Range(1, count).Select(i =>
                $"{{\"key\":\"item{i:000}\",\"sequenceNum\":{i},\"itemPicPath\":\"MainScene/item00{2 - i % 2}.asset\",\"itemPicScale\":0.8{extra?.Invoke(i)}}}")) + "]]");

        /// <summary>An inactive strip object under the canvas (in place of the last one) with its itemLayer; the caller adds the strip and activates it.</summary>
        protected GameObject NewStrip()
        {
            if (Strip != null) UnityEngine.Object.DestroyImmediate(Strip);
            Strip = Ui("SelectScroll", Canvas, 1663, 768);
            Strip.SetActive(false);
            Layer = Ui("itemLayer", Strip.transform, 0, 0);
            return Strip;
        }

        /// <summary>The card prefab: a 400x400 image with its picture (itemPic) and a hidden lock.</summary>
        protected static GameObject Card(string name = "item")
        {
            var card = Ui(name, null, 400, 400);
            card.AddComponent<Image>();
            var pic = Ui("itemPic", card.transform, 300, 300);
            pic.AddComponent<RawImage>();
            pic.AddComponent<DynamicAsset>();
            Ui("lock", card.transform, 100, 100).SetActive(false);
            return card;
        }

        protected static GameObject Ui(string name, Transform parent, float w, float h, float x = 0, float y = 0)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            var rt = go.AddComponent<RectTransform>();
            rt.sizeDelta = new Vector2(w, h);
            rt.anchoredPosition = new Vector2(x, y);
            return go;
        }

        protected string[] Cards() => Enumerable.Range(0, Layer.transform.childCount).Select(i => Layer.transform.GetChild(i).name).OrderBy(n => n).ToArray();
        protected GameObject CardGo(string name) => Layer.transform.Find(name).gameObject;
        protected float LayerX => Layer.transform.localPosition.x;

        /// <summary>
        /// Of ten cards (in end mode): a drag past the left end stops at the left border and the release springs back
        /// inside it by the springback width (40); so at the right end, once the last card is centred by the given call.
        /// </summary>
        protected void SpringsBackAtBothEnds(Action<string> centre, float left = 460, float right = -2380)
        {
            Drag(960, false, 300, 300, 300, 300, 300);
            Assert.Equal(left, LayerX);
            Release();
            EngineHost.Run(0.6f);
            Assert.Equal(left - 40, LayerX);

            centre("item010");
            Drag(960, false, -150, -150);
            Assert.Equal(right, LayerX);
            Release();
            EngineHost.Run(0.6f);
            Assert.Equal(right + 40, LayerX);
        }

        /// <summary>
        /// With the third card centred (the layer at centredAt): a drag of 265 to the left and its release centre the
        /// fourth card, and the touch and hint callbacks that the test set log "begin", "move", "end" and "hint".
        /// </summary>
        protected void DragCentresTheNextCard(List<string> log, float centredAt)
        {
            Drag(960, false, -260, -5);
            Assert.Equal(centredAt - 265f, LayerX);
            Release();
            EngineHost.Run(0.35f);
            Assert.Equal(centredAt - 460f, LayerX);
            Assert.Equal(new[] { "begin SelectScroll", "move", "move", "end", "hint item004/itemPic" }, log);
        }

        /// <summary>
        /// With the third card centred (the layer at centredAt) and the strip's minimum scale 0.6 from three world
        /// units on: the centre card at full size, its neighbour at the minimum; half a spacing on, both pushed aside.
        /// </summary>
        protected void CentreCardIsLargest(float centredAt)
        {
            EngineHost.Step();
            Assert.Equal(Vector3.one, CardGo("item003").transform.localScale);
            Assert.Equal(Vector3.one * 0.6f, CardGo("item004").transform.localScale);
            Drag(960, false, 230);
            Assert.Equal(-centredAt + 27.5f, CardGo("item003").transform.localPosition.x, 3);
            Assert.Equal(-centredAt + 460f + 27.5f, CardGo("item004").transform.localPosition.x, 3);
            Assert.Equal(0.6f + 0.4f * (1 - 2.575f / 3f), CardGo("item003").transform.localScale.x, 3);
        }

        /// <summary>A tap on the centred third card calls back once; its hint comes at the snap and again when idle.</summary>
        protected void TapCallsBackOnceAndIdleHints(List<string> log)
        {
            Tap(960);
            EngineHost.Run(5.1f);
            Assert.Equal(new[] { "tap item003", "hint item003" }, log);
            EngineHost.Run(6f);
            Assert.Equal(3, log.Count);
        }

        float m_pointerX, m_pointerY;

        /// <summary>Presses at the screen point; each pointer action takes a frame.</summary>
        protected void Press(float x, float y = 540) { m_pointerX = x; m_pointerY = y; EngineHost.PressPointer(x, y); EngineHost.Step(); }
        protected void MoveBy(params float[] dxs)
        {
            foreach (float dx in dxs) { m_pointerX += dx; EngineHost.MovePointer(m_pointerX, m_pointerY); EngineHost.Step(); }
        }
        protected void Release() { EngineHost.ReleasePointer(m_pointerX, m_pointerY); EngineHost.Step(); }
        protected void Drag(float x, bool release, params float[] dxs)
        {
            Press(x);
            MoveBy(dxs);
            if (release) Release();
        }
        protected void Tap(float x, float y = 540) { Press(x, y); Release(); }
    }
}
