/*
 * Tests SelectScroll, the horizontal card strip built from the Lua item data, with StripWorld's
 * scene and gesture helpers. Make writes ten item configs to Lua, creates the inactive strip with
 * an Image on it and a collider on its item layer, gives it the two card prefabs and activates it,
 * so the cards are built from the data in the next frame. Positions are read as the layer's local
 * x or as each card's saved local x.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Ten cards from x -1360 (a card width and half the screen left of the centre), 460 apart.</summary>
    public class SelectScrollTests : StripWorld
    {
        SelectScroll Make()
        {
            Data(10);
            NewStrip().AddComponent<Image>();
            Layer.AddComponent<BoxCollider2D>();
            var s = Strip.AddComponent<SelectScroll>();
            s.ItemPrefabGo = Card();
            s.ItemMoreGamePrefabGo = Card("more");
            Strip.SetActive(true);
            EngineHost.Step();
            return s;
        }

        /// <summary>
        /// Each built card carries a GameObjectInfo holding its starting local position.
        /// </summary>
        float Saved(string name) => CardGo(name).GetComponent<GameObjectInfo>().GetSavedLocalPos().x;

        [Fact]
        public void StartBuildsEveryCardAndFitsTheLayersColliderAroundThem()
        {
            var s = Make();

            Assert.Equal(Enumerable.Range(1, 10).Select(i => $"item{i:000}"), s.GetAllItemList().Select(g => g.name));
            // Card i, counted from 0, sits at -1360 + 460·i, so the tenth card is at 2780.
            Assert.Equal(Enumerable.Range(0, 10).Select(i => -1360f + 460 * i), s.GetAllItemList().Select(g => Saved(g.name)));
            var box = Layer.GetComponent<BoxCollider2D>();
            // The width is the 4140 between the outer centres plus one 400 card; the offset is the
            // midpoint of the outer edges, (-1560 + 2980) / 2 = 710.
            Assert.Equal((4540f, 710f), (box.size.x, box.offset.x));
            Assert.Equal(4540f, s.SceneScrollWidth);
            var pic = CardGo("item002").transform.Find("itemPic");
            Assert.Equal("item002", pic.GetComponent<DynamicAsset>().assetData.name);
            Assert.NotNull(pic.GetComponent<RawImage>().texture);
            // The 0.8 scale comes from itemPicScale in the data.
            Assert.Equal(Vector3.one * 0.8f, pic.localScale);
        }

        [Fact]
        public void TheAuditChannelLeavesOutMoreGameAndEndsOnTheThirdCard()
        {
            WJUtils.sChannelName = "AUDIT";
            Data(10);
            // Appends a more-game config to the Lua string; in the AUDIT channel it is left out,
            // so only the ten items are built.
            Lua.DoString("DataManagerMainSceneSelectItem = DataManagerMainSceneSelectItem .. [[,{\"key\":\"moreGame001\"}]]");
            NewStrip();
            Layer.AddComponent<BoxCollider2D>();
            var s = Strip.AddComponent<SelectScroll>();
            (s.ItemPrefabGo, s.ItemMoreGamePrefabGo, s.AutoMoveAniEndNum) = (Card(), Card("more"), 5);
            Strip.SetActive(true);
            EngineHost.Step();

            Assert.Equal(10, Cards().Length);
            s.ShowAutoMoveAniEndItem();
            // Despite the AutoMoveAniEndNum of 5, the end item in this channel is the third card.
            Assert.Same(CardGo("item003"), s.GetScreenMidItemGo());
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
            // Centring item003, whose saved x is -440, puts the layer at 440.
            DragCentresTheNextCard(log, 440f);
            Assert.Same(CardGo("item004"), s.GetScreenMidItemGo());
        }

        [Fact]
        public void PastEitherEndTheStripStopsAtTheBorderAndSpringsBack()
        {
            var s = Make();
            // This strip's right border is -2820, while the left one keeps the default 460.
            SpringsBackAtBothEnds(name => s.ShowGameObjectToScreenCenterByName(name), 1400, -2820);
        }

        [Fact]
        public void TheCentreCardIsLargestAndItsNeighboursArePushedAside()
        {
            var s = Make();
            s.ShowAutoMoveAniEndItem();
            CentreCardIsLargest(440f);
        }

        [Fact]
        public void CodeMovesTheStripToACardOrAnEndAndCanStopIt()
        {
            var s = Make();
            int done = 0;
            s.ShowGameObjectToScreenCenterByName("item005", 0.5f, 0, false, () => done++);
            EngineHost.Run(0.55f);
            // Centring a card puts the layer at minus that card's saved x, here -480 for item005.
            Assert.Equal((-Saved("item005"), 1), (LayerX, done));

            s.ShowGameObjectToScreenCenterByName("item002", 0.5f, 0, false, () => done++);
            EngineHost.Run(0.25f);
            // Stopping midway freezes the layer and drops the callback, so done stays 1; an
            // unknown name then leaves the layer where it is.
            s.StopAutoMoveAni();
            float stopped = LayerX;
            EngineHost.Run(0.5f);
            Assert.Equal((stopped, 1), (LayerX, done));
            s.ShowGameObjectToScreenCenterByName("nothing");
            Assert.Equal(stopped, LayerX);

            s.ShowAutoMoveAniWithFirstShowAni(() => done++);
            // The first-show animation jumps to item006 (layer -940), then moves over 1 s to
            // item003 at 440 and calls back.
            Assert.Equal(-Saved("item006"), LayerX);
            EngineHost.Run(1.05f);
            Assert.Equal((440f, 2), (LayerX, done));

            s.ShowMapLeftPos();
            // The ends centre the first card (1360) and the last card (-2780).
            Assert.Equal(1360f, LayerX);
            s.ShowMapRightPos();
            Assert.Equal(-2780f, LayerX);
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
