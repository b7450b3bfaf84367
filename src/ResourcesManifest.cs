using System;
using System.Collections.Generic;

namespace AssetBundleBrowser.AssetBundlePacker
{
    /// <summary>
    /// 资源清单（内容目录下的 ResourcesManifest.cfg，JSON）：版本、每个 AssetBundle 含的资源（内容目录下的相对路径）
    /// 和场景名、每个资源包（Package）含的 AssetBundle。
    /// </summary>
    [Serializable]
    public class ResourcesManifest
    {
        [Serializable]
        public class AssetBundleData
        {
            public List<string> Assets = new List<string>();
            public List<string> Scenes = new List<string>();
        }

        public uint Version;
        public Dictionary<string, AssetBundleData> AssetBundles = new Dictionary<string, AssetBundleData>();
        public Dictionary<string, List<string>> Packages = new Dictionary<string, List<string>>();
    }
}
