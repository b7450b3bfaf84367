/*
 * Tests for GroupDynamicSelectScroll that drive it through its public calls, simulated touches and
 * stepped engine frames, checking card contents, strip position, card scale, callbacks and the
 * choice between the upper and lower group. The constructor resets the class's static selection
 * and adds the panda's marker objects. Each test then calls Make, which loads ten card configs and
 * builds the strip, the two groups, the home button and the panda, then steps a frame. The
 * assertions read the strip through the base class's Cards, CardGo and LayerX.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using GroupType = GroupDynamicSelectScroll.GroupSelectType;

namespace Game.Tests
{
    /// <summary>
    /// The canvas is the game's GameUI with the panda's markers; the upper group sits left of the centre (screen x 560),
    /// the lower one right of it (1360), the home button top left (110, 990), the opened group's panda at (1660, 990).
    /// </summary>
    public class GroupDynamicSelectScrollTests : StripWorld
    {
        /// <summary>
        /// The objects Make creates, kept so tests can tap at them, check whether they are shown
        /// and check which group the panda is parented to.
        /// </summary>
        GameObject Upper, Lower, Home, Panda;

        /// <summary>
        /// xUnit builds a new instance for every test, so this reset runs before each one.
        /// </summary>
        public GroupDynamicSelectScrollTests()
        {
            // The chosen group and its centre cards are static: each test starts as a fresh game does.
            const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Static;
            // Upper here makes StartGroupState centre item002 without a tap (the last test), so
            // None is needed for tests that start with no group open.
            typeof(GroupDynamicSelectScroll).GetField("sGroupSelectType", F).SetValue(null, GroupType.None);
            // The centre-card name is static like the group choice, so it is put back to item001
            // for every test.
            typeof(GroupDynamicSelectScroll).GetField("sUpperMidItemName", F).SetValue(null, "item001");
            Canvas.gameObject.name = "GameUI";
            // The canvas name matters: the Lua check in the group test finds the strip at
            // 'GameUI/SelectScroll'.
            Ui("PandaUpperPos", Canvas, 10, 10, 0, 300);
            Ui("PandaLowerPos", Canvas, 10, 10, 0, 300);
            // Canvas-local (700, 450) lands at screen (1660, 990) with the centre at (960, 540),
            // which is where the group test taps the panda.
            Ui("PandaOpenGroupPos", Canvas, 10, 10, 700, 450);
            Ui("PandaOpenGroupLayer", Canvas, 10, 10);
        }

        /// <summary>
        /// end sets IsHaveEndType, so false gives the wrapping strip. build false returns a strip
        /// with no cards, which the first test checks before building it.
        /// </summary>
        GroupDynamicSelectScroll Make(bool end = true, bool build = true)
        {
            // The test asserts item002 has lockType 1, so index 2 maps to item002 and every other
            // card has no lock field.
            Data(10, extra: i => i == 2 ? ",\"lockType\":1" : "");
            NewStrip();
            Upper = Group("group_upper", -400);
            Lower = Group("group_lower", 400);
            // Local (-850, 450) is screen (110, 990), the point tapped to close an open group.
            Home = Ui("home", Canvas, 100, 100, -850, 450);
            Home.AddComponent<Image>();
            Panda = Ui("panda", Canvas, 200, 200, 700, 300);
            // The Event child carries the Image, which gives the panda an area that can be hit.
            Ui("Event", Panda.transform, 200, 200).AddComponent<Image>();
            // Four clips of 0.5 s each, so the panda's animator has those names and lengths to
            // play.
            Panda.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController
            {
                animationClips = new[] { "idle", "spareidle1", "spareidle3", "clap" }.Select(n => new AnimationClip { name = n, length = 0.5f }).ToArray()
            };
            var s = Strip.AddComponent<GroupDynamicSelectScroll>();
            (s.ItemPrefabGo, s.ItemMoreGamePrefabGo, s.UpperGo, s.LowerGo, s.GroupHomeButtonGo, s.PandaGo) = (Card(), Card("more"), Upper, Lower, Home, Panda);
            s.GroupSkSelectPromptAniName = "select";
            s.IsHaveEndType = end;
            Strip.SetActive(true);
            // One frame runs before the build so the component's start-up happens on an active
            // object.
            EngineHost.Step();
            if (build)
            {
                // Size updating is switched on before ShowAutoMoveAniEndItem creates the cards;
                // the drag test shows a strip without this build ignores touches.
                s.SetIsUpdateItemSize(true);
                s.ShowAutoMoveAniEndItem();
            }
            return s;
        }

        /// <summary>
        /// x is canvas-local, so -400 puts the group at screen x 560 and 400 at 1360. The skeleton
        /// gets the "select" prompt (0.5 s) and the "aniIdle" loop (1 s) that Playing reports.
        /// </summary>
        GameObject Group(string name, float x)
        {
            var g = Ui(name, Canvas, 300, 300, x);
            var sk = g.AddComponent<SkeletonGraphic>();
            sk.SkeletonData.Animations.Add(new Spine.Animation("select", 0.5f));
            sk.SkeletonData.Animations.Add(new Spine.Animation("aniIdle", 1f));
            return g;
        }

        /// <summary>
        /// Name of the animation on track 0 of the group's skeleton.
        /// </summary>
        static string Playing(GameObject group) => group.GetComponentInChildren<SkeletonGraphic>().AnimationState.GetCurrent(0).Animation.Name;

        [Fact]
        public void CardsAreBuiltOnDemandWithTheirConfigAndTheLockShowsUntilThePurchase()
        {
            // With the AUDIT channel and a moreGame001 entry placed first in the Lua data, the
            // built strip still lists only item001 to item007.
            WJUtils.sChannelName = "AUDIT";
            var s = Make(build: false);
            Lua.DoString("DataManagerMainSceneSelectItem = [[{\"key\":\"moreGame001\"},]] .. DataManagerMainSceneSelectItem");
            Assert.Empty(Cards());
            // Only this call creates the cards: Make(build: false) left the strip empty.
            s.ShowAutoMoveAniEndItem();

            Assert.Equal(Enumerable.Range(1, 7).Select(i => $"item{i:000}"), Cards());
            Assert.Equal(-500f, LayerX);
            var config = CardGo("item002").GetComponent<MainSceneItemConfig>().itemConfig;
            Assert.Equal(("item002", 1, "item002"), (config.key, config.lockType, CardGo("item002").transform.Find("itemPic").GetComponent<DynamicAsset>().assetData.name));
            Assert.True(CardGo("item002").transform.Find("lock").gameObject.activeSelf);
            Assert.False(CardGo("item001").transform.Find("lock").gameObject.activeSelf);

            // After the product is added, rebuilding hides item002's lock.
            WJUtils.sPurchasedProducts.Add("lb20200507kagetall");
            s.ShowAutoMoveAniEndItem();
            Assert.False(CardGo("item002").transform.Find("lock").gameObject.activeSelf);
        }

        [Fact]
        public void ADragMovesTheStripOnlyOnceItHasCardsAndTheReleaseCentresTheNearest()
        {
            var s = Make(build: false);
            var log = new List<string>();
            s.SetItemOnTouchBeginCallback((g, d) => log.Add("begin"));
            s.SetItemOnTouchEndCallback((g, d) => log.Add("end"));
            s.SetPlayItemSkAniCallback((g, d) => log.Add("hint " + g.transform.parent.name));
            // Drag before the build: no callback fires.
            Drag(960, true, -100);
            Assert.Empty(log);

            s.SetIsUpdateItemSize(true);
            s.ShowAutoMoveAniEndItem();
            // Moves of -40 and -10 take the layer from -500 to -550, which puts item003 at the
            // centre.
            Drag(960, false, -40, -10);
            Assert.Equal(-550f, LayerX);
            Assert.Same(CardGo("item003"), s.GetScreenMidItemGo());
            // The expected scale is about 0.633: (4.1 + 0.55 × 4.1 / 4.6) / 5 ≈ 0.918, times 0.4 ≈
            // 0.367, taken from 1.
            Assert.Equal(1 - 0.4f * (4.1f + 0.55f * 4.1f / 4.6f) / 5, CardGo("item004").transform.localScale.x, 3);
            Release();
            // 0.35 s is enough for the release to settle back at -500. The log shows begin, end,
            // then the hint for the card named by its parent.
            EngineHost.Run(0.35f);
            Assert.Equal(-500f, LayerX);
            Assert.Equal(new[] { "begin", "end", "hint item003" }, log);
        }

        [Fact]
        public void PastEitherEndTheStripStopsAtTheBorderAndSpringsBack()
        {
            var s = Make();
            // The inherited check gets a way to centre a card by name on this strip.
            SpringsBackAtBothEnds(name => s.ShowGameObjectToScreenCenterByName(name));
        }

        [Fact]
        public void EndlessCardsLeavingAnEdgeComeBackAtTheOtherWithTheNextConfig()
        {
            Make(end: false);
            // Four moves of 200 to the right. item006 to item008 leave, and item009 and item010
            // take their place on the left, item009 at saved local x -880.
            Drag(960, false, 200, 200, 200, 200);
            Assert.Equal(new[] { "item001", "item002", "item003", "item004", "item005", "item009", "item010" }, Cards());
            Assert.Equal(-880f, CardGo("item009").GetComponent<GameObjectInfo>().GetSavedLocalPos().x);
            // Moving 1600 back leaves item002 to item008: cards wrap again the other way.
            MoveBy(-200, -200, -200, -200, -200, -200, -200, -200);
            Assert.Equal(Enumerable.Range(2, 7).Select(i => $"item{i:000}"), Cards());
        }

        [Fact]
        public void CodeMovesTheStripToACardOrAnEndCountingFromOne()
        {
            var s = Make();
            int done = 0;
            // A 0.5 s move stopped at 0.25 s never calls its done callback, even after more
            // frames.
            s.ShowGameObjectToScreenCenterByName("item005", 0.5f, 0, false, () => done++);
            EngineHost.Run(0.25f);
            s.StopAutoMoveAni();
            EngineHost.Run(0.5f);
            Assert.Equal(0, done);
            s.ShowAutoMoveAniWithFirstShowAni(() => done++);
            EngineHost.Run(1.2f);
            // The start move ends within 1.2 s at layer -500 and calls back exactly once.
            Assert.Equal((-500f, 1), (LayerX, done));

            s.ShowMapLeftPos();
            Assert.Same(CardGo("item001"), s.GetScreenMidItemGo());
            s.ShowMapRightPos();
            Assert.Same(CardGo("item007"), s.GetScreenMidItemGo());
            // An unknown name keeps all seven cards and leaves the layer at -960, the position
            // ShowMapRightPos gave it.
            s.ShowGameObjectToScreenCenterByName("nothing");
            Assert.Equal((7, -960f), (Cards().Length, LayerX));

            s = Make(build: false);
            // With ten configs, -1 centres item010, the last one.
            s.AutoMoveAniStartNum = -1;
            s.ShowAutoMoveAniStartItem();
            Assert.Same(CardGo("item010"), s.GetScreenMidItemGo());
        }

        [Fact]
        public void AGroupOpensIntoTheStripAndTheHomeButtonClosesIt()
        {
            var s = Make(build: false);
            var log = new List<string>();
            Vector3 landed = Vector3.one;
            s.SetGroupClickAniEndCallback((g, d) => { log.Add("opened " + g.name); landed = CardGo("item001").transform.localPosition; });
            s.SetItemOnSingleClickCallback((g, d) => log.Add("tap " + g.name));
            s.SetPandaOnSingleClickCallback(() => log.Add("panda"));
            s.StartGroupState();
            s.PlayGroupShowAni();
            EngineHost.Run(2f);
            // Screen x 560 is the upper group.
            Tap(560);
            EngineHost.Run(1.4f);

            Assert.Equal(new[] { "opened group_upper" }, log);
            // The open callback sees item001 at local -420 while the layer sits at 420, so item001
            // is at the screen centre.
            Assert.Equal(new Vector3(-420, 0, 0), landed);
            Assert.Equal((GroupType.Upper, 420f), (s.GetSelectGroupType(), LayerX));
            // The same state read through the Lua binding: the Upper comparison and converting the
            // name "Lower" to the enum value.
            Assert.Equal(new object[] { true, GroupType.Lower },
                Lua.DoString(@"local T = CS.GroupDynamicSelectScroll.GroupSelectType
                    local strip = CS.UnityEngine.GameObject.Find('GameUI/SelectScroll'):GetComponent(typeof(CS.GroupDynamicSelectScroll))
                    return strip:GetSelectGroupType() == T.Upper, T.__CastFrom('Lower')"));
            Assert.False(Upper.activeSelf || Lower.activeSelf);

            // Cards are 460 apart (item001 at -420, item002 at 40), so with the layer at 420
            // item002 sits at screen 1420.
            Tap(1420);
            Tap(1660, 990);
            // Two panda taps log "panda" only once.
            Tap(1660, 990);
            // The drag adds nothing to the log because no touch callbacks are set in this test.
            Drag(960, true, -460, -1);
            EngineHost.Run(0.5f);
            Assert.Equal(new[] { "opened group_upper", "tap item002", "panda" }, log);
            // The home button closes the group: no type, layer 0, no cards, and both groups shown
            // again.
            Tap(110, 990);
            EngineHost.Run(0.7f);
            Assert.Equal((GroupType.None, 0f), (s.GetSelectGroupType(), LayerX));
            Assert.Empty(Cards());
            Assert.True(Upper.activeSelf && Lower.activeSelf);

            s = Make(build: false);
            // A group already stored in the static field opens directly on StartGroupState.
            typeof(GroupDynamicSelectScroll).GetField("sGroupSelectType", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, GroupType.Upper);
            s.StartGroupState();
            Assert.Same(CardGo("item002"), s.GetScreenMidItemGo());
        }

        [Fact]
        public void WithNoGroupChosenThePromptAndThePandaVisitEachGroupInTurn()
        {
            var s = Make(build: false);
            var log = new List<string>();
            s.SetGroupGoIdleJumpAniCallback(g => log.Add(g.name));
            s.StartGroupState();
            s.PlayGroupShowAni();
            // After 1 s only the upper group has had its idle-jump callback. It plays "select" and
            // holds the panda as a child.
            EngineHost.Run(1f);
            Assert.Equal(new[] { "group_upper" }, log);
            Assert.Equal("select", Playing(Upper));
            Assert.Same(Upper.transform, Panda.transform.parent);
            // One more second and the upper group is back on "aniIdle" with the panda still shown.
            EngineHost.Run(1f);
            Assert.Equal("aniIdle", Playing(Upper));
            Assert.True(Panda.activeSelf);
            // By 6.2 s in total, the prompt and the panda have moved on to the lower group.
            EngineHost.Run(4.2f);
            Assert.Equal(new[] { "group_upper", "group_lower" }, log);
            Assert.Same(Lower.transform, Panda.transform.parent);
        }
    }
}
