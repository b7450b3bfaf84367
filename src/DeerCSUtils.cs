/*
 * Static helpers: get or add a component, convert screen pixels to UI units, and test for a
 * Chinese system language.
 */
using UnityEngine;
using UnityEngine.UI;

public static class DeerCSUtils
{
    public delegate void GameObjetCallback(GameObject go);

    // 获取组件，没有则添加
    public static T GetComponent<T>(GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        return comp;
    }

    // 屏幕像素到UI单位的比例（UI画布的缩放系数的倒数）
    public static float GetPixelSizeAdjustment()
    {
        CanvasScaler scaler = Object.FindObjectOfType<CanvasScaler>();
        if (scaler == null)
        {
            return 1f;
        }
        // Uses the first CanvasScaler found; e.g. a scaleFactor of 2 gives 0.5 UI units per pixel,
        // and with no scaler the result is 1.
        return 1f / scaler.GetComponent<Canvas>().scaleFactor;
    }

    // 系统语言是否为中文
    public static bool IsChinese()
    {
        return Application.systemLanguage == SystemLanguage.Chinese
            || Application.systemLanguage == SystemLanguage.ChineseSimplified
            || Application.systemLanguage == SystemLanguage.ChineseTraditional;
    }
}
