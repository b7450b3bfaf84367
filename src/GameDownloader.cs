/*
 * Per-frame downloader for the files of a set of bundles. StartDownload expands each bundle name
 * into its asset files through the main AssetBundleManager's manifest, so that manager must
 * already be launched. Update keeps a single request in flight, writes each finished file under
 * ResRoot and reports progress. End records the final state, destroys the component and reports
 * success, so one instance serves one download.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;

namespace AssetBundleBrowser.AssetBundlePacker
{
    /// <summary>
    /// 游戏资源下载器：从内容服务器逐个下载 AssetBundle 的文件到内容目录，每帧推进，报告进度和是否完成。
    /// </summary>
    public class GameDownloader : MonoBehaviour
    {
        public enum emState
        {
            None,
            VerifyURL,
            DownloadManifeset,
            DownloadAssetBundle,
            CopyCacheFile,
            Dispose,
            Completed,
            Failed,
            Cancel,
            Abort,
            Max,
        }

        // 内容服务器的地址前缀：默认取游戏设置（Resources/AppResInfo.json）的 ab_urlprefix
        private static string s_URLPrefix;

        public static string URLPrefix
        {
            get
            {
                // The prefix is loaded once and cached; if the settings asset is missing it stays
                // null and is tried again on the next read, and the setter overrides it.
                if (s_URLPrefix == null)
                {
                    TextAsset settings = Resources.Load("AppResInfo") as TextAsset;
                    if (settings != null)
                        s_URLPrefix = JsonMapper.ToObject<MainApp.AppResInfo>(settings.text).ab_urlprefix;
                }
                return s_URLPrefix;
            }
            set { s_URLPrefix = value; }
        }

        public emState State { get; private set; }

        private readonly List<string> mFiles = new List<string>();
        private int mDownloadedCount;
        private UnityWebRequest mRequest;
        private Action<float> mUpdateCallback;
        private Action<bool> mEndCallback;

        // 从内容服务器下载这些 AssetBundle 的文件到 AssetBundleManager 的 ResRoot；每个文件下完报告进度，最后报告是否完成
        public void StartDownload(List<string> assetBundles, Action<float> updateCallback, Action<bool> endCallback)
        {
            mUpdateCallback = updateCallback;
            mEndCallback = endCallback;
            foreach (string assetBundle in assetBundles)
            {
                // 清单中没有的 AssetBundle（场景不在清单里）：下载失败
                if (assetBundle == null || !AssetBundleManager.Instance.ResourcesManifest.AssetBundles.TryGetValue(assetBundle, out var data))
                {
                    End(emState.Failed);
                    return;
                }
                // Files are not de-duplicated, so an asset listed in two bundles is fetched twice.
                mFiles.AddRange(data.Assets);
            }
            State = emState.DownloadAssetBundle;
        }

        private void Update()
        {
            if (State != emState.DownloadAssetBundle)
            {
                return;
            }
            // An empty file list completes on the first frame without any progress call.
            if (mDownloadedCount == mFiles.Count)
            {
                End(emState.Completed);
                return;
            }
            if (mRequest == null)
            {
                // The URL is a plain concatenation of prefix and relative path, so the prefix must
                // end with its own separator.
                mRequest = UnityWebRequest.Get(URLPrefix + mFiles[mDownloadedCount]);
                mRequest.SendWebRequest();
                return;
            }
            if (!mRequest.isDone)
            {
                return;
            }
            if (mRequest.result != UnityWebRequest.Result.Success)
            {
                Debug.LogError("[GameDownloader] " + mFiles[mDownloadedCount] + ": " + mRequest.error);
                End(emState.Failed);
                return;
            }
            string path = Path.Combine(AssetBundleManager.Instance.ResRoot, mFiles[mDownloadedCount]);
            // Creates the subfolders of a nested relative path before writing.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, mRequest.downloadHandler.data);
            mRequest.Dispose();
            mRequest = null;
            mDownloadedCount++;
            // Example with four files: progress reads 0.25, 0.5, 0.75 and 1.0, and Completed comes
            // on the frame after the last file.
            mUpdateCallback((float)mDownloadedCount / mFiles.Count);
        }

        private void End(emState state)
        {
            State = state;
            // Destroy takes effect at the end of the frame, so the callback below still runs, and
            // State already holds the final value.
            Destroy(this);
            mEndCallback(state == emState.Completed);
        }
    }
}
