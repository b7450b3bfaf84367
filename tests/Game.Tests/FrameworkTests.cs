/*
 * Calls game types from Lua through an XLua environment, much as scripts do, and compares what
 * DoString returns. The tests cover app event delegates, info classes, the asset bundle manager,
 * the daily bonus screen, enum casts, extension methods and DecClickAni. Lua integers come back as
 * long and floats as double. xUnit builds a new instance for each test, so each test gets its own
 * LuaEnv, which Dispose releases.
 */
using System;
using AssetBundleBrowser.AssetBundlePacker;
using TORVILOR;
using UnityEngine;
using UnityEngine.EventSystems;
using XLua;
using Xunit;

namespace Game.Tests
{
    /// <summary>The framework types as Lua reaches them through their wraps.</summary>
    public class FrameworkTests : World
    {
        /// <summary>
        /// Creates mgr from AssetBundleBaseGameManager closed over AssetBundleManager; each test
        /// appends its own Lua after this prefix.
        /// </summary>
        const string Manager = "local M = CS.AssetBundleBrowser.AssetBundlePacker local mgr = M.AssetBundleBaseGameManager(M.AssetBundleManager)() ";
        const string Brush = "Contents/P002_Pizza/UI/Texture/Brush.png";
        readonly LuaEnv lua = XLuaManager.Instance.GetLuaEnv();

