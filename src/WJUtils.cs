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
        return sPurchasedProducts.Contains(productId);
    }

    internal static HashSet<string> sPurchasedProducts = new HashSet<string>();

    // 最近一次截屏：相机渲染到的RenderTexture和读出的纹理（WJUtilsExt在其上裁剪）
    protected internal static RenderTexture s_lastCSRender;
    protected internal static Texture2D s_lastCSTexture;

    // 截屏：把主相机按屏幕大小渲染到s_lastCSRender，读出到s_lastCSTexture并返回
    public static Texture2D CaptureScreen()
    {
        Camera camera = Camera.main;
        if (s_lastCSRender == null || s_lastCSRender.width != Screen.width || s_lastCSRender.height != Screen.height)
        {
            s_lastCSRender = new RenderTexture(Screen.width, Screen.height, 24, RenderTextureFormat.ARGB32);
        }
        camera.targetTexture = s_lastCSRender;
        camera.Render();
        camera.targetTexture = null;

        if (s_lastCSTexture != null)
        {
            Object.Destroy(s_lastCSTexture);
        }
        s_lastCSTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        RenderTexture.active = s_lastCSRender;
        s_lastCSTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        s_lastCSTexture.Apply();
        RenderTexture.active = null;
        return s_lastCSTexture;
    }

    // QA测试包才打开调试功能
    public static bool IsQADebug()
    {
        return Debug.isDebugBuild;
    }
}
