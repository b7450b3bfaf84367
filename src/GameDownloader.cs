namespace AssetBundleBrowser.AssetBundlePacker
{
    /// <summary>
    /// 游戏资源下载器；这里只有下载状态。
    /// </summary>
    public class GameDownloader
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
    }
}
