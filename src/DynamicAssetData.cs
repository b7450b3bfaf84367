using UnityEngine;

/// <summary>
/// 动态资源的数据（.asset）：要显示的图片。
/// </summary>
public class DynamicAssetData : ScriptableObject
{
    public Texture texture;
}
