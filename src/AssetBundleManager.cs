namespace AssetBundleBrowser.AssetBundlePacker
{
    /// <summary>
    /// 主游戏的资源管理（AssetBundleManager.Instance）。
    /// </summary>
    public class AssetBundleManager : AssetBundleBaseGameManager<AssetBundleManager>
    {
    }
}
