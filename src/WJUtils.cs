using System.Collections.Generic;
using UnityEngine;

public class WJUtils
{
    public enum ChartboostLocation
    {
        Default,
        Startup,
        HomeScreen,
        LevelComplete,
    }

    // 应用商店审核状态
    public enum ReviewStatus
    {
        Uninitialized,
        NotInReview,
        InReview,
    }

    // 设备号
    public static string GetDeviceUID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    // 弹出系统提示框（原生对话框）
    public static void ShowMessageBox(string message)
    {
        Debug.Log("[MessageBox] " + message);
    }

    internal static Dictionary<string, float> sLastClickTimes = new Dictionary<string, float>();

    // 同一个key在interval秒内只能点击一次
    public static bool CanClick(string key, float interval = 0.5f)
    {
        float now = Time.realtimeSinceStartup;
        float last;
        if (sLastClickTimes.TryGetValue(key, out last) && now - last < interval)
        {
            return false;
        }
        sLastClickTimes[key] = now;
        return true;
    }

    // 在所有子节点（包括未激活的）中按名字查找，找不到返回null
    public static GameObject FindGameObjectByNameInAllChildren(GameObject root, string name)
    {
        if (root == null)
        {
            return null;
        }
        foreach (Transform child in root.GetComponentsInChildren<Transform>(true))
        {
            if (child != root.transform && child.name == name)
            {
                return child.gameObject;
            }
        }
        return null;
    }

    // 渠道名（原生层在打包时写入；这里没有原生层）
    public static string GetChannelName()
    {
        return sChannelName;
    }

    internal static string sChannelName = "default";

    // 内购：是否已购买（没有商店：只有测试自己记下的购买）
    public static bool IsInAppPurchased(string productId, string bundleProductId)
    {
        return sPurchasedProducts.Contains(productId) || (bundleProductId != null && sPurchasedProducts.Contains(bundleProductId));
    }

    internal static HashSet<string> sPurchasedProducts = new HashSet<string>();
}
