using UnityEngine;

/// <summary>
/// Plays the object's Animator clip after a tap, and reports taps and clip ends through static
/// events shared by all instances.
/// </summary>
public class DecClickAni : MonoBehaviour
{
    public delegate void DecClickGameObjectCallback(GameObject go);
    public static event DecClickGameObjectCallback OnDecClickCallback;
    public delegate void DecClickVoidCallback();
    public static event DecClickVoidCallback OnAniCompleteCallback;
    Animator mAnimator = null;
    void Start()
    {
        mAnimator = gameObject.GetComponent<Animator>();
        if (mAnimator == null)
        {
            Debug.LogWarning("当前GameObject没有找到Animator组件，请检测");
            return;
        }
        // 获取动画相关
        AnimatorClipInfo[] clips = mAnimator.GetCurrentAnimatorClipInfo(0);
        // The Animator is kept disabled so the clip doesn't play until tapped; it is disabled only
        // after the query, since a disabled Animator reports no clip.
        mAnimator.enabled = false;
        // With no clip on layer 0, Start returns before the tap listener is added, so the object
        // never responds.
        if (clips == null || clips.Length == 0)
        {
            return;
        }
        AnimationClip clip = clips[0].clip;

        // 动画结束后发出消息
        // The clip may be shared, so the event is added only where the clip does not hold it yet.
        bool hasEvent = false;
        foreach (AnimationEvent e in clip.events)
        {
            if (e.functionName == "OnAniComplete") hasEvent = true;
        }
        if (!hasEvent)
        {
            AnimationEvent eve = new AnimationEvent();
            eve.time = clip.length;
            // The animation event calls OnAniComplete by name, so renaming that method breaks it
            // without a compile error.
            eve.functionName = "OnAniComplete";
            clip.AddEvent(eve);
        }

        // 添加点击回调
        DeerUIEventListener DeerUIEventListener = gameObject.GetComponent<DeerUIEventListener>();
        if (DeerUIEventListener == null)
        {
            DeerUIEventListener = gameObject.AddComponent<DeerUIEventListener>();
        }
        DeerUIEventListener.OnSingleClick += new DeerUIEventListener.EventParams(DecOnClick);
        DeerUIEventListener.IsRaycastToParentEvent = true;
    }
    void OnAniComplete()
    {
        if (OnAniCompleteCallback != null)
        {
            OnAniCompleteCallback();
        }
        mAnimator.enabled = false;
    }

    public void SetDecClickCallback(DecClickGameObjectCallback callback)
    {
        // This replaces all subscribers of the static event, for every instance.
        OnDecClickCallback = callback;
    }

    // 点击事件首先是播放动画，然后表现层执行相对应的操作
    private void DecOnClick(GameObject go, UnityEngine.EventSystems.PointerEventData data)
    {
        // The key passed to CanClick is the same string for every instance.
        if (!WJUtils.CanClick("MainSceneDecClickAni", 1.0f)) return;

        if (OnDecClickCallback != null)
        {
            OnDecClickCallback(go);
        }
        mAnimator.enabled = true;
    }
}
