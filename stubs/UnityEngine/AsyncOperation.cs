// Stand-in for the Unity engine's asynchronous loads: an AsyncOperation is done on the host's next frame, when its
// work is applied. An AssetBundleRequest hands over its asset then (the game's loader makes it with the asset it
// found); an AssetBundleManifest names the bundles of a content manifest. Nothing is read in the background.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class AsyncOperation
    {
        static readonly List<AsyncOperation> s_pending = new List<AsyncOperation>();
        readonly Action m_apply;

        static AsyncOperation()
        {
            EngineHost.FrameUpdating += Finish;
            EngineHost.Resetting += s_pending.Clear;
        }

        internal AsyncOperation(Action apply)
        {
            m_apply = apply;
            s_pending.Add(this);
        }

        public bool isDone { get; private set; }

        static void Finish()
        {
            var done = s_pending.ToArray();
            s_pending.Clear();
            foreach (var op in done)
            {
                op.m_apply?.Invoke();
                op.isDone = true;
            }
        }
    }

    public partial class AssetBundleRequest : AsyncOperation
    {
        readonly Object m_asset;

        public AssetBundleRequest(Object asset) : base(null) { m_asset = asset; }

        /// <summary>The loaded asset, once the request is done (null before).</summary>
        public Object asset => isDone ? m_asset : null;
    }

    public partial class AssetBundleManifest : Object
    {
        readonly string[] m_bundles;

        public AssetBundleManifest(string[] bundles) { m_bundles = bundles; }

        public string[] GetAllAssetBundles() => (string[])m_bundles.Clone();
    }
}
