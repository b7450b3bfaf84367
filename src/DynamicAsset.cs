/*
 * Setting assetData shows its texture on this object's RawImage, and null clears it; a RawImage
 * must already be on the object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 动态资源：给 assetData 赋值，就在本物体的 RawImage 上显示它描述的图片。
/// </summary>
public class DynamicAsset : MonoBehaviour
{
    private DynamicAssetData mAssetData;

    public DynamicAssetData assetData
    {
        get { return mAssetData; }
        set
        {
            mAssetData = value;
            GetComponent<RawImage>().texture = value != null ? value.texture : null;
        }
    }
}
