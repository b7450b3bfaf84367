/*
 * Builds a DynamicSelectScroll on a strip fed from the Lua item data, with one prefab for normal
 * cards and one for the more-game card. The tests check the card pool it keeps, how drags, taps
 * and code-driven moves shift the strip's layer, and how cards recycle at the edges. Make loads
 * the data, adds the component, activates the strip and steps one frame so start-up runs before
 * any assertion.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class DynamicSelectScrollTests : StripWorld
    {
        /// <summary>
        /// A count of 0 skips loading data so a test can set up its own Lua data first; end sets
        /// IsHaveEndType.
        /// </summary>
        DynamicSelectScroll Make(int count = 10, bool end = true)
        {
            if (count > 0) Data(count);
            var s = NewStrip().AddComponent<DynamicSelectScroll>();
            s.ItemPrefabGo = Card();
            s.ItemMoreGamePrefabGo = Card("more");
            s.IsHaveEndType = end;
            // The strip is activated only after the prefabs are set, so the pool is built from
            // them.
            Strip.SetActive(true);
            EngineHost.Step();
            return s;
        }

        /// <summary>
        /// Reads the x position the card recorded through GameObjectInfo rather than its current
        /// transform.
        /// </summary>
        float Saved(string name) => CardGo(name).GetComponent<GameObjectInfo>().GetSavedLocalPos().x;

        [Fact]
        public void StartBuildsAPoolOfCardsFromTheLuaData()
        {
            Make();

            // Ten items are loaded, but only seven cards are built.
            Assert.Equal(Enumerable.Range(1, 7).Select(i => $"item{i:000}"), Cards());
            // Cards sit 460 apart starting at -420: -420 + 460 = 40, 40 + 460 = 500, and so on.
            Assert.Equal(new[] { -420f, 40, 500, 960, 1420, 1880, 2340 }, Cards().Select(Saved));
            var pic = CardGo("item002").transform.Find("itemPic");
            Assert.Equal("item002", pic.GetComponent<DynamicAsset>().assetData.name);
            Assert.NotNull(pic.GetComponent<RawImage>().texture);
            Assert.Equal("item001", CardGo("item001").transform.Find("itemPic").GetComponent<DynamicAsset>().assetData.name);
            Assert.Equal(Vector3.one * 0.8f, pic.localScale);
        }

        [Fact]
        public void TheAuditChannelLeavesOutMoreGame()
        {
            Data(10);
            // Prepends a more-game entry to the Lua data string; Make(0) then leaves that data as
            // it is.
            Lua.DoString("DataManagerMainSceneSelectItem = [[{\"key\":\"moreGame001\"},]] .. DataManagerMainSceneSelectItem");
            Make(0);
            Assert.Contains("moreGame001", Cards());
            // Under the AUDIT channel the more-game entry is left out and the seven item cards
            // remain.
            WJUtils.sChannelName = "AUDIT";
            Make(0);
            Assert.Equal(Enumerable.Range(1, 7).Select(i => $"item{i:000}"), Cards());
        }

        [Fact]
        public void ADragMovesTheStripAndTheReleaseCentresTheNearestCard()
        {
            var s = Make();
            s.ShowAutoMoveAniEndItem();
            var log = new List<string>();
            s.SetItemOnTouchBeginCallback((g, d) => log.Add("begin " + g.name));
            s.SetItemOnMovingCallback((g, d) => log.Add("move"));
            s.SetItemOnTouchEndCallback((g, d) => log.Add("end"));
            s.SetPlayItemSkAniCallback((g, d) => log.Add("hint " + g.transform.parent.name + "/" + g.name));
            DragCentresTheNextCard(log, -500f);
            Assert.Same(CardGo("item004"), s.GetScreenMidItemGo());
        }

        [Fact]
        public void PastEitherEndTheStripStopsAtTheBorderAndSpringsBack()
        {
            var s = Make();
            SpringsBackAtBothEnds(name => s.ShowGameObjectToScreenCenterByName(name));
        }

        [Fact]
        public void CardsLeavingAnEdgeComeBackAtTheOtherWithTheNextConfig()
        {
            Make();
            // Six steps of -200 move the strip 1200 to the left: item001 leaves the left edge and
            // item008 comes in at 2340 + 460 = 2800.
            Drag(960, false, -200, -200, -200, -200, -200, -200);
            Assert.Equal(Enumerable.Range(2, 7).Select(i => $"item{i:000}"), Cards());
            Assert.Equal(2800f, Saved("item008"));
            // Moving back by the same 1200 restores item001 through item007.
            MoveBy(200, 200, 200, 200, 200, 200);
            Release();
            Assert.Equal(Enumerable.Range(1, 7).Select(i => $"item{i:000}"), Cards());

            // Without the end type, dragging 600 to the right brings item010 and item009 in on the
            // left at -420 - 460 = -880 and -880 - 460 = -1340, in place of item006 and item007.
            Make(10, false);
            Drag(960, false, 200, 200, 200);
            EngineHost.Run(0.1f);
            Assert.Equal(new[] { "item001", "item002", "item003", "item004", "item005", "item009", "item010" }, Cards());
            Assert.Equal((-880f, -1340f), (Saved("item010"), Saved("item009")));
        }

        [Fact]
        public void TheCentreCardIsLargestAndItsNeighboursArePushedAside()
        {
            var s = Make();
            s.ShowAutoMoveAniEndItem();
            CentreCardIsLargest(-500f);
        }

        [Fact]
        public void CodeMovesTheStripToACardOrAnEndAndCanStopIt()
        {
            var s = Make();
            int done = 0;
            s.ShowGameObjectToScreenCenterByName("item005", 0.5f, 0, false, () => done++);
            EngineHost.Run(0.55f);
            // The layer ends at -1420, the negative of item005's saved x, and the completion
            // callback has run once.
            Assert.Equal((-1420f, 1), (LayerX, done));

            s.ShowGameObjectToScreenCenterByName("item002", 0.5f, 0, false, () => done++);
            EngineHost.Run(0.25f);
            // Stopping midway leaves the layer somewhere between the two cards, and that move's
            // callback never runs.
            s.StopAutoMoveAni();
            float stopped = LayerX;
            EngineHost.Run(0.5f);
            Assert.Equal((stopped, 1), (LayerX, done));
            Assert.InRange(stopped, -1400f, -500f);

            s.ShowAutoMoveAniWithFirstShowAni(() => done++);
            EngineHost.Run(1.2f);
            // The first-show animation finishes within 1.2 s at -500 and calls its own callback.
            Assert.Equal((-500f, 2), (LayerX, done));
        }

        [Fact]
        public void TheEndsAndAnUnknownNameCountCardsFromOne()
        {
            var s = Make();
            s.ShowMapLeftPos();
            // The left end puts the layer at 420, the negative of item001's saved -420; the right
            // end mirrors this with item007.
            Assert.Equal(420f, LayerX);
            Assert.Same(CardGo("item001"), s.GetScreenMidItemGo());
            s.ShowMapRightPos();
            Assert.Same(CardGo("item007"), s.GetScreenMidItemGo());
            Assert.Equal(-Saved("item007"), LayerX);

            // An unknown name changes neither the pool nor the centre card.
            s.ShowGameObjectToScreenCenterByName("nothing");
            Assert.Equal(7, Cards().Length);
            Assert.Same(CardGo("item007"), s.GetScreenMidItemGo());
        }

        [Fact]
        public void ATapReachesTheCallbackOnceAndAnIdleStripHintsAtItsCentreCard()
        {
            var s = Make();
            s.ShowAutoMoveAniEndItem();
            var log = new List<string>();
            s.SetItemOnSingleClickCallback((g, d) => log.Add("tap " + g.name));
            s.SetPlayItemSkAniCallback((g, d) => log.Add("hint " + g.transform.parent.name));
            TapCallsBackOnceAndIdleHints(log);
        }
    }
}
