namespace XLua.CSObjectWrap
{
    using XLua;
    using System.Collections.Generic;
    using System;
    
    public class XLua_Gen_Initer_Register__
    {
        
		static XLua_Gen_Initer_Register__()
		{
			// AddIniter stores Init, and xLua calls it while each LuaEnv is constructed. A LuaEnv
			// created before this static constructor has run never receives these loaders. The
			// static constructor runs at most once per domain, so Init is added only once, and
			// every later LuaEnv gets the same set.
			XLua.LuaEnv.AddIniter(Init);
		}
		
		
		static void wrapInit0(LuaEnv luaenv, ObjectTranslator translatorBase)
		{
			var translator = translatorBase as ObjectTranslatorExtensions;
			// DelayWrapLoader only maps the type to its __Register method. The wrapper is built
			// the first time a script touches that type, so startup never pays for types a script
			// never uses. A type left out of these lists is not wrapped here. Adding a type
			// requires both the entry and a matching generated Wrap class, or this file no longer
			// compiles.
			// Types in the MainApp namespace are named by full name, while global:: marks types
			// declared outside any namespace. Both forms resolve to the same registration call.
			translator.DelayWrapLoader(typeof(global::DailyBonusManager), DailyBonusManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(global::RedeemCodeManager), RedeemCodeManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(global::RedeemCodeScript), RedeemCodeScriptWrap.__Register);
        }
		
		static void wrapInit1(LuaEnv luaenv, ObjectTranslator translatorBase)
		{
			var translator = translatorBase as ObjectTranslatorExtensions;
        }
		
		static void wrapInit2(LuaEnv luaenv, ObjectTranslator translatorBase)
		{
			var translator = translatorBase as ObjectTranslatorExtensions;
			// DOTween's module classes and extension classes are registered as types, so their
			// static methods become callable from scripts.
			// ShortcutExtensions, TweenExtensions and TweenSettingsExtensions are static classes,
			// and they are wrapped as such.
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenSettingsExtensions), DGTweeningTweenSettingsExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(WJApplication), WJApplicationWrap.__Register);
        }
		
		static void wrapInit3(LuaEnv luaenv, ObjectTranslator translatorBase)
		{
			var translator = translatorBase as ObjectTranslatorExtensions;
			translator.DelayWrapLoader(typeof(DecClickAni), DecClickAniWrap.__Register);
			translator.DelayWrapLoader(typeof(QAnimation), QAnimationWrap.__Register);
			// The fill-origin and fill-method enums of Image are each nested types, so each one
			// needs its own entry for scripts to set fill settings by name.
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.OriginVertical), UnityEngineUIImageOriginVerticalWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.OriginHorizontal), UnityEngineUIImageOriginHorizontalWrap.__Register);
			translator.DelayWrapLoader(typeof(global::UGUIAnchorFitNotchScreen.Side), UGUIAnchorFitNotchScreenSideWrap.__Register);
			translator.DelayWrapLoader(typeof(global::GroupDynamicSelectScroll.GroupSelectType), GroupDynamicSelectScrollGroupSelectTypeWrap.__Register);
        }
		
		static void wrapInit4(LuaEnv luaenv, ObjectTranslator translatorBase)
		{
			var translator = translatorBase as ObjectTranslatorExtensions;
			translator.DelayWrapLoader(typeof(WJSound2D.PlayingEffectInfo), WJSound2DPlayingEffectInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransform.Axis), UnityEngineRectTransformAxisWrap.__Register);
			// GameDownloader.emState and GameDownloaderManager.TaskInfo are nested types of the
			// download classes, and they are registered separately from those classes.
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState), AssetBundleBrowserAssetBundlePackerGameDownloaderemStateWrap.__Register);
			// Each closed generic base class is its own type to xLua. Members declared on
			// AssetBundleBaseGameManager<AssetBundleManager> get a wrapper only through this
			// entry.
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>), AssetBundleBrowserAssetBundlePackerAssetBundleBaseGameManager_1_AssetBundleBrowserAssetBundlePackerAssetBundleManager_Wrap.__Register);
			// The nested types of WJUtils each get an entry, apart from WJUtils itself.
			translator.DelayWrapLoader(typeof(global::WJUtils.ReviewStatus), WJUtilsReviewStatusWrap.__Register);
			translator.DelayWrapLoader(typeof(global::WJUtils.ChartboostLocation), WJUtilsChartboostLocationWrap.__Register);
			translator.DelayWrapLoader(typeof(TORVILOR.WJAdUtils.ChartboostLevel), LIBIIWJAdUtilsChartboostLevelWrap.__Register);
			translator.DelayWrapLoader(typeof(ABTestCsUtils.ABConfVersionType), ABTestCsUtilsABConfVersionTypeWrap.__Register);
			// RenveVanHelper.ADS_FAILED is a nested type and is registered apart from
			// RenveVanHelper.
			translator.DelayWrapLoader(typeof(TORVILOR.RenveVanHelper.ADS_FAILED), TORVILORRenveVanHelperADS_FAILEDWrap.__Register);
			translator.DelayWrapLoader(typeof(SceneVariable), SceneVariableWrap.__Register);
			translator.DelayWrapLoader(typeof(DeerUIEventListener), DeerUIEventListenerWrap.__Register);
			translator.DelayWrapLoader(typeof(MainApp.AppResInfo), MainAppAppResInfoWrap.__Register);
        }
		
		
		/// <summary>
		/// Init runs once for each LuaEnv. It only records loaders, so creating an env stays cheap
		/// no matter how long the lists grow. The five wrapInit helpers split one long list to keep
		/// each method a manageable size. Their order carries no dependency, because nothing is
		/// registered until a type is first used. No type appears twice across the five lists, so
		/// moving an entry between helpers changes nothing.
		/// </summary>
		static void Init(LuaEnv luaenv, ObjectTranslator translatorBase)
		{
			// The same cast result goes to every helper, and each helper casts its argument again.
			// A translator that is not an ObjectTranslatorExtensions therefore reaches every
			// DelayWrapLoader call as the same value.
			var translator = translatorBase as ObjectTranslatorExtensions;
			wrapInit0(luaenv, translator);
			wrapInit1(luaenv, translator);
			wrapInit2(luaenv, translator);
			wrapInit3(luaenv, translator);
			wrapInit4(luaenv, translator);
			
			// 注入bridge
			
			translator.AddInterfaceBridgeCreator(typeof(System.Collections.IEnumerator), SystemCollectionsIEnumeratorBridge.__Create);
        }
    }
	
}
