using System;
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
        /// Of ten cards in end mode: a drag past the left end stops at the border (460) and the release springs back
        /// inside it (420); so at the right end, once the last card is centred by the given call.
        /// </summary>
        protected void SpringsBackAtBothEnds(Action<string> centre)
        {
            Drag(960, false, 300, 300, 300, 300);
            Assert.Equal(460f, LayerX);
            Release();
            EngineHost.Run(0.6f);
            Assert.Equal(420f, LayerX);

            centre("item010");
            Drag(960, false, -150, -150);
            Assert.Equal(-2380f, LayerX);
            Release();
            EngineHost.Run(0.6f);
            Assert.Equal(-2340f, LayerX);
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
