/*
 * Builds the lookup that xLua uses for extension methods, mapping each extended type to the static
 * methods whose first parameter is that type. It covers texture helpers, DOTween shortcuts and
 * tween settings, and Spine skeleton helpers. The whole job is done in a static constructor, which
 * first replaces the inherited map with a new dictionary and then sets two inherited array-access
 * hooks. Each closed generic TweenerCore counts as its own type, so SetOptions is listed once per
 * value and option type. For example, Vector2 tweens and Vector4 tweens each get their own entry
 * even though the method name is the same.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Scripting;
using UnityEngine.UI;
using System.Reflection;
using Object = UnityEngine.Object;
using XLua;
using Exception = System.Exception;
using LBLibraryUnityContainerCore.ContainerCoreXLua.LuaBehaviour;
using ContainerCoreMain;
using Spine;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins;
using DG.Tweening;
using DG.Tweening.CustomPlugins;


namespace XLua
{
    /// <summary>
    /// Derives from XLua.InternalGlobals and declares no fields or instance members of its own. Its
    /// whole effect comes from writing that base class's static fields. Static fields belong to the
    /// declaring type, so every reader of InternalGlobals sees the values written here, not a
    /// private copy.
    /// </summary>
    internal class InternalGlobalsExtensions : XLua.InternalGlobals
	{
		#region ExtensionMethod
	
		/// <summary>
		/// The runtime runs this once, on first access to a static member of
		/// InternalGlobalsExtensions itself or when the first instance is created. Reading the
		/// fields through InternalGlobals alone does not trigger it. If anything inside throws, the
		/// type becomes unusable and every later access to it throws TypeInitializationException.
		/// </summary>
		static InternalGlobalsExtensions()
		{
			
			// Each key is the type of an extension method's first parameter, and each value lists
			// the methods callable on that type. Wrapping a method group in a Func or Action of an
			// exact signature and taking .Method picks one overload at compile time. For example,
			// DOFade on CanvasGroup returns a float tweener, while DOFade on Outline returns a
			// Color tweener, and DOColor on LineRenderer takes two Color2 values plus a float. A
			// changed library signature therefore breaks the build instead of failing at lookup.
			// Keys must be distinct, because a repeated key makes this initializer throw
			// ArgumentException.
			extensionMethodMap = new Dictionary<Type, IEnumerable<MethodInfo>>
			{
				{typeof(List<UnityEngine.Object>), new List<MethodInfo> {new Func<List<UnityEngine.Object>, UnityEngine.Texture2D[]>(LBLibraryUnityContainerCore.ContainerCoreXLua.LuaBehaviour.LuaExtensions.ToTextureArray).Method, new Func<List<UnityEngine.Object>, UnityEngine.Texture2D[]>(ContainerCoreMain.Extensions.ToTextureArray).Method, new Func<List<UnityEngine.Object>, UnityEngine.Texture2D[]>(LBLibraryUnityContainerCore.ContainerCoreXLua.LuaBehaviour.LuaExtensions.ToTextureArray).Method}},
				{typeof(string), new List<MethodInfo> {new Func<string, UnityEngine.Transform>(ContainerCoreMain.Extensions.FindByHierarchyPath).Method}},
				{typeof(Texture2D), new List<MethodInfo> {new Func<Texture2D, Rect, int, int, Texture2D>(ContainerCoreMain.Extensions.CreateTextureFromAtlas).Method}},
				{typeof(Texture), new List<MethodInfo> {new Func<Texture, float, float, float, bool, Rect>(ContainerCoreMain.Extensions.BestFit).Method}},
				{typeof(UnityEngine.CanvasGroup), new List<MethodInfo> {new Func<UnityEngine.CanvasGroup, float, float, DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions>>(DG.Tweening.DOTweenModuleUI.DOFade).Method}},
				{typeof(UnityEngine.UI.LayoutElement), new List<MethodInfo> {new Func<UnityEngine.UI.LayoutElement, UnityEngine.Vector2, float, bool, DG.Tweening.Core.TweenerCore<UnityEngine.Vector2, UnityEngine.Vector2, DG.Tweening.Plugins.Options.VectorOptions>>(DG.Tweening.DOTweenModuleUI.DOFlexibleSize).Method, new Func<UnityEngine.UI.LayoutElement, UnityEngine.Vector2, float, bool, DG.Tweening.Core.TweenerCore<UnityEngine.Vector2, UnityEngine.Vector2, DG.Tweening.Plugins.Options.VectorOptions>>(DG.Tweening.DOTweenModuleUI.DOMinSize).Method, new Func<UnityEngine.UI.LayoutElement, UnityEngine.Vector2, float, bool, DG.Tweening.Core.TweenerCore<UnityEngine.Vector2, UnityEngine.Vector2, DG.Tweening.Plugins.Options.VectorOptions>>(DG.Tweening.DOTweenModuleUI.DOPreferredSize).Method}},
				{typeof(UnityEngine.UI.Outline), new List<MethodInfo> {new Func<UnityEngine.UI.Outline, UnityEngine.Color, float, DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>>(DG.Tweening.DOTweenModuleUI.DOColor).Method, new Func<UnityEngine.UI.Outline, float, float, DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>>(DG.Tweening.DOTweenModuleUI.DOFade).Method, new Func<UnityEngine.UI.Outline, UnityEngine.Vector2, float, DG.Tweening.Core.TweenerCore<UnityEngine.Vector2, UnityEngine.Vector2, DG.Tweening.Plugins.Options.VectorOptions>>(DG.Tweening.DOTweenModuleUI.DOScale).Method}},
				{typeof(UnityEngine.AudioSource), new List<MethodInfo> {new Func<UnityEngine.AudioSource, float, float, DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions>>(DG.Tweening.DOTweenModuleAudio.DOFade).Method, new Func<UnityEngine.AudioSource, float, float, DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions>>(DG.Tweening.DOTweenModuleAudio.DOPitch).Method}},
				{typeof(UnityEngine.Audio.AudioMixer), new List<MethodInfo> {new Func<UnityEngine.Audio.AudioMixer, string, float, float, DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions>>(DG.Tweening.DOTweenModuleAudio.DOSetFloat).Method, new Func<UnityEngine.Audio.AudioMixer, bool, int>(DG.Tweening.DOTweenModuleAudio.DOComplete).Method, new Func<UnityEngine.Audio.AudioMixer, bool, int>(DG.Tweening.DOTweenModuleAudio.DOKill).Method, new Func<UnityEngine.Audio.AudioMixer, int>(DG.Tweening.DOTweenModuleAudio.DOFlip).Method, new Func<UnityEngine.Audio.AudioMixer, float, bool, int>(DG.Tweening.DOTweenModuleAudio.DOGoto).Method, new Func<UnityEngine.Audio.AudioMixer, int>(DG.Tweening.DOTweenModuleAudio.DOPause).Method, new Func<UnityEngine.Audio.AudioMixer, int>(DG.Tweening.DOTweenModuleAudio.DOPlay).Method, new Func<UnityEngine.Audio.AudioMixer, int>(DG.Tweening.DOTweenModuleAudio.DOPlayBackwards).Method, new Func<UnityEngine.Audio.AudioMixer, int>(DG.Tweening.DOTweenModuleAudio.DOPlayForward).Method, new Func<UnityEngine.Audio.AudioMixer, int>(DG.Tweening.DOTweenModuleAudio.DORestart).Method, new Func<UnityEngine.Audio.AudioMixer, int>(DG.Tweening.DOTweenModuleAudio.DORewind).Method, new Func<UnityEngine.Audio.AudioMixer, int>(DG.Tweening.DOTweenModuleAudio.DOSmoothRewind).Method, new Func<UnityEngine.Audio.AudioMixer, int>(DG.Tweening.DOTweenModuleAudio.DOTogglePause).Method}},
				{typeof(UnityEngine.Light), new List<MethodInfo> {new Func<UnityEngine.Light, UnityEngine.Color, float, DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>>(DG.Tweening.ShortcutExtensions.DOColor).Method, new Func<UnityEngine.Light, float, float, DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions>>(DG.Tweening.ShortcutExtensions.DOIntensity).Method, new Func<UnityEngine.Light, float, float, DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions>>(DG.Tweening.ShortcutExtensions.DOShadowStrength).Method, new Func<UnityEngine.Light, UnityEngine.Color, float, DG.Tweening.Tweener>(DG.Tweening.ShortcutExtensions.DOBlendableColor).Method}},
				{typeof(UnityEngine.LineRenderer), new List<MethodInfo> {new Func<UnityEngine.LineRenderer, DG.Tweening.Color2, DG.Tweening.Color2, float, DG.Tweening.Tweener>(DG.Tweening.ShortcutExtensions.DOColor).Method}},

				{typeof(DG.Tweening.Core.TweenerCore<Vector2, Vector2, DG.Tweening.Plugins.Options.VectorOptions>), new List<MethodInfo> {
					new Func<DG.Tweening.Core.TweenerCore<Vector2, Vector2, DG.Tweening.Plugins.Options.VectorOptions>, bool, DG.Tweening.Tweener>(DG.Tweening.TweenSettingsExtensions.SetOptions).Method,
					new Func<DG.Tweening.Core.TweenerCore<Vector2, Vector2, DG.Tweening.Plugins.Options.VectorOptions>, DG.Tweening.AxisConstraint, bool, DG.Tweening.Tweener>(DG.Tweening.TweenSettingsExtensions.SetOptions).Method,
				}
				},
				{typeof(DG.Tweening.Core.TweenerCore<Vector4, Vector4, DG.Tweening.Plugins.Options.VectorOptions>), new List<MethodInfo> {
					new Func<DG.Tweening.Core.TweenerCore<Vector4, Vector4, DG.Tweening.Plugins.Options.VectorOptions>, bool, DG.Tweening.Tweener>(DG.Tweening.TweenSettingsExtensions.SetOptions).Method,
					new Func<DG.Tweening.Core.TweenerCore<Vector4, Vector4, DG.Tweening.Plugins.Options.VectorOptions>, DG.Tweening.AxisConstraint, bool, DG.Tweening.Tweener>(DG.Tweening.TweenSettingsExtensions.SetOptions).Method,
				}
				},
				{typeof(DG.Tweening.Core.TweenerCore<Quaternion, Vector3, DG.Tweening.Plugins.Options.QuaternionOptions>), new List<MethodInfo> {
					new Func<DG.Tweening.Core.TweenerCore<Quaternion, Vector3, DG.Tweening.Plugins.Options.QuaternionOptions>, bool, DG.Tweening.Tweener>(DG.Tweening.TweenSettingsExtensions.SetOptions).Method,
				}
				},
				{typeof(DG.Tweening.Core.TweenerCore<Rect, Rect, DG.Tweening.Plugins.Options.RectOptions>), new List<MethodInfo> {
					new Func<DG.Tweening.Core.TweenerCore<Rect, Rect, DG.Tweening.Plugins.Options.RectOptions>, bool, DG.Tweening.Tweener>(DG.Tweening.TweenSettingsExtensions.SetOptions).Method,
				}
				},
				{typeof(DG.Tweening.Core.TweenerCore<string, string, DG.Tweening.Plugins.Options.StringOptions>), new List<MethodInfo> {
					new Func<DG.Tweening.Core.TweenerCore<string, string, DG.Tweening.Plugins.Options.StringOptions>, bool, DG.Tweening.ScrambleMode, string, DG.Tweening.Tweener>(DG.Tweening.TweenSettingsExtensions.SetOptions).Method,
				}
				},
				{typeof(DG.Tweening.Core.TweenerCore<Vector3, Vector3[], DG.Tweening.Plugins.Options.Vector3ArrayOptions>), new List<MethodInfo> {
					new Func<DG.Tweening.Core.TweenerCore<Vector3, Vector3[], DG.Tweening.Plugins.Options.Vector3ArrayOptions>, bool, DG.Tweening.Tweener>(DG.Tweening.TweenSettingsExtensions.SetOptions).Method,
					new Func<DG.Tweening.Core.TweenerCore<Vector3, Vector3[], DG.Tweening.Plugins.Options.Vector3ArrayOptions>, DG.Tweening.AxisConstraint, bool, DG.Tweening.Tweener>(DG.Tweening.TweenSettingsExtensions.SetOptions).Method,
				}
				},

				{typeof(Spine.VertexAttachment), new List<MethodInfo> {new Func<Spine.VertexAttachment, bool>(Spine.SkeletonExtensions.IsWeighted).Method}},
				{typeof(Spine.Attachment), new List<MethodInfo> {new Func<Spine.Attachment, bool>(Spine.SkeletonExtensions.IsRenderable).Method}},
				{typeof(Spine.TransformMode), new List<MethodInfo> {new Func<Spine.TransformMode, bool>(Spine.SkeletonExtensions.InheritsRotation).Method, new Func<Spine.TransformMode, bool>(Spine.SkeletonExtensions.InheritsScale).Method}},
				{typeof(Spine.Animation), new List<MethodInfo> {new Action<Spine.Animation, Spine.Skeleton, float, bool>(Spine.SkeletonExtensions.PoseSkeleton).Method, new Action<Spine.Animation, Spine.Skeleton>(Spine.SkeletonExtensions.SetKeyedItemsToSetupPose).Method}},
				{typeof(Spine.TrackEntry), new List<MethodInfo> {new Action<Spine.TrackEntry>(Spine.SkeletonExtensions.AllowImmediateQueue).Method}},
				{typeof(Spine.Skin), new List<MethodInfo> {new Action<Spine.Skin, string, Spine.SkeletonData, List<string>>(Spine.SkeletonExtensions.FindNamesForSlot).Method, new Action<Spine.Skin, string, Spine.SkeletonData, List<Spine.Attachment>>(Spine.SkeletonExtensions.FindAttachmentsForSlot).Method}},
			};
			// Converts StaticLuaCallbacks.__tryArrayGet to the delegate type of genTryArrayGetPtr,
			// which compiles only if the parameter and return types match that delegate. The hook
			// is set after the map is built, so an exception in the dictionary initializer leaves
			// this hook unassigned as well.
			InternalGlobals.genTryArrayGetPtr = StaticLuaCallbacks.__tryArrayGet;
			// The matching set hook is assigned right after the get hook. Once this constructor
			// finishes, both array reads and writes point at StaticLuaCallbacks.
			InternalGlobals.genTryArraySetPtr = StaticLuaCallbacks.__tryArraySet;
		}
		
		#endregion
    }
}
