using UnityEngine.AddressableAssets;

/// <summary>
/// 资源模块：按资源路径（"Assets/..."，Addressables 的地址）同步加载资源。
/// </summary>
public static class ResModuleManger
{
    public static UnityEngine.Object LoadAsset(string assetPath)
    {
        return Addressables.LoadAssetAsync<UnityEngine.Object>(assetPath).WaitForCompletion();
    }
}
