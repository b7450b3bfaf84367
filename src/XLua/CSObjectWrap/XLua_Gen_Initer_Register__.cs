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
			translator.DelayWrapLoader(typeof(global::ConsoleLogWindow), global::ConsoleLogWindowWrap.__Register);
			translator.DelayWrapLoader(typeof(global::XLuaManager), global::XLuaManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(global::XLuaManagerMain), global::XLuaManagerMainWrap.__Register);
			translator.DelayWrapLoader(typeof(global::LuaBehaviour), global::LuaBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(global::LuaBehaviourMain), global::LuaBehaviourMainWrap.__Register);
			translator.DelayWrapLoader(typeof(global::GameManager), global::GameManagerWrap.__Register);
			// Types in the MainApp namespace are named by full name, while global:: marks types
			// declared outside any namespace. Both forms resolve to the same registration call.
			translator.DelayWrapLoader(typeof(MainApp.GameStateInfo), global::MainAppGameStateInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(MainApp.LocalGameStateInfo), global::MainAppLocalGameStateInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(MainApp.SummaryModel), global::MainAppSummaryModelWrap.__Register);
			translator.DelayWrapLoader(typeof(MainApp.MainAppStateInfo), global::MainAppMainAppStateInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(global::LaunchSceneScript), global::LaunchSceneScriptWrap.__Register);
			translator.DelayWrapLoader(typeof(MoreGame.PromoteManager), global::MoreGamePromoteManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(global::MoreGameButtonScript), global::MoreGameButtonScriptWrap.__Register);
			translator.DelayWrapLoader(typeof(global::DailyBonusManager), global::DailyBonusManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(TORVILOR.MODULE.DailyBonus.DailyBonusMainScript), global::LIBIIMODULEDailyBonusDailyBonusMainScriptWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TrailRenderer), global::UnityEngineTrailRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(ContainerCoreMain.Extensions), global::ContainerCoreMainExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(global::RedeemCodeManager), global::RedeemCodeManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(global::RedeemCodeScript), global::RedeemCodeScriptWrap.__Register);
			translator.DelayWrapLoader(typeof(global::FiveStarRateScript), global::FiveStarRateScriptWrap.__Register);
			translator.DelayWrapLoader(typeof(global::GameSettingManager), global::GameSettingManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(global::GameSettingPanelScript), global::GameSettingPanelScriptWrap.__Register);
			translator.DelayWrapLoader(typeof(global::ClaimCoinScript), global::ClaimCoinScriptWrap.__Register);
			translator.DelayWrapLoader(typeof(global::ClaimCoinManager), global::ClaimCoinManagerWrap.__Register);
			// A closed generic type needs its own entry for each exact set of type arguments. This
			// one covers only Dictionary<string, MainApp.AppResInfo>. A dictionary with any other
			// key or value type gets nothing from it.
			translator.DelayWrapLoader(typeof(System.Collections.Generic.Dictionary<string, MainApp.AppResInfo>), global::SystemCollectionsGenericDictionary_2_SystemStringMainAppAppResInfo_Wrap.__Register);
			// System.Object and UnityEngine.Object are registered as base types. Members that
			// scripts reach through a base class are served by these entries rather than by each
			// derived wrapper.
			translator.DelayWrapLoader(typeof(System.Object), global::SystemObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Object), global::UnityEngineObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Ray2D), global::UnityEngineRay2DWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.GameObject), global::UnityEngineGameObjectWrap.__Register);
			// Component, Behaviour and MonoBehaviour are listed apart from their subclasses. Each
			// level's own members come from its own wrapper, so removing a base entry drops that
			// level for every derived type.
			translator.DelayWrapLoader(typeof(UnityEngine.Component), global::UnityEngineComponentWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Behaviour), global::UnityEngineBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Transform), global::UnityEngineTransformWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Resources), global::UnityEngineResourcesWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TextAsset), global::UnityEngineTextAssetWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Keyframe), global::UnityEngineKeyframeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AnimationCurve), global::UnityEngineAnimationCurveWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AnimationClip), global::UnityEngineAnimationClipWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MonoBehaviour), global::UnityEngineMonoBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ParticleSystem), global::UnityEngineParticleSystemWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ParticleSystemRenderer), global::UnityEngineParticleSystemRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SkinnedMeshRenderer), global::UnityEngineSkinnedMeshRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Renderer), global::UnityEngineRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WWW), global::UnityEngineWWWWrap.__Register);
			// Only List<int> is covered. A List of any other element type needs its own entry and
			// its own generated wrapper.
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<int>), global::SystemCollectionsGenericList_1_SystemInt32_Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Debug), global::UnityEngineDebugWrap.__Register);
			// This entry serves Dictionary<string, GameObject> only, and is separate from the
			// other dictionary entries in these lists.
			translator.DelayWrapLoader(typeof(System.Collections.Generic.Dictionary<string, UnityEngine.GameObject>), global::SystemCollectionsGenericDictionary_2_SystemStringUnityEngineGameObject_Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Events.UnityEvent), global::UnityEngineEventsUnityEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AsyncOperation), global::UnityEngineAsyncOperationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Random), global::UnityEngineRandomWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Input), global::UnityEngineInputWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Playables.PlayableDirector), global::UnityEnginePlayablesPlayableDirectorWrap.__Register);
        }
		
		static void wrapInit1(LuaEnv luaenv, ObjectTranslator translatorBase)
		{
			var translator = translatorBase as ObjectTranslatorExtensions;
			translator.DelayWrapLoader(typeof(UnityEngine.Playables.PlayableAsset), global::UnityEnginePlayablesPlayableAssetWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Playables.PlayableGraph), global::UnityEnginePlayablesPlayableGraphWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Playables.PlayableBinding), global::UnityEnginePlayablesPlayableBindingWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Playables.PlayableBehaviour), global::UnityEnginePlayablesPlayableBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Video.VideoPlayer), global::UnityEngineVideoVideoPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Bounds), global::UnityEngineBoundsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Color), global::UnityEngineColorWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LayerMask), global::UnityEngineLayerMaskWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Mathf), global::UnityEngineMathfWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Plane), global::UnityEnginePlaneWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Quaternion), global::UnityEngineQuaternionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Ray), global::UnityEngineRayWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RaycastHit), global::UnityEngineRaycastHitWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Time), global::UnityEngineTimeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Touch), global::UnityEngineTouchWrap.__Register);
			// Enums are registered so that scripts can use their members by name. The same applies
			// to RenderMode, SystemLanguage, RuntimePlatform, ScreenOrientation, KeyCode,
			// LoopType, RotateMode and the other enum entries.
			translator.DelayWrapLoader(typeof(UnityEngine.TouchPhase), global::UnityEngineTouchPhaseWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector2), global::UnityEngineVector2Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector3), global::UnityEngineVector3Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector4), global::UnityEngineVector4Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Camera), global::UnityEngineCameraWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Collider2D), global::UnityEngineCollider2DWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Collision2D), global::UnityEngineCollision2DWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.BoxCollider2D), global::UnityEngineBoxCollider2DWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Rigidbody2D), global::UnityEngineRigidbody2DWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Mesh), global::UnityEngineMeshWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ContactPoint2D), global::UnityEngineContactPoint2DWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderMode), global::UnityEngineRenderModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SystemLanguage), global::UnityEngineSystemLanguageWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RuntimePlatform), global::UnityEngineRuntimePlatformWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ScreenOrientation), global::UnityEngineScreenOrientationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Screen), global::UnityEngineScreenWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Application), global::UnityEngineApplicationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Animator), global::UnityEngineAnimatorWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Animation), global::UnityEngineAnimationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AnimationState), global::UnityEngineAnimationStateWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AnimationEvent), global::UnityEngineAnimationEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RuntimeAnimatorController), global::UnityEngineRuntimeAnimatorControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Canvas), global::UnityEngineCanvasWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Rect), global::UnityEngineRectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransform), global::UnityEngineRectTransformWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectOffset), global::UnityEngineRectOffsetWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Sprite), global::UnityEngineSpriteWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Graphic), global::UnityEngineUIGraphicWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler), global::UnityEngineUICanvasScalerWrap.__Register);
			// A nested type is not covered by its outer type's entry. CanvasScaler.ScaleMode and
			// ScreenMatchMode each need their own line, as do the other nested types in these
			// lists.
			translator.DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler.ScaleMode), global::UnityEngineUICanvasScalerScaleModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler.ScreenMatchMode), global::UnityEngineUICanvasScalerScreenMatchModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.GraphicRaycaster), global::UnityEngineUIGraphicRaycasterWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Text), global::UnityEngineUITextWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.InputField), global::UnityEngineUIInputFieldWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Button), global::UnityEngineUIButtonWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image), global::UnityEngineUIImageWrap.__Register);
        }
		
		static void wrapInit2(LuaEnv luaenv, ObjectTranslator translatorBase)
		{
			var translator = translatorBase as ObjectTranslatorExtensions;
			translator.DelayWrapLoader(typeof(UnityEngine.UI.RawImage), global::UnityEngineUIRawImageWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ScrollRect), global::UnityEngineUIScrollRectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Scrollbar), global::UnityEngineUIScrollbarWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Toggle), global::UnityEngineUIToggleWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ToggleGroup), global::UnityEngineUIToggleGroupWrap.__Register);
			// Button.ButtonClickedEvent and ScrollRect.ScrollRectEvent are the event types that
			// onClick and onValueChanged expose. UnityEvent alone covers only the base class.
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Button.ButtonClickedEvent), global::UnityEngineUIButtonButtonClickedEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ScrollRect.ScrollRectEvent), global::UnityEngineUIScrollRectScrollRectEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.GridLayoutGroup), global::UnityEngineUIGridLayoutGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ContentSizeFitter), global::UnityEngineUIContentSizeFitterWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Slider), global::UnityEngineUISliderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Graphics), global::UnityEngineGraphicsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SpriteRenderer), global::UnityEngineSpriteRendererWrap.__Register);
			// DOTween's module classes and extension classes are registered as types, so their
			// static methods become callable from scripts.
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleUI), global::DGTweeningDOTweenModuleUIWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleSprite), global::DGTweeningDOTweenModuleSpriteWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleAudio), global::DGTweeningDOTweenModuleAudioWrap.__Register);
			// ShortcutExtensions, TweenExtensions and TweenSettingsExtensions are static classes,
			// and they are wrapped as such.
			translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions), global::DGTweeningShortcutExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Tween), global::DGTweeningTweenWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Tweener), global::DGTweeningTweenerWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTween), global::DGTweeningDOTweenWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.EaseFactory), global::DGTweeningEaseFactoryWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Ease), global::DGTweeningEaseWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenExtensions), global::DGTweeningTweenExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Sequence), global::DGTweeningSequenceWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenSettingsExtensions), global::DGTweeningTweenSettingsExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenParams), global::DGTweeningTweenParamsWrap.__Register);
			// The value a DOTween shortcut returns has a concrete TweenerCore type, fixed by its
			// three type arguments. Each such combination used from scripts needs its own entry.
			// This one is Vector3 to Vector3 with VectorOptions.
			translator.DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.Options.VectorOptions>), global::DGTweeningCoreTweenerCore_3_UnityEngineVector3UnityEngineVector3DGTweeningPluginsOptionsVectorOptions_Wrap.__Register);
			// This entry covers the float-to-float TweenerCore with FloatOptions, which is
			// distinct from the Vector3 and Color variants.
			translator.DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions>), global::DGTweeningCoreTweenerCore_3_SystemSingleSystemSingleDGTweeningPluginsOptionsFloatOptions_Wrap.__Register);
			// This entry covers the path tween form, whose end value is a Path rather than a
			// Vector3.
			translator.DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, DG.Tweening.Plugins.Core.PathCore.Path, DG.Tweening.Plugins.Options.PathOptions>), global::DGTweeningCoreTweenerCore_3_UnityEngineVector3DGTweeningPluginsCorePathCorePathDGTweeningPluginsOptionsPathOptions_Wrap.__Register);
			translator.DelayWrapLoader(typeof(Spine.Unity.SpineAnimation), global::SpineUnitySpineAnimationWrap.__Register);
			translator.DelayWrapLoader(typeof(Spine.Unity.SkeletonAnimation), global::SpineUnitySkeletonAnimationWrap.__Register);
			translator.DelayWrapLoader(typeof(Spine.Unity.SkeletonMecanim), global::SpineUnitySkeletonMecanimWrap.__Register);
			translator.DelayWrapLoader(typeof(Spine.Unity.SpineSlot), global::SpineUnitySpineSlotWrap.__Register);
			translator.DelayWrapLoader(typeof(Spine.Unity.SpineBone), global::SpineUnitySpineBoneWrap.__Register);
			translator.DelayWrapLoader(typeof(Spine.Slot), global::SpineSlotWrap.__Register);
			translator.DelayWrapLoader(typeof(Spine.SkeletonExtensions), global::SpineSkeletonExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(Spine.AnimationState), global::SpineAnimationStateWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ResourceRequest), global::UnityEngineResourceRequestWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SceneManagement.SceneManager), global::UnityEngineSceneManagementSceneManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SceneManagement.LoadSceneMode), global::UnityEngineSceneManagementLoadSceneModeWrap.__Register);
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.ResourcesManager), global::AssetBundleBrowserAssetBundlePackerResourcesManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.SceneResourcesManager), global::AssetBundleBrowserAssetBundlePackerSceneResourcesManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.GameDownloader), global::AssetBundleBrowserAssetBundlePackerGameDownloaderWrap.__Register);
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleManager), global::AssetBundleBrowserAssetBundlePackerAssetBundleManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager), global::AssetBundleBrowserAssetBundlePackerAssetBundleSubGameManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(WJUtils), global::WJUtilsWrap.__Register);
			translator.DelayWrapLoader(typeof(WJSound2D), global::WJSound2DWrap.__Register);
			translator.DelayWrapLoader(typeof(WJApplication), global::WJApplicationWrap.__Register);
			translator.DelayWrapLoader(typeof(TORVILOR.SettingReader), global::TORVILORSettingReaderWrap.__Register);
			translator.DelayWrapLoader(typeof(TORVILOR.WJAdUtils), global::LIBIIWJAdUtilsWrap.__Register);
			translator.DelayWrapLoader(typeof(TORVILOR.WJChannelUtils), global::LIBIIWJChannelUtilsWrap.__Register);
			translator.DelayWrapLoader(typeof(DynamicAssetManager), global::DynamicAssetManagerWrap.__Register);
        }
		
		static void wrapInit3(LuaEnv luaenv, ObjectTranslator translatorBase)
		{
			var translator = translatorBase as ObjectTranslatorExtensions;
			translator.DelayWrapLoader(typeof(DynamicAsset), global::DynamicAssetWrap.__Register);
			translator.DelayWrapLoader(typeof(DynamicAssetData), global::DynamicAssetDataWrap.__Register);
			// PlayerPrefs is exposed, so scripts can read and write the same stored keys that C#
			// code uses.
			translator.DelayWrapLoader(typeof(UnityEngine.PlayerPrefs), global::UnityEnginePlayerPrefsWrap.__Register);
			// System.GC is exposed so that scripts can call its static members directly.
			translator.DelayWrapLoader(typeof(System.GC), global::SystemGCWrap.__Register);
			translator.DelayWrapLoader(typeof(TORVILOR.CoroutineManager), global::TORVILORCoroutineManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(LuaBehaviourBase), global::LuaBehaviourBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(LBLibraryUnityContainerCore.ContainerCoreXLua.LuaBehaviour.LuaExtensions), global::LBLibraryUnityContainerCoreContainerCoreXLuaLuaBehaviourLuaExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(global::Coroutine_Runner), global::Coroutine_RunnerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WaitForSeconds), global::UnityEngineWaitForSecondsWrap.__Register);
			translator.DelayWrapLoader(typeof(global::UnityEngineObjectExtention), global::UnityEngineObjectExtentionWrap.__Register);
			// ParticleSystem.MainModule is a nested type apart from ParticleSystem, and the
			// ParticleSystem entry does not cover it.
			translator.DelayWrapLoader(typeof(UnityEngine.ParticleSystem.MainModule), global::UnityEngineParticleSystemMainModuleWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SceneManagement.Scene), global::UnityEngineSceneManagementSceneWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MaterialPropertyBlock), global::UnityEngineMaterialPropertyBlockWrap.__Register);
			translator.DelayWrapLoader(typeof(System.DateTime), global::SystemDateTimeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AnimatorStateInfo), global::UnityEngineAnimatorStateInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.GL), global::UnityEngineGLWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Material), global::UnityEngineMaterialWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MeshFilter), global::UnityEngineMeshFilterWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MeshRenderer), global::UnityEngineMeshRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderTexture), global::UnityEngineRenderTextureWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Physics), global::UnityEnginePhysicsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Rigidbody), global::UnityEngineRigidbodyWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.BoxCollider), global::UnityEngineBoxColliderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Physics2D), global::UnityEnginePhysics2DWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TargetJoint2D), global::UnityEngineTargetJoint2DWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SpriteMask), global::UnityEngineSpriteMaskWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SortingLayer), global::UnityEngineSortingLayerWrap.__Register);
			translator.DelayWrapLoader(typeof(Spine.Unity.SkeletonGraphic), global::SpineUnitySkeletonGraphicWrap.__Register);
			translator.DelayWrapLoader(typeof(Spine.SkeletonData), global::SpineSkeletonDataWrap.__Register);
			translator.DelayWrapLoader(typeof(Spine.Skeleton), global::SpineSkeletonWrap.__Register);
			translator.DelayWrapLoader(typeof(DecClickAni), global::DecClickAniWrap.__Register);
			translator.DelayWrapLoader(typeof(PaintCanvas2UGUIController), global::PaintCanvas2UGUIControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(PaintCompleteChecker), global::PaintCompleteCheckerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RaycastHit2D), global::UnityEngineRaycastHit2DWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.CapsuleCollider2D), global::UnityEngineCapsuleCollider2DWrap.__Register);
			translator.DelayWrapLoader(typeof(SelectScroll), global::SelectScrollWrap.__Register);
			translator.DelayWrapLoader(typeof(QAnimation), global::QAnimationWrap.__Register);
			// The Color tween gets its own entry because its type arguments differ from the
			// Vector3 and float forms in wrapInit2.
			translator.DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>), global::DGTweeningCoreTweenerCore_3_UnityEngineColorUnityEngineColorDGTweeningPluginsOptionsColorOptions_Wrap.__Register);
			translator.DelayWrapLoader(typeof(TouchSwallowsTouches), global::TouchSwallowsTouchesWrap.__Register);
			// The fill-origin and fill-method enums of Image are each nested types, so each one
			// needs its own entry for scripts to set fill settings by name.
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.Origin360), global::UnityEngineUIImageOrigin360Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.Origin180), global::UnityEngineUIImageOrigin180Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.Origin90), global::UnityEngineUIImageOrigin90Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.OriginVertical), global::UnityEngineUIImageOriginVerticalWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.OriginHorizontal), global::UnityEngineUIImageOriginHorizontalWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.FillMethod), global::UnityEngineUIImageFillMethodWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.Type), global::UnityEngineUIImageTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(global::UGUIAnchorFitNotchScreen), global::UGUIAnchorFitNotchScreenWrap.__Register);
			translator.DelayWrapLoader(typeof(global::UGUIAnchorFitNotchScreen.Side), global::UGUIAnchorFitNotchScreenSideWrap.__Register);
			translator.DelayWrapLoader(typeof(global::GroupDynamicSelectScroll), global::GroupDynamicSelectScrollWrap.__Register);
			translator.DelayWrapLoader(typeof(global::GroupDynamicSelectScroll.GroupSelectType), global::GroupDynamicSelectScrollGroupSelectTypeWrap.__Register);
			// ItemConfig, ItemConfigWrapper and ItemConfigComparer are nested in
			// GroupDynamicSelectScroll. Each one is listed separately, and the list continues into
			// wrapInit4.
			translator.DelayWrapLoader(typeof(GroupDynamicSelectScroll.ItemConfig), global::GroupDynamicSelectScrollItemConfigWrap.__Register);
        }
		
		static void wrapInit4(LuaEnv luaenv, ObjectTranslator translatorBase)
		{
			var translator = translatorBase as ObjectTranslatorExtensions;
			translator.DelayWrapLoader(typeof(GroupDynamicSelectScroll.ItemConfigWrapper), global::GroupDynamicSelectScrollItemConfigWrapperWrap.__Register);
			translator.DelayWrapLoader(typeof(global::GroupDynamicSelectScroll.ItemConfigComparer), global::GroupDynamicSelectScrollItemConfigComparerWrap.__Register);
			// WJSound2D.PlayingEffectInfo is nested, so the WJSound2D entry in wrapInit2 does not
			// cover it.
			translator.DelayWrapLoader(typeof(WJSound2D.PlayingEffectInfo), global::WJSound2DPlayingEffectInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AudioClip), global::UnityEngineAudioClipWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransform.Axis), global::UnityEngineRectTransformAxisWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransform.Edge), global::UnityEngineRectTransformEdgeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.EventSystems.UIBehaviour), global::UnityEngineEventSystemsUIBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(TMPro.TMP_Text), global::TMProTMP_TextWrap.__Register);
			translator.DelayWrapLoader(typeof(TMPro.TextMeshProUGUI), global::TMProTextMeshProUGUIWrap.__Register);
			// Type, BindingFlags and Missing are registered so that scripts can pass them into
			// reflection-style calls on the C# side.
			translator.DelayWrapLoader(typeof(System.Reflection.Missing), global::SystemReflectionMissingWrap.__Register);
			translator.DelayWrapLoader(typeof(System.Type), global::SystemTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(System.Reflection.BindingFlags), global::SystemReflectionBindingFlagsWrap.__Register);
			// GameDownloader.emState and GameDownloaderManager.TaskInfo are nested types of the
			// download classes, and they are registered separately from those classes.
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.GameDownloader.emState), global::AssetBundleBrowserAssetBundlePackerGameDownloaderemStateWrap.__Register);
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.GameDownloaderManager), global::AssetBundleBrowserAssetBundlePackerGameDownloaderManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.GameDownloaderManager.TaskInfo), global::AssetBundleBrowserAssetBundlePackerGameDownloaderManagerTaskInfoWrap.__Register);
			// Each closed generic base class is its own type to xLua. Members declared on
			// AssetBundleBaseGameManager<AssetBundleManager> get a wrapper only through this
			// entry.
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>), global::AssetBundleBrowserAssetBundlePackerAssetBundleBaseGameManager_1_AssetBundleBrowserAssetBundlePackerAssetBundleManager_Wrap.__Register);
			// MonoSingleton<T> is listed once per T that is used. Each closed type is separate, so
			// the AssetBundleManager and AssetBundleSubGameManager forms each need an entry.
			translator.DelayWrapLoader(typeof(global::MonoSingleton<AssetBundleBrowser.AssetBundlePacker.AssetBundleManager>), global::MonoSingleton_1_AssetBundleBrowserAssetBundlePackerAssetBundleManager_Wrap.__Register);
			translator.DelayWrapLoader(typeof(global::MonoSingleton<AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager>), global::MonoSingleton_1_AssetBundleBrowserAssetBundlePackerAssetBundleSubGameManager_Wrap.__Register);
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleBaseGameManager<AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager>), global::AssetBundleBrowserAssetBundlePackerAssetBundleBaseGameManager_1_AssetBundleBrowserAssetBundlePackerAssetBundleSubGameManager_Wrap.__Register);
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.ResourcesManifest), global::AssetBundleBrowserAssetBundlePackerResourcesManifestWrap.__Register);
			translator.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.ResourcesManifestData), global::AssetBundleBrowserAssetBundlePackerResourcesManifestDataWrap.__Register);
			// The nested types of WJUtils each get an entry, apart from WJUtils itself.
			translator.DelayWrapLoader(typeof(global::WJUtils.ReviewStatus), global::WJUtilsReviewStatusWrap.__Register);
			translator.DelayWrapLoader(typeof(global::WJUtils.ChartboostLocation), global::WJUtilsChartboostLocationWrap.__Register);
			translator.DelayWrapLoader(typeof(global::WJUtils.AppendWatermarkInfo), global::WJUtilsAppendWatermarkInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(TORVILOR.WJAdUtils.ChartboostLevel), global::LIBIIWJAdUtilsChartboostLevelWrap.__Register);
			// System.Enum is registered as a type of its own, apart from each concrete enum.
			translator.DelayWrapLoader(typeof(System.Enum), global::SystemEnumWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.LoopType), global::DGTweeningLoopTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.RotateMode), global::DGTweeningRotateModeWrap.__Register);
			translator.DelayWrapLoader(typeof(ABTestCsUtils), global::ABTestCsUtilsWrap.__Register);
			translator.DelayWrapLoader(typeof(ABTestCsUtils.ABConfVersionType), global::ABTestCsUtilsABConfVersionTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(TORVILOR.RenveVanHelper), global::TORVILORRenveVanHelperWrap.__Register);
			// RenveVanHelper.ADS_FAILED is a nested type and is registered apart from
			// RenveVanHelper.
			translator.DelayWrapLoader(typeof(TORVILOR.RenveVanHelper.ADS_FAILED), global::TORVILORRenveVanHelperADS_FAILEDWrap.__Register);
			translator.DelayWrapLoader(typeof(GameObjectInfo), global::GameObjectInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(SceneVariable), global::SceneVariableWrap.__Register);
			translator.DelayWrapLoader(typeof(DeerUIEventListener), global::DeerUIEventListenerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.KeyCode), global::UnityEngineKeyCodeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Coroutine), global::UnityEngineCoroutineWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WaitUntil), global::UnityEngineWaitUntilWrap.__Register);
			// Dictionary<string, MainApp.GameStateInfo> is another exact closed generic, unrelated
			// to the AppResInfo dictionary in wrapInit0.
			translator.DelayWrapLoader(typeof(System.Collections.Generic.Dictionary<string, MainApp.GameStateInfo>), global::SystemCollectionsGenericDictionary_2_SystemStringMainAppGameStateInfo_Wrap.__Register);
			translator.DelayWrapLoader(typeof(WJApplication.MoreGameEvent), global::WJApplicationMoreGameEventWrap.__Register);
			translator.DelayWrapLoader(typeof(MainApp.AppResInfo), global::MainAppAppResInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(MainApp.GameState), global::MainAppGameStateWrap.__Register);
			// This MonoSingleton form is closed over GameManager, and it is separate from the two
			// asset-bundle forms in wrapInit4.
			translator.DelayWrapLoader(typeof(MonoSingleton<global::GameManager>), global::MonoSingleton_1_GameManager_Wrap.__Register);
			translator.DelayWrapLoader(typeof(ObjEventDelegate), global::ObjEventDelegateWrap.__Register);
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
