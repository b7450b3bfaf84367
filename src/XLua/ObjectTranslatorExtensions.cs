using System;
using RealStatePtr = System.IntPtr;


namespace XLua
{
    /// <summary>
    /// The translator that ObjectTranslatorPool.Instance.Find hands to the wraps; each LuaEnv makes one.
    /// </summary>
    public class ObjectTranslatorExtensions : ObjectTranslator
    {
        public ObjectTranslatorExtensions(LuaEnv luaenv, RealStatePtr L) : base(luaenv, L)
        {
        }
    }

    /// <summary>
    /// The typed pushers the wraps call. The wraps call them on ObjectTranslator as well as on
    /// ObjectTranslatorExtensions, so they extend ObjectTranslator. An enum value goes out as the one
    /// cached userdata of that value, a struct as a copy.
    /// </summary>
    public static class ObjectTranslatorPushers
    {
        public static void PushABTestCsUtilsABConfVersionType(this ObjectTranslator translator, RealStatePtr L, ABTestCsUtils.ABConfVersionType val)
        {
            translator.Push(L, val);
        }

        public static void PushGroupDynamicSelectScrollGroupSelectType(this ObjectTranslator translator, RealStatePtr L, GroupDynamicSelectScroll.GroupSelectType val)
        {
            translator.Push(L, val);
        }

        public static void PushUnityEngineRectTransformAxis(this ObjectTranslator translator, RealStatePtr L, UnityEngine.RectTransform.Axis val)
        {
            translator.Push(L, val);
        }

        public static void PushUnityEngineUIImageOriginHorizontal(this ObjectTranslator translator, RealStatePtr L, UnityEngine.UI.Image.OriginHorizontal val)
        {
            translator.Push(L, val);
        }

        public static void PushUnityEngineUIImageOriginVertical(this ObjectTranslator translator, RealStatePtr L, UnityEngine.UI.Image.OriginVertical val)
        {
            translator.Push(L, val);
        }

        public static void PushUnityEngineVector2(this ObjectTranslator translator, RealStatePtr L, UnityEngine.Vector2 val)
        {
            translator.Push(L, val);
        }

        public static void PushUnityEngineVector3(this ObjectTranslator translator, RealStatePtr L, UnityEngine.Vector3 val)
        {
            translator.Push(L, val);
        }

        public static void PushAssetBundleBrowserAssetBundlePackerGameDownloaderemState(this ObjectTranslator translator, RealStatePtr L, AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState val)
        {
            translator.Push(L, val);
        }

        public static void PushLIBIIWJAdUtilsChartboostLevel(this ObjectTranslator translator, RealStatePtr L, TORVILOR.WJAdUtils.ChartboostLevel val)
        {
            translator.Push(L, val);
        }

        public static void PushTORVILORRenveVanHelperADS_FAILED(this ObjectTranslator translator, RealStatePtr L, TORVILOR.RenveVanHelper.ADS_FAILED val)
        {
            translator.Push(L, val);
        }

        public static void PushUGUIAnchorFitNotchScreenSide(this ObjectTranslator translator, RealStatePtr L, UGUIAnchorFitNotchScreen.Side val)
        {
            translator.Push(L, val);
        }

        public static void PushWJUtilsChartboostLocation(this ObjectTranslator translator, RealStatePtr L, WJUtils.ChartboostLocation val)
        {
            translator.Push(L, val);
        }

        public static void PushWJUtilsReviewStatus(this ObjectTranslator translator, RealStatePtr L, WJUtils.ReviewStatus val)
        {
            translator.Push(L, val);
        }
    }
}