        public override void Dispose()
        {
            lua.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Press and release happen on separate frames so the UI sees a pointer down and then up.
        /// </summary>
        static void Tap(Vector3 p)
        {
            EngineHost.PressPointer(p.x, p.y);
            EngineHost.Step();
            EngineHost.ReleasePointer(p.x, p.y);
            EngineHost.Step();
        }

        [Fact]
        public void ApplicationEventsReachTheLuaHandlersUntilRemoved()
        {
            // "+" adds a handler and "-" removes it. Native_Callback("Open") reaches the more-game
            // handlers. After the background handler is removed, the second background event logs
            // nothing.
            object[] r = lua.DoString(@"local app = CS.UnityEngine.GameObject('App'):AddComponent(typeof(CS.WJApplication))
                local log = {}
                local function background() log[#log + 1] = 'background' end
                app:onApplicationDidEnterBackground('+', background)
                app:onApplicationWillEnterForeground('+', function() log[#log + 1] = 'foreground' end)
                app:onMoreGameEventCallback('+', function(e) log[#log + 1] = tostring(e) end)
                app:ApplicationDidEnterBackground()
                app:ApplicationWillEnterForeground()
                app:OnMoreGameEvent(CS.WJApplication.MoreGameEvent.Close)
                app:Native_Callback('Open')
                app:onApplicationDidEnterBackground('-', background)
                app:Native_Callback('ApplicationDidEnterBackground')
                return CS.WJApplication.AppInstance == app, table.concat(log, ' ')");
            Assert.Equal(new object[] { true, "background foreground Close Open" }, r);
        }

        [Fact]
        public void EffectInfoAndAppResInfoKeepWhatLuaSets()
        {
            object[] r = lua.DoString(@"local source = CS.UnityEngine.GameObject('Sound'):AddComponent(typeof(CS.UnityEngine.AudioSource))
                local e = CS.WJSound2D.PlayingEffectInfo(source, 1.5, true, 7)
                e.IsPause = true
                local blank = CS.WJSound2D.PlayingEffectInfo()
                info = CS.MainApp.AppResInfo()
                info.version, info.purchase_type, info.showName = 9007199254740993, 2, 'Pizza'
                info.icon = CS.MainApp.IconInfo()
                return e.Source == source, e.StartTime, e.IsInPool, e.KeyEffectId, e.IsPause, blank.Source, blank.KeyEffectId, info.version, info.purchase_type");
            // 9007199254740993 is 2^53 + 1, so getting it back exactly shows version stays a
            // 64-bit integer and is not rounded through a double.
            Assert.Equal(new object[] { true, 1.5, true, 7L, true, null, 0L, 9007199254740993L, 2L }, r);
            // The Lua global is read back into C# as an AppResInfo, which must keep the values Lua
            // set.
            var info = lua.Global.Get<MainApp.AppResInfo>("info");
            Assert.Equal(("Pizza", 9007199254740993L, true), (info.showName, info.version, info.icon != null));
        }

        [Fact]
        public void AssetManagerAnswersFromItsManifestAndLoadsAnAssetAndAScene()
        {
            object[] r = lua.DoString(Manager + @"local ready = mgr:WaitForLaunch()
                local texture = mgr:LoadAsset(typeof(CS.UnityEngine.Texture2D), '" + Brush + @"')
                local request = mgr:LoadAssetAsync(typeof(CS.UnityEngine.Texture2D), '" + Brush + @"')
                local op = mgr:LoadSceneAsync('P002_Pizza')
                local before = CS.UnityEngine.SceneManagement.SceneManager.GetActiveScene().name
                CS.UnityEngine.EngineHost.Step()
                M.AssetBundleManager.Instance:WaitForLaunch()
                local Base = M.AssetBundleBaseGameManager(M.AssetBundleManager)
                return ready, mgr.Version, mgr:HasAsset('" + Brush + @"'), mgr:CheckIsSceneReady('P002_Pizza'),
                    mgr:FindAssetBundleNameByScene('P002_Pizza'), mgr:FindAllAssetBundleNameByAsset('" + Brush + @"')[0],
                    mgr:FindAllAssetNames('p006_biscuits/UI/Texture/Brush').Length, mgr:FindAllAssetBundleFilesNameByPackage('P006_Biscuits')[0],
                    texture.name, request.asset == texture, before, op.isDone, CS.UnityEngine.SceneManagement.SceneManager.GetActiveScene().name,
                    Base.ShouldFallbackFromMain('P006_Biscuits', 'contents/p002_pizza'), Base.ShouldFallbackFromMain('P002_Pizza', 'contents/p002_pizza')");
            // request.asset does not equal texture, and the active scene name is nil until a step
            // lets the scene load. ShouldFallbackFromMain is true for a package other than the
            // bundle's and false for its own.
            Assert.Equal(new object[] { true, 1L, true, true, "contents/p002_pizza", "contents/p002_pizza", 3L, "contents/p006_biscuits",
                "Brush", false, null, true, "P002_Pizza", true, false }, r);
        }

        [Fact]
        public void AssetManagerAnswersNothingBeforeItsLaunchAndForWhatItsManifestLacks()
        {
            // Replace makes mgr global, like T, so the second DoString can still reach it.
            object[] before = lua.DoString(Manager.Replace("local mgr", "mgr") + @"T = typeof(CS.UnityEngine.Texture2D)
                return mgr.IsReady, mgr:HasAsset('" + Brush + @"'), mgr:IsExist('P002_Pizza'), mgr:LoadAsset(T, '" + Brush + @"'),
                    mgr:LoadSceneAsync('P002_Pizza'), mgr:FindAllAssetNames('').Length, mgr:FindAllAssetBundleFilesNameByPackage('P002_Pizza').Count");
            // Before WaitForLaunch every query answers false, null or empty.
            Assert.Equal(new object[] { false, false, false, null, null, 0L, 0L }, before);
            object[] r = lua.DoString(@"mgr:WaitForLaunch()
                return mgr:IsExist('P002_Pizza'), mgr:HasAsset('Contents/None.png'), mgr:IsAssetExist('Contents/None.png'),
                    mgr:LoadAsset(T, 'Contents/None.png'), mgr:LoadAssetAsync(T, 'Contents/None.png'), mgr:LoadAsset(typeof(CS.UnityEngine.GameObject), '" + Brush + @"'),
                    mgr:LoadSceneAsync('None'), mgr:FindAssetBundleNameByScene('None'), mgr:FindAllAssetBundleFilesNameByPackage('None').Count, mgr.IsFailed");
            // After launch, an unknown asset, a GameObject request for a texture path and an
            // unknown scene all give null, and none of them sets IsFailed.
            Assert.Equal(new object[] { true, false, false, null, null, null, null, null, 0L, false }, r);
        }

        /// <summary>
        /// received is created only if absent, so taps collect across TapDay calls. created records
        /// how many children the screen built, and shown is set by the show callback.
        /// </summary>
        const string ShowBonus = @"received = received or {}
            local texture = CS.AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePath('" + Brush + @"')
            screen = CS.DailyBonusManager.Show({ texture }, { texture, texture }, { 101, 102, 103 }, nil, function(rt) created = rt.childCount end,
                function(day, item) received[#received + 1] = day .. ':' .. item end, true, function() shown = true end, nil)";

        /// <summary>Opens the bonus screen, waits for its show tween, taps the day's cell, and gives what Lua received and the marks shown.</summary>
        string TapDay(int day)
        {
            lua.DoString(ShowBonus);
            EngineHost.Run(0.5f);
            var screen = lua.Global.Get<Component>("screen").transform;
            Tap(screen.Find("Day" + day).position);
            // For each of Day1 to Day3, marks gets the day's number if its Received child is
            // active, otherwise "-".
            object[] r = lua.DoString("local marks = '' for i = 1, 3 do marks = marks .. (screen.transform:Find('Day' .. i .. '/Received').gameObject.activeSelf and i or '-') end " +
                "return table.concat(received, ' '), marks, created, shown");
            // The screen is destroyed so the next TapDay builds a fresh one.
            UnityEngine.Object.Destroy(screen.gameObject);
            return string.Join("|", r);
        }

        [Fact]
        public void DailyBonusGivesTodaysItemForATapOnTodaysCell()
        {
            new GameObject("EventSystem", typeof(EventSystem));
            // On a first visit, tapping day 2 gives nothing and marks nothing, while the screen
            // still builds 3 cells and reports shown.
            Assert.Equal("|---|3|True", TapDay(2));
            Assert.Equal("1:101|1--|3|True", TapDay(1));
            // One day is now recorded as received.
            Assert.Equal(1, PlayerPrefs.GetInt(TORVILOR.MODULE.DailyBonus.DailyBonusMainScript.RECEIVED_DAYS_KEY));
        }

        [Fact]
        public void DailyBonusGivesNothingForASecondTapOnTheSameDayButTheNextDayGoesOn()
        {
            new GameObject("EventSystem", typeof(EventSystem));
            TapDay(1);
            Assert.Equal("1:101|1--|3|True", TapDay(1));
            Assert.Equal("1:101|1--|3|True", TapDay(2));
            // Moving the last receive date back one day, stored as an eight-digit yyyyMMdd number,
            // opens day 2, which then gives item 102.
            PlayerPrefs.SetInt(TORVILOR.MODULE.DailyBonus.DailyBonusMainScript.LAST_RECEIVE_DATE_KEY, int.Parse(DateTime.Now.AddDays(-1).ToString("yyyyMMdd")));
            Assert.Equal("1:101 2:102|12-|3|True", TapDay(2));
        }

        [Fact]
        public void EnumsAreReadFromLuaByNameAndCast()
        {
            // __CastFrom turns a name or a number into an enum value; 8 maps to Side.Center. pcall
            // on a static class fails with a no-constructor message.
            object[] r = lua.DoString(@"return CS.TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_PICTURE, CS.TORVILOR.RenveVanHelper.ADS_FAILED.__CastFrom('Cooldown'),
                CS.UGUIAnchorFitNotchScreen.Side.__CastFrom(8), CS.WJUtils.ChartboostLocation.HomeScreen, CS.WJUtils.ReviewStatus.__CastFrom('InReview'),
                CS.AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState.DownloadManifeset, pcall(CS.DG.Tweening.TweenSettingsExtensions)");
            Assert.Equal(new object[] { WJAdUtils.ChartboostLevel.LEVEL_PICTURE, RenveVanHelper.ADS_FAILED.Cooldown, UGUIAnchorFitNotchScreen.Side.Center,
                WJUtils.ChartboostLocation.HomeScreen, WJUtils.ReviewStatus.InReview, GameDownloader.emState.DownloadManifeset,
                false, "DG.Tweening.TweenSettingsExtensions does not have a constructor!" }, r);
        }

        [Fact]
        public void ExtensionMethodsOfTheMapAreCalledOnObjects()
        {
            object[] r = lua.DoString(@"local texture = CS.AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePath('" + Brush + @"')
                local list = CS.System.Collections.Generic.List(CS.UnityEngine.Object)()
                list:Add(texture) list:Add(CS.UnityEngine.GameObject('Panel'))
                local textures = list:ToTextureArray()
                local cut = texture:CreateTextureFromAtlas(CS.UnityEngine.Rect(0, 0, 2, 2), 4, 3)
                group = CS.UnityEngine.GameObject('Group'):AddComponent(typeof(CS.UnityEngine.CanvasGroup))
                group:DOFade(0, 1)
                return textures.Length, textures[0] == texture, textures[1], cut.width, cut.height, texture:BestFit(100, 50, 5, false),
                    CS.ContainerCoreMain.Extensions.FindByHierarchyPath('Group') == group.transform");
            // ToTextureArray gives null for the GameObject, and the atlas cut takes the requested
            // size of 4 by 3.
            Assert.Equal(new object[] { 2L, true, null, 4L, 3L, new Rect(34, 9, 32, 32), true }, r);
            EngineHost.Run(0.5f);
            // Halfway through the 1 s fade, alpha is 0.25 rather than 0.5, so the fade is not
            // linear in time.
            Assert.Equal(0.25f, lua.Global.Get<CanvasGroup>("group").alpha, 3);
        }

        [Fact]
        public void DecorationTapAndClipEndReachLuaThroughDecClickAni()
        {
            new GameObject("EventSystem", typeof(EventSystem));
            var canvas = new GameObject("Canvas", typeof(Canvas), typeof(UnityEngine.UI.GraphicRaycaster));
            var tree = new GameObject("Tree", typeof(RectTransform), typeof(UnityEngine.UI.Image));
            tree.transform.SetParent(canvas.transform, false);
            // The clip lasts 0.5 s, so the 0.6 s run passes its end and the completion callback
            // fires.
            tree.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { length = 0.5f } } };
            tree.AddComponent<DecClickAni>();
            lua.DoString(@"log = {}
                tree = CS.UnityEngine.GameObject.Find('Canvas/Tree'):GetComponent(typeof(CS.DecClickAni))
                done = function() log[#log + 1] = 'done' end
                tree:SetDecClickCallback(function(go) log[#log + 1] = go.name end)
                CS.DecClickAni.OnAniCompleteCallback('+', done)");
            try
            {
                EngineHost.Step();
                // The tap must land on Tree, since the click callback logs that object's name.
                Tap(new Vector3(1024, 768));
                EngineHost.Run(0.6f);
                Assert.Equal("Tree done", lua.DoString("return table.concat(log, ' ')")[0]);
            }
            finally
            {
                // OnAniCompleteCallback is static, so the Lua handler is removed in finally to
                // keep it out of later tests.
                lua.DoString("CS.DecClickAni.OnAniCompleteCallback('-', done) tree:SetDecClickCallback(nil)");
            }
        }
    }
}
