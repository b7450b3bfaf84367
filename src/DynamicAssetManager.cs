using AssetBundleBrowser.AssetBundlePacker;
using UnityEngine;

/// <summary>
/// 动态资源管理：按路径取贴图，与 ResourcesManager 同一内容目录。
/// </summary>
public class DynamicAssetManager : MonoSingleton<DynamicAssetManager>
{
    /// <summary>
    /// Textures come from the content folder; there is no asset bundle here, so a load is always synchronous and
    /// bundleName is not needed.
    /// </summary>
    public Texture GetTexture(string path, bool isAsync = false, string bundleName = "")
    {
        return ResourcesManager.LoadByRelativePath(path) as Texture;
    }
}
