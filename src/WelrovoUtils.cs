using UnityEngine;

public static class WelrovoUtils
{
    /// <summary>
    /// 把界面放到 UI 画布（ThingManager 所在的画布）下，并重置它的本地位置、旋转和缩放。
    /// </summary>
    public static void AdjustCanvasAndReset(Transform trans)
    {
        trans.SetParent(ThingManager.Instance.transform, false);
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
    }
}
