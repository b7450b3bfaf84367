/*
 * Drives the redeem dialog and the redeem panel through the engine host the way a player would: a
 * test shows the dialog with RedeemCodeManager.Show, or wires a RedeemCodeScript by hand, then
 * types a code, clicks with simulated pointer presses and steps frames until the result appears.
 * The constructor starts a RedeemServer on a free loopback port and points the current server info
 * at it, so submissions go to that server unless a test repoints the URL. Dispose disposes the
 * server before the base world. Find, Items and Submit read m_dialog, so a test must assign it
 * from Show before using them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XLua;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The redeem dialog and panel on the UI canvas (ThingManager's), against the redeem server stand-in on a free port of
    /// this machine that holds GIFT100 (reward 100); the player's server is the settings' entry 1, "Panda", pointed at that address.
    /// </summary>
    public class RedeemTests : World
    {
        /// <summary>
        /// Built per test instance, holding a single code, GIFT100, worth 100.
        /// </summary>
        readonly RedeemServer m_server;
        /// <summary>
        /// Assigned by each test; Find, Items and Submit dereference it, so they fail on null
        /// before the dialog is shown.
        /// </summary>
        GameObject m_dialog;

        public RedeemTests()
        {
            // FreePort frees the port before returning, so it is only probably still free when
            // RedeemServer binds it.
            string url = "http://127.0.0.1:" + FreePort() + "/";
            m_server = new RedeemServer(url, new Dictionary<string, int> { ["GIFT100"] = 100 });
            GameServerInfoCenter.currentServerInfo.url = url;
            // UI clicks reach their targets only through an EventSystem, so one must exist before
            // any Click.
            new GameObject("EventSystem", typeof(EventSystem));
            // Reading Instance makes sure a ThingManager exists before any dialog is shown; the
            // Step then runs one frame before the test begins.
            _ = ThingManager.Instance;
            EngineHost.Step();
        }

        public override void Dispose()
        {
            m_server.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Binding port 0 lets the OS choose an unused loopback port; reading it back and stopping
        /// the listener hands the number to the caller. It is used for the redeem server, and in
        /// UnreachableServerIsReported for an address where nothing listens.
        /// </summary>
        internal static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// A click is a press and then a release at the object's position, each followed by its own
        /// frame, so the two reach the EventSystem in separate frames.
        /// </summary>
        static void Click(GameObject go)
        {
            Vector3 p = go.transform.position;
            EngineHost.PressPointer(p.x, p.y);
            EngineHost.Step();
            EngineHost.ReleasePointer(p.x, p.y);
            EngineHost.Step();
        }

        /// <summary>
        /// Polls done once a frame, with a 2 ms sleep between frames, for up to 5000 ms, then
        /// asserts it one last time, so a timeout fails the test rather than hanging it.
        /// </summary>
        internal static void Until(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 5000) { EngineHost.Step(); Thread.Sleep(2); }
            Assert.True(done());
        }

        GameObject Find(string path) => m_dialog.transform.Find(path).gameObject;
        /// <summary>
        /// Text of every Text component under the list view, in hierarchy order; in these tests
        /// each result adds one line.
        /// </summary>
        string[] Items() => Find("Bottom/RedeemCodeListView").GetComponentsInChildren<Text>().Select(t => t.text).ToArray();

        /// <summary>
        /// The count is taken before the click and the wait lasts until the list grows past it, so
        /// consecutive Submit calls each wait for their own line; a reply that adds no line ends in
        /// a failed Until.
        /// </summary>
        void Submit(string code)
        {
            int count = Items().Length;
            Find("Top/inputField").GetComponent<TMP_InputField>().text = code;
            Click(Find("Top/RedeemCode"));
            Until(() => Items().Length > count);
        }

        [Fact]
        public void ShowFromLuaPutsTheDialogOnTheUICanvasWithVersionAndServer()
        {
            using (LuaEnv lua = XLuaManager.Instance.GetLuaEnv())
                m_dialog = (GameObject)lua.DoString("return CS.RedeemCodeManager.Show(false)")[0];
            Assert.Same(ThingManager.Instance.transform, m_dialog.transform.parent);
            Assert.Equal(Application.version, Find("Top/VersionLabel").GetComponent<Text>().text);
            // The label is built from the current server entry's number and name.
            Assert.Equal("1服（Panda）", Find("Bottom/ServerInfo/Label").GetComponent<Text>().text);
        }

        [Fact]
        public void SubmittedCodeIsSentAsMenuInputAndRedeemedIntoTheList()
        {
            // Records every MENU_INPUT event; exactly one is expected, and its only game object
            // must be the TMP input field.
            var events = new List<ADEvent>();
            EventDispatcher.AddEventListener(ADEvents.MENU_INPUT, events.Add);
            m_dialog = RedeemCodeManager.Show(false);
            // The padded code shows in the list as plain GIFT100, so surrounding spaces are
            // trimmed.
            Submit(" GIFT100 ");
            Assert.Equal(new[] { "GIFT100 兑换成功 +100" }, Items());
            Assert.Same(Find("Top/inputField").GetComponent<TMP_InputField>(), Assert.Single(events).gos.Single());
        }

        [Fact]
        public void BackButtonClosesTheDialogAndCallsBackZero()
        {
            // calls records each value passed to the close callback; the back button must pass 0
            // exactly once.
            var calls = new List<int>();
            m_dialog = RedeemCodeManager.Show(false, calls.Add);
            Click(Find("BackBtn"));
            Assert.False(m_dialog.activeSelf);
            Assert.Equal(new[] { 0 }, calls);
        }

        [Fact]
        public void PanelShowsLoadingThenCongratulationAndGivesTheReward()
        {
            // The panel is built from bare objects, one for each reference RedeemCodeScript uses,
            // so its logic runs without a prefab.
            var panel = new GameObject("RedeemPanel", typeof(RectTransform));
            var script = panel.AddComponent<RedeemCodeScript>();
            // Creates an object with component T, parents it without changing its local values to
            // the panel or to the given parent, and returns the component.
            T Part<T>(string name, GameObject parent = null) where T : Component
            {
                var go = new GameObject(name, typeof(T));
                go.transform.SetParent((parent ?? panel).transform, false);
                return go.GetComponent<T>();
            }
            script.inputBar = Part<InputField>("Input");
            script.titleText = Part<Text>("Title");
            script.titleText.rectTransform.anchoredPosition = new Vector2(0, 300);
            script.loadingAnim = Part<SkeletonGraphic>("Loading");
            script.congratContainer = Part<RawImage>("Congrat");
            script.congratImg = Part<RawImage>("Reward", script.congratContainer.gameObject);
            script.submitBtn = Part<Image>("Submit");
            script.btnText = Part<Text>("Label", script.submitBtn.gameObject);
            script.enableSprite = new Sprite();
            script.disableSprite = new Sprite();
            var rewards = new List<int>();
            script.onRedeemUsed = rewards.Add;
            // Shows the panel under ThingManager's transform; the Step lets it run a frame before
            // any input.
            script.Show(true, ThingManager.Instance.transform);
            EngineHost.Step();

            script.inputBar.text = "GIFT100";
            Click(script.submitBtn.gameObject);
            // Right after the click, before any reply, the panel is waiting: the loading animation
            // is on and the button shows the disabled sprite.
            Assert.True(script.loadingAnim.gameObject.activeSelf);
            Assert.Same(script.disableSprite, script.submitBtn.sprite);
            // onRedeemUsed fires with the reward when the server accepts the code, so waiting on
            // it covers the network round trip.
            Until(() => rewards.Count > 0);
            Assert.Equal(new[] { 100 }, rewards);
            Assert.True(script.congratContainer.gameObject.activeInHierarchy && script.congratImg.gameObject.activeInHierarchy);
            Assert.False(script.loadingAnim.gameObject.activeSelf);
            Assert.Same(script.enableSprite, script.submitBtn.sprite);

            // The same code a second time: the refusal shows in the title, and onRedeemUsed is not
            // called again, so rewards still holds only 100.
            Click(script.submitBtn.gameObject);
            Until(() => script.titleText.text != "");
            Assert.Equal("兑换码已使用", script.titleText.text);
            Assert.Single(rewards);
        }

        [Fact]
        public void EmptyCodeIsRefusedInPlace()
        {
            m_dialog = RedeemCodeManager.Show(false);
            // Whitespace only counts as empty. Items is read right after Click with no Until, so
            // the line must appear within the click's two frames.
            Find("Top/inputField").GetComponent<TMP_InputField>().text = "  ";
            Click(Find("Top/RedeemCode"));
            // Lines are the trimmed code, a space, then the message; the code here is empty, so
            // the line starts with the space.
            Assert.Equal(new[] { " 请输入兑换码" }, Items());
        }

        [Fact]
        public void UsedAndUnknownCodesAreRefusedWithTheirReasons()
        {
            m_dialog = RedeemCodeManager.Show(false);
            // Each Submit waits for its own line, so the list reads top to bottom in submission
            // order: accepted, then used, then unknown.
            Submit("GIFT100");
            Submit("GIFT100");
            Submit("NOPE");
            Assert.Equal(new[] { "GIFT100 兑换成功 +100", "GIFT100 兑换码已使用", "NOPE 兑换码不存在" }, Items());
        }

        [Fact]
        public void UnreachableServerIsReported()
        {
            // A new free port with no listener behind it, so the request cannot connect and the
            // network failure line is shown.
            GameServerInfoCenter.currentServerInfo.url = "http://127.0.0.1:" + FreePort() + "/";
            m_dialog = RedeemCodeManager.Show(false);
            Submit("GIFT100");
            Assert.Equal(new[] { "GIFT100 网络连接失败，请稍后再试" }, Items());
        }

        [Fact]
        public void SecondShowClosesAndDestroysTheFirst()
        {
            var calls = new List<int>();
            // Only the first dialog has a callback; showing the second must close the first at
            // once and call that callback with 0.
            GameObject first = RedeemCodeManager.Show(false, calls.Add);
            m_dialog = RedeemCodeManager.Show(false);
            Assert.False(first.activeSelf);
            Assert.True(m_dialog.activeSelf);
            Assert.Equal(new[] { 0 }, calls);
            // Unity destroys objects at the end of a frame; after this Step, the overloaded == on
            // UnityEngine.Object reports the destroyed first dialog as null.
            EngineHost.Step();
            Assert.True(first == null);
        }

        [Theory]
        [InlineData(2480, 1536, true, false)]
        [InlineData(2480, 1754, false, true)]
        [InlineData(2732, 2100, true, false)]
        [InlineData(2249, 1536, true, false)]
        [InlineData(3200, 1700, true, false)]
        [InlineData(2048, 1536, false, false)]
        public void TopOrBottomIsStretchedByCanvasSize(int width, int height, bool top, bool bottom)
        {
            EngineHost.SetScreen(width, height);
            EngineHost.Step();
            m_dialog = RedeemCodeManager.Show(false);
            var topRect = (RectTransform)Find("Top").transform;
            // Stretched, Top has zero horizontal offsets and its input field sits at x -300;
            // otherwise Top is inset 240 on each side and the field sits at 150.
            Assert.Equal(top ? Vector2.zero : new Vector2(240, -240), new Vector2(topRect.offsetMin.x, topRect.offsetMax.x));
            Assert.Equal(top ? -300f : 150f, ((RectTransform)Find("Top/inputField").transform).anchoredPosition.x);
            var bottomRect = (RectTransform)Find("Bottom").transform;
            Assert.Equal(bottom ? 0f : 240f, bottomRect.offsetMin.x);
            // Top keeps its height at the dialog's top edge; Bottom stands inside the dialog with a positive height.
            Rect dialog = ((RectTransform)m_dialog.transform).rect;
            // In every row Top stays 400 high, and its top edge, local y plus rect yMax, meets the
            // dialog's top; the tuple compares both values together.
            Assert.Equal((400f, dialog.yMax), (topRect.rect.height, topRect.localPosition.y + topRect.rect.yMax));
            Assert.True(bottomRect.rect.height > 0 && bottomRect.localPosition.y + bottomRect.rect.yMin >= dialog.yMin
                && bottomRect.localPosition.y + bottomRect.rect.yMax <= dialog.yMax, $"Bottom {bottomRect.rect} at {bottomRect.localPosition}");
        }
    }
}
