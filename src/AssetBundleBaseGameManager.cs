/*
 * Per-game resource catalogue built on a JSON manifest. WaitForLaunch reads the manifest once, and
 * every query then goes through the Bundles view, which stays empty until launch succeeds, so
 * before that each lookup returns false, null or an empty result. Presence checks test only the
 * manifest, while readiness checks also test files under ResRoot, and loads go ahead only when
 * both agree. A static helper asks the main game's instance whether a package should borrow a
 * bundle from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AssetBundleBrowser.AssetBundlePacker
{
    public enum emErrorCode
    {
        None,
        // 资源清单读不到或不是有效的清单
        LoadResourcesManifestFailed,
    }

    /// <summary>
    /// 游戏的资源管理：启动时读内容目录（ResRoot，ResourcesManager 加载资源的同一目录）下的资源清单，
    /// 之后按清单回答资源和场景是否存在、是否已在设备上，并加载资源和场景。未就绪时一律回答没有。
    /// 场景只是清单里的名字，加载后成为当前场景。
    /// </summary>
    public class AssetBundleBaseGameManager<T> : MonoSingleton<T> where T : AssetBundleBaseGameManager<T>
    {
        public const string MANIFEST_FILE_NAME = "ResourcesManifest.cfg";

        public bool IsReady { get; set; }
        public bool IsFailed => ErrorCode != emErrorCode.None;
        public emErrorCode ErrorCode { get; set; }
        public ResourcesManifest ResourcesManifest { get; set; }
        public AssetBundleManifest MainManifest =>
            ResourcesManifest == null ? null : new AssetBundleManifest(ResourcesManifest.AssetBundles.Keys.ToArray());
        public Dictionary<string, List<string>> ResourcesPackages => ResourcesManifest?.Packages;
        public string ResRoot => Path.Combine(Application.dataPath, "Resources");
        public string GamePackName { get; set; }
        public uint Version { get; set; }

        // 启动（读资源清单）并返回是否就绪；失败后不再重试
        public bool WaitForLaunch()
        {
            // The read is retried only until it succeeds or fails: after a failure ErrorCode stays
            // set, this block is skipped and every later call returns false.
            if (!IsReady && !IsFailed)
            {
                try
                {
                    // IncludeFields makes the serializer fill public fields as well as properties,
                    // which System.Text.Json otherwise ignores.
                    var options = new JsonSerializerOptions { IncludeFields = true };
                    ResourcesManifest = JsonSerializer.Deserialize<ResourcesManifest>(File.ReadAllText(Path.Combine(ResRoot, MANIFEST_FILE_NAME)), options);
                }
                catch (Exception e)
                {
                    ResourcesManifest = null;
                    Debug.LogError("[AssetBundleManager] " + MANIFEST_FILE_NAME + ": " + e.Message);
                }
                // Null is reached both after an exception and when the file holds the JSON literal
                // null.
                if (ResourcesManifest == null)
                {
                    ErrorCode = emErrorCode.LoadResourcesManifestFailed;
                    return false;
                }
                Version = ResourcesManifest.Version;
                IsReady = true;
            }
            return IsReady;
        }

        /// <summary>
        /// Gate for all lookups below: it is an empty sequence until IsReady, so a query made
        /// before launch answers no instead of throwing.
        /// </summary>
        IEnumerable<KeyValuePair<string, ResourcesManifest.AssetBundleData>> Bundles =>
            IsReady && ResourcesManifest != null ? ResourcesManifest.AssetBundles : Enumerable.Empty<KeyValuePair<string, ResourcesManifest.AssetBundleData>>();

        public bool IsAssetExist(string name)
        {
            return Bundles.Any(b => b.Value.Assets.Contains(name));
        }

        public bool IsSceneExist(string name)
        {
            return Bundles.Any(b => b.Value.Scenes.Contains(name));
        }

        public bool IsExist(string name)
        {
            return IsAssetExist(name) || IsSceneExist(name);
        }

        // 资源在清单里，且文件已在设备上
        public bool HasAsset(string assetName)
        {
            // The asset name doubles as its path relative to ResRoot.
            return IsAssetExist(assetName) && File.Exists(Path.Combine(ResRoot, assetName));
        }

        // 场景在清单里，且它所在 AssetBundle 的资源都已在设备上
        public bool CheckIsSceneReady(string sceneName)
        {
            string bundleName = FindAssetBundleNameByScene(sceneName);
            // FindAssetBundleNameByScene returns null when not ready, so the manifest is indexed
            // only after launch; only the first bundle holding the scene is checked, and a bundle
            // with no assets counts as ready.
            return bundleName != null && ResourcesManifest.AssetBundles[bundleName].Assets.All(a => File.Exists(Path.Combine(ResRoot, a)));
        }

        public UnityEngine.Object LoadAsset(Type type, string name)
        {
            if (!HasAsset(name))
            {
                Debug.LogWarning("[AssetBundleManager] LoadAsset: no asset " + name + (IsReady ? "" : " (not ready)"));
                return null;
            }
            UnityEngine.Object asset = ResourcesManager.LoadByRelativePath(name);
            // A null type accepts any asset; an asset of the wrong type is loaded but null is
            // returned.
            return type == null || type.IsInstanceOfType(asset) ? asset : null;
        }

        public AssetBundleRequest LoadAssetAsync(Type type, string name)
        {
            UnityEngine.Object asset = LoadAsset(type, name);
            // The asset is already loaded synchronously; the request only wraps it, and the result
            // is null when LoadAsset fails.
            return asset == null ? null : new AssetBundleRequest(asset);
        }

        public AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!CheckIsSceneReady(sceneName))
            {
                Debug.LogWarning("[AssetBundleManager] LoadSceneAsync: scene " + sceneName + " is not ready");
                return null;
            }
            return SceneManager.LoadSceneAsync(sceneName, mode);
        }

        public string[] FindAllAssetNames(string partialName)
        {
            // Case-insensitive substring match, e.g. "hero" matches "UI/Hero.png"; a null
            // partialName matches every asset, and Distinct drops an asset listed in several
            // bundles.
            return Bundles.SelectMany(b => b.Value.Assets).Where(a => a.IndexOf(partialName ?? "", StringComparison.OrdinalIgnoreCase) >= 0).Distinct().ToArray();
        }

        public string[] FindAllAssetBundleNameByAsset(string asset)
        {
            return Bundles.Where(b => b.Value.Assets.Contains(asset)).Select(b => b.Key).ToArray();
        }

        public string FindAssetBundleNameByScene(string scene)
        {
            return Bundles.Where(b => b.Value.Scenes.Contains(scene)).Select(b => b.Key).FirstOrDefault();
        }

        public List<string> FindAllAssetBundleFilesNameByPackage(string packageName)
        {
            List<string> bundles = null;
            if (IsReady && packageName != null && ResourcesManifest.Packages.TryGetValue(packageName, out bundles))
            {
                // Returns a copy, so callers can change the list without touching the manifest; an
                // unknown package or a manager that is not ready gives an empty list.
                return new List<string>(bundles);
            }
            return new List<string>();
        }

        // 资源包里没有、主游戏清单里有的 AssetBundle，从主游戏的内容加载
        public static bool ShouldFallbackFromMain(string packageName, string bundleName)
        {
            // Always consults the main game's AssetBundleManager, whichever T this is called
            // through, and uses the package's bundle list from that same manifest.
            AssetBundleManager main = AssetBundleManager.Instance;
            return main.Bundles.Any(b => b.Key == bundleName) && !main.FindAllAssetBundleFilesNameByPackage(packageName).Contains(bundleName);
        }
    }
}
