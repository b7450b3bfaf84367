/*
 * Tests for ItemDownload against a local ContentServer. The constructor points GameDownloader at a
 * free localhost port and adds a manifest entry for a two-file bundle under a name unique to the
 * instance. Serve writes some or all of those files to the server folder, Card builds a card
 * object, and Download starts the download and polls until the card's GameDownloader is gone,
 * recording the wave's progress as it changes. Dispose stops the server, clears the URL prefix and
 * deletes both the server folder and the downloaded copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AssetBundleBrowser.AssetBundlePacker;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A strip card whose mini-game's bundle (two files) is in the asset manager's manifest but not on the device; the
    /// content server stand-in serves the files from a temporary folder on a free port.
    /// </summary>
    public class ItemDownloadTests : World
    {
        /// <summary>
        /// A new GUID per instance keeps the manifest key and the folders from colliding between
        /// tests.
        /// </summary>
        readonly string m_dir = "DLTest_" + Guid.NewGuid().ToString("N");
        readonly string m_serverFolder = Path.Combine(Path.GetTempPath(), "content-" + Guid.NewGuid().ToString("N"));
        readonly ContentServer m_server;
        readonly string[] m_files;

        public ItemDownloadTests()
        {
            // The trailing slash lets relative file paths be appended to the prefix as they are.
            string url = "http://127.0.0.1:" + RedeemTests.FreePort() + "/";
            m_server = new ContentServer(m_serverFolder, url);
            GameDownloader.URLPrefix = url;
            m_files = new[] { "Contents/" + m_dir + "/a.png", "Contents/" + m_dir + "/b.png" };
            // The manager finishes launching before its manifest is edited.
            AssetBundleManager.Instance.WaitForLaunch();
            // The bundle key uses lowercase "contents/" while the asset paths use "Contents/". The
            // scene name is the same folder name that Card puts in miniGameName001.
            AssetBundleManager.Instance.ResourcesManifest.AssetBundles["contents/" + m_dir] =
                new ResourcesManifest.AssetBundleData { Assets = new List<string>(m_files), Scenes = new List<string> { m_dir } };
        }

        public override void Dispose()
        {
            // The server stops first, then the downloaded copy under Resources/Contents and the
            // server folder are removed, then the base class cleans up.
            m_server.Dispose();
            GameDownloader.URLPrefix = null;
            foreach (string dir in new[] { m_serverFolder, Path.Combine(Application.dataPath, "Resources", "Contents", m_dir) })
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            base.Dispose();
        }

        /// <summary>
        /// Writes the first count files. File i holds bytes {i, 1, 2}, so the second file reads
        /// back as {1, 1, 2}.
        /// </summary>
        void Serve(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(m_serverFolder, m_files[i])));
                File.WriteAllBytes(Path.Combine(m_serverFolder, m_files[i]), new byte[] { (byte)i, 1, 2 });
            }
        }

        /// <summary>A card with the seven parts ItemDownload looks up, configured for the test's mini-game.</summary>
        ItemDownload Card(bool useDownload = true)
        {
            var go = new GameObject("card");
            // These names are looked up by ItemDownload, so "dowloadingText" has to keep that
            // spelling.
            foreach (string part in new[] { "defaultPic", "itemSk", "itemName", "downloadState", "downloadProgressText", "dowloadingText", "waveProgress" })
                new GameObject(part).transform.SetParent(go.transform, false);
            Part(go, "itemSk").AddComponent<RawImage>();
            Part(go, "itemSk").AddComponent<DynamicAsset>();
            Part(go, "itemName").AddComponent<Text>();
            // The wave uses the UI/Wave shader, whose _Progress float Download reads back.
            Part(go, "waveProgress").AddComponent<Image>().material = new Material(Shader.Find("UI/Wave"));
            var item = go.AddComponent<ItemDownload>();
            item.isUseDownloadProperty = useDownload;
            // miniGameName001 ties the card to the manifest scene added in the constructor.
            item.itemConfig = new SelectScroll.ItemConfig { key = "item001", itemMTKey = "Pizza", itemPicPath = "MainScene/item001", itemPicScale = 1, miniGameName001 = m_dir };
            // One frame lets the card set itself up before the test reads its parts.
            EngineHost.Step();
            return item;
        }

        static GameObject Part(Component item, string name) => Part(item.gameObject, name);
        static GameObject Part(GameObject go, string name) => go.transform.Find(name).gameObject;

        /// <summary>Starts the download and steps frames until it ends; the wave's progress values in order.</summary>
        static List<float> Download(ItemDownload item)
        {
            // The material is taken before the download starts, so the object read is the one the
            // wave shows.
            Material wave = Part(item, "waveProgress").GetComponent<Image>().material;
            var seen = new List<float>();
            item.StartDownload();
            RedeemTests.Until(() =>
            {
                // A value is recorded only when it changes. Two files therefore give 0, 0.5, 1,
                // and a stop after the first file gives 0, 0.5.
                if (seen.Count == 0 || seen[^1] != wave.GetFloat("_Progress")) seen.Add(wave.GetFloat("_Progress"));
                // The poll ends when the card's GameDownloader component has been removed, success
                // or not.
                return item.GetComponent<GameDownloader>() == null;
            });
            return seen;
        }

        [Fact]
        public void AMissingContentShowsItsStateThenDownloadsWithRisingProgressAndShowsTheContent()
        {
            Serve(2);
            ItemDownload item = Card();
            Assert.Equal(("item001", "Pizza"), (item.name, Part(item, "itemName").GetComponent<Text>().text));
            // Before the download the state and default picture are shown, and the skeleton is
            // hidden and unplayable.
            Assert.True(Part(item, "downloadState").activeSelf && Part(item, "defaultPic").activeSelf);
            Assert.False(Part(item, "itemSk").activeSelf || item.IsCanPlayThisItem());

            Assert.Equal(new[] { 0f, 0.5f, 1f }, Download(item));
            Assert.True(item.IsCanPlayThisItem());
            Assert.True(Part(item, "itemSk").activeSelf && Part(item, "itemSk").GetComponent<RawImage>().texture != null);
            Assert.False(Part(item, "defaultPic").activeSelf || Part(item, "dowloadingText").activeSelf || Part(item, "waveProgress").activeSelf);
            Assert.Equal(new byte[] { 1, 1, 2 }, File.ReadAllBytes(Path.Combine(AssetBundleManager.Instance.ResRoot, m_files[1])));
        }

        [Fact]
        public void AFailedDownloadLeavesTheStateAndTheLoadingShown()
        {
            // Only the first file is served, so progress stops at 0.5 and the download, loading
            // text and wave stay shown.
            Serve(1);
            ItemDownload item = Card();
            Assert.Equal(new[] { 0f, 0.5f }, Download(item));
            Assert.False(item.IsCanPlayThisItem());
            Assert.True(Part(item, "downloadState").activeSelf && Part(item, "dowloadingText").activeSelf && Part(item, "waveProgress").activeSelf);
        }

        [Fact]
        public void ACardWhoseSceneTheManifestLacksEndsAsAFailedDownload()
        {
            ItemDownload item = Card();
            // A scene the manifest lacks fails before any progress: only the initial 0 is
            // recorded.
            item.itemConfig.miniGameName001 = "NotInTheManifest";
            Assert.Equal(new[] { 0f }, Download(item));
            Assert.False(item.IsCanPlayThisItem());
            Assert.True(Part(item, "downloadState").activeSelf && Part(item, "dowloadingText").activeSelf && Part(item, "waveProgress").activeSelf);
        }

        [Fact]
        public void ACardWithoutTheDownloadPropertyIsPlayable()
        {
            // With the download property off, the card is playable and shows its skeleton right
            // away.
            ItemDownload item = Card(useDownload: false);
            Assert.True(item.IsCanPlayThisItem() && Part(item, "itemSk").activeSelf);
        }
    }
}
