/*
 * Scrolls a stack of scene layers sideways with parallax, in three ways: following touch drags,
 * flinging on release and springing back near the edges, and on command. Awake takes the first
 * listed layer as the main layer, reads its BoxCollider2D to get the scroll bounds and hooks its
 * touch events. Every move goes through PlayAllSceneAutoMoveAni, which works out one x for the
 * main layer and gives each deeper layer a smaller share of it. Update checks the bounds on every
 * frame, and two flags record whether a fling or a springback is running. Scripted moves are
 * DOTween sequences under one shared target id, so StopAutoMoveAni can cancel them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
public class SceneScroll : MonoBehaviour
{
    #region 公开属性
    [Tooltip("场景层的最大宽度，用于判断左右边界使用，可以使用DeerTools/Attach Collider添加大致的，然后手动调节")]
    public float SceneScrollWidth;
    /// <summary>
    /// 场景中滑动的层级的列表，请按照从前到后的顺序添加
    /// </summary>
    [Tooltip("场景中滑动的层级的列表，请按照从前到后的顺序添加")]
    public List<GameObject> SceneLayerList = new List<GameObject>();
    /// <summary>
    /// 场景层移动速度递减的系数，最大为1.0，依次递减
    /// </summary>
    [Tooltip("场景层移动速度递减的系数，最大为1.0，依次递减")]
    [Range(0.5f, 0.1f)]
    public float LayerMoveDecreaseRatio = 0.1f;
    /// <summary>
    /// 场景回弹的像素宽度
    /// </summary>
    [Tooltip("场景回弹的像素宽度")]
    public float SpringbackWidth = 40;
    /// <summary>
    /// 是否会随Touch事件移动
    /// </summary>
    [Tooltip("是否会随Touch事件移动")]
    public bool IsMoveEnable = true;
    /// <summary>
    /// 默认的初始化的定位的GameObject
    /// </summary>
    [Tooltip("默认的初始化的定位的GameObject")]
    public GameObject DefaultInitPosGo;
    #endregion

    #region 私有常量和属性
    /// <summary>
    /// The first entry of SceneLayerList; all bounds and touch input come from this layer.
    /// </summary>
    private GameObject mMainSceneLayerGo;
    private DeerUIEventListener mMainSceneUIEvent;
    /// <summary>
    /// Largest x the main layer may take (its right edge meets the screen's right edge). For a
    /// width of 2000, a screen of 800 and offset 0 this is 600, and mRightBorderX is -600.
    /// </summary>
    private float mLeftBorderX;
    private float mRightBorderX;
    private float mScreenWidth;
    /// <summary>
    /// DOTween target id set on delayed sequences so StopAutoMoveAni can kill them by this string.
    /// </summary>
    private string mDoTweenAniTargetString = "SceneScrollMoveAni";
    /// <summary>
    /// 是否正在惯性移动
    /// </summary>
    private bool mIsMomentumAni = false;
    /// <summary>
    /// 是否正在回弹中
    /// </summary>
    private bool mIsSpringbackAni = false;
    #endregion

    #region 回调相关
    /// <summary>
    /// Signature shared by the three touch callbacks that outside code can set.
    /// </summary>
    public delegate void SceneScrollTouchEventCallback(GameObject go, PointerEventData data);
    /// <summary>
    /// Invoked when a scripted move finishes, or right away when the move time is zero.
    /// </summary>
    public delegate void AutoMoveEndCallback();
    private SceneScrollTouchEventCallback mTouchBeginCallback;
    private SceneScrollTouchEventCallback mTouchMovingCallback;
    private SceneScrollTouchEventCallback mTouchEndCallback;
    #endregion

    /// <summary>
    /// If the list is empty or the main layer has no BoxCollider2D, Awake logs and returns before
    /// the bounds are set or the touch events are hooked.
    /// </summary>
    private void Awake()
    {
        if (SceneLayerList.Count == 0)
        {
            Debug.LogError("场景层级列表为空，请至少选择一个层级");
            return;
        }

        mMainSceneLayerGo = SceneLayerList[0];

        BoxCollider2D collider = mMainSceneLayerGo.GetComponent<BoxCollider2D>();

        if (collider == null)
        {
            Debug.LogError("没有在主层级中找到BoxCollider2D组件，请查看是否添加");
            return;
        }
        // Overwrites the inspector value with the collider's width.
        SceneScrollWidth = collider.size.x;

        // Screen pixels scaled by DeerCSUtils.GetPixelSizeAdjustment, so the bounds and the
        // collider use the same units.
        mScreenWidth = Screen.width * DeerCSUtils.GetPixelSizeAdjustment();
        mLeftBorderX = SceneScrollWidth * 0.5f - mScreenWidth * 0.5f - collider.offset.x;
        mRightBorderX = mScreenWidth * 0.5f - SceneScrollWidth * 0.5f - collider.offset.x;
        mMainSceneUIEvent = mMainSceneLayerGo.GetComponent<DeerUIEventListener>();
        if (mMainSceneUIEvent == null)
        {
            // Adds a listener when none is present, so touch input works without setting one up in
            // the editor.
            mMainSceneUIEvent = mMainSceneLayerGo.AddComponent<DeerUIEventListener>();
        }
        mMainSceneUIEvent.OnTouchBegin += MainSceneLayerOnTouchBegin;
        mMainSceneUIEvent.OnMoving += MainSceneLayerOnMoving;
        mMainSceneUIEvent.OnTouchEnd += MainSceneLayerOnTouchEnd;

    }

    void Start()
    {
    }

    private void Update()
    {
        // Runs every frame so that a layer pushed past a bound by a drag or a fling is corrected
        // on the next frame.
        CheckLeftAndRightBorder();
    }

    private void OnDestroy()
    {
        mMainSceneUIEvent.OnTouchBegin -= MainSceneLayerOnTouchBegin;
        mMainSceneUIEvent.OnMoving -= MainSceneLayerOnMoving;
        mMainSceneUIEvent.OnTouchEnd -= MainSceneLayerOnTouchEnd;
    }

    /// <summary>
    /// 检查左右边界是否有越界的情况，有的话自动回弹
    /// </summary>
    /// <returns>位置是否有超出左右边界的情况，没有超出边界时返回True</returns>
    private bool CheckLeftAndRightBorder()
    {
        // While a springback runs, no check is made. The flag is cleared only by StopSpringbackAni
        // at the next touch begin, so until then a position past a bound is not clamped.
        if (mIsSpringbackAni == true)
        {
            return true;
        }
        //根据左右边界进行越界的回弹
        if (mMainSceneLayerGo.transform.localPosition.x >= mLeftBorderX)
        {
            // During a fling, crossing a bound starts a springback instead of a hard stop.
            if (mIsMomentumAni == true)
            {
                PlaySpringbackAni(GetSpringbackMovePos());
            }
            else
            {
                // Only the main layer is clamped, and its y and z are reset to 0. The other layers
                // keep the parallax position from the last move.
                mMainSceneLayerGo.transform.localPosition = new Vector3(mLeftBorderX, 0f, 0f);
            }

            return false;
        }
        else if (mMainSceneLayerGo.transform.localPosition.x <= mRightBorderX)
        {
            if (mIsMomentumAni == true)
            {
                PlaySpringbackAni(GetSpringbackMovePos());
            }
            else
            {
                mMainSceneLayerGo.transform.localPosition = new Vector3(mRightBorderX, 0f, 0f);
            }
            return false;
        }
        return true;
    }

    #region TouchEvent

    /// <summary>
    /// MainSceneLayerGo的Touch事件监听
    /// </summary>
    /// <param name="go"></param>
    /// <param name="data"></param>
    private void MainSceneLayerOnTouchBegin(GameObject go, PointerEventData data)
    {
        if (IsMoveEnable == false)
        {
            return;
        }
        // The outside callback runs before the running animations are stopped.
        if (mTouchBeginCallback != null)
        {
            mTouchBeginCallback(go, data);
        }

        // Stops both the fling and the springback so the finger takes control at once.
        StopMomentumAni();
        StopSpringbackAni();
    }
    /// <summary>
    /// 场景MainSceneLayerGo的Touch事件监听
    /// </summary>
    /// <param name="go"></param>
    /// <param name="data"></param>
    private void MainSceneLayerOnMoving(GameObject go, PointerEventData data)
    {
        if (IsMoveEnable == false)
        {
            return;
        }
        if (mTouchMovingCallback != null)
        {
            mTouchMovingCallback(go, data);
        }
        //使用当前值立即切换
        PlayAllSceneAutoMoveAni(new Vector3(mMainSceneUIEvent.PixelOffsetPos.x, 0f, 0f), 0f, true);
    }
    /// <summary>
    /// 场景MainSceneLayerGo的Touch事件监听
    /// </summary>
    /// <param name="go"></param>
    /// <param name="data"></param>
    private void MainSceneLayerOnTouchEnd(GameObject go, PointerEventData data)
    {
        if (IsMoveEnable == false)
        {
            return;
        }
        if (mTouchEndCallback != null)
        {
            mTouchEndCallback(go, data);
        }
        // PixelOffsetPos is handed to the fling, which decides between a fling and a springback.
        PlayMomentumAni(mMainSceneUIEvent.PixelOffsetPos);
    }

    #endregion

    #region 私有方法

    private void PlayAllSceneAutoMoveAni(Vector3 toPos, float moveTime, bool isAddCurrentPos, bool isLinerAni = false, AutoMoveEndCallback callback = null)
    {
        // A delayed callback is a sequence tagged with mDoTweenAniTargetString, so StopAutoMoveAni
        // can cancel it. With zero time the callback runs after the layers are moved.
        if (callback != null)
        {
            if (moveTime > 0f)
            {
                Sequence seq = DOTween.Sequence();
                seq.AppendInterval(moveTime);
                seq.AppendCallback(() =>
                {
                    callback();
                });
                seq.SetTarget(mDoTweenAniTargetString);
            }
        }

        // Because the main layer's full localPosition is added, its y and z are carried over too,
        // scaled by each layer's ratio.
        if (isAddCurrentPos == true)
        {
            // The target is the main layer's; each layer's position comes from it by its own ratio.
            toPos = mMainSceneLayerGo.transform.localPosition + toPos;
        }
        for (int i = 0; i < SceneLayerList.Count; i++)
        {
            GameObject layerGo = SceneLayerList[i];

            // Each layer's share falls by LayerMoveDecreaseRatio per index and never drops below
            // 0.5. For 0.2 and five layers: 1.0, 0.8, 0.6, 0.5 (raised from 0.4), 0.5.
            float ratio = 1f - LayerMoveDecreaseRatio * i;
            if (ratio <= 0.5f)
            {
                ratio = 0.5f;
            }
            Vector3 layerPos = toPos * ratio;
            if (moveTime > 0f)
            {
                if (isLinerAni == false)
                {
                    // Moves for a fling, a springback or a drag use OutQuad; the public scripted
                    // moves pass isLinerAni true.
                    layerGo.transform.DOLocalMove(layerPos, moveTime).SetEase(Ease.OutQuad);
                }
                else
                {
                    layerGo.transform.DOLocalMove(layerPos, moveTime).SetEase(Ease.Linear);
                }
            }
            else
            {
                layerGo.transform.localPosition = layerPos;
            }
        }

        // Zero-time moves call back right away, after every layer has been placed.
        if (callback != null && moveTime <= 0f)
        {
            callback();
        }
    }

    private void PlayMomentumAni(Vector2 changePos)
    {
        Vector2 springbackPos = GetSpringbackMovePos();
        // A zero result means the main layer is not inside a springback zone, so a fling is
        // allowed.
        if (springbackPos.x == 0)
        {
            // With this flag set, Update turns a crossing of a bound into a springback.
            mIsMomentumAni = true;

            // The fling goes three times the release offset, over 0.01 s for each unit of it. For
            // x = 50 it moves 150 over 0.5 s; for x = 0 the layers are only re-placed at once.
            Vector3 toPos = new Vector3(changePos.x * 3f, 0f, 0f);

            float moveTime = Mathf.Abs(changePos.x) * 0.01f;

            PlayAllSceneAutoMoveAni(toPos, moveTime, true);
        }
        else
        {
            PlaySpringbackAni(springbackPos);
        }
    }

    private void StopMomentumAni()
    {
        // DOKill on each layer's transform ends its DOLocalMove tweens. Tagged delayed sequences
        // are not affected.
        mIsMomentumAni = false;
        for (int i = 0; i < SceneLayerList.Count; i++)
        {
            GameObject layerGo = SceneLayerList[i];
            layerGo.transform.DOKill();
        }
    }

    /// <summary>
    /// 获取当前场景位置，判断是否有回弹的位置，没有时返回0
    /// </summary>
    private Vector2 GetSpringbackMovePos()
    {
        Vector3 resultPos = Vector3.zero;
        float currentX = mMainSceneLayerGo.transform.localPosition.x;

        // Each zone is SpringbackWidth deep, inside a bound. With bounds 600 and -600 and a width
        // of 40, an x of 560 or more returns 560, and an x of -560 or less returns -560. When the
        // two zones overlap, the right-hand one is checked last and wins.
        if (currentX >= mLeftBorderX - SpringbackWidth)
        {
            resultPos = new Vector3(mLeftBorderX - SpringbackWidth, 0f, 0f);
        }
        if (currentX <= mRightBorderX + SpringbackWidth)
        {
            resultPos = new Vector3(mRightBorderX + SpringbackWidth, 0f, 0f);
        }
        return resultPos;
    }

    private void PlaySpringbackAni(Vector2 movePos)
    {
        // A target of exactly 0 is read as no springback and ignored.
        if (movePos.x != 0)
        {
            // Set before the move so the border check in Update stands aside while it plays.
            mIsSpringbackAni = true;
            float moveTime = 0.5f;
            StopMomentumAni();
            // Absolute target with isAddCurrentPos false; each layer eases to movePos times its
            // ratio over 0.5 s.
            PlayAllSceneAutoMoveAni(movePos, moveTime, false);
        }
    }

    private void StopSpringbackAni()
    {
        mIsSpringbackAni = false;
        for (int i = 0; i < SceneLayerList.Count; i++)
        {
            GameObject layerGo = SceneLayerList[i];
            layerGo.transform.DOKill();
        }
    }

    /// <summary>
    /// Clamps a wanted main-layer x to the inner edges of the springback zones. With bounds ±600
    /// and a width of 40, -700 becomes -560 and 700 becomes 560.
    /// </summary>
    private float GetWillMovePosX(float moveX)
    {
        if (moveX >= mLeftBorderX - SpringbackWidth)
        {
            moveX = mLeftBorderX - SpringbackWidth;
        }
        else if (moveX <= mRightBorderX + SpringbackWidth)
        {
            moveX = mRightBorderX + SpringbackWidth;
        }
        return moveX;
    }

    #endregion

    #region 公共方法
    /// <summary>
    /// 显示成左边界，进入右侧大门；向右跳转一定距离显示下一个场景
    /// </summary>
    /// <param name="moveTime">移动方式，0f为无动效瞬间移动，其他为动效移动</param>
    /// <param name="callback">移动完后的回调函数</param>
    public void ShowMapLeftPos(float moveTime = 0f, AutoMoveEndCallback callback = null)
    {
        // Absolute linear move of the main layer to its largest allowed x, so the scene's left end
        // is shown.
        PlayAllSceneAutoMoveAni(new Vector3(mLeftBorderX, 0f, 0f), moveTime, false, true, callback);
    }
    /// <summary>
    /// 显示成右边界，进入左侧大门；向左跳转一定距离显示下一个场景
    /// </summary>
    /// <param name="moveTime">移动方式，0f为无动效瞬间移动，其他为动效移动</param>
    /// <param name="callback">移动完后的回调函数</param>
    public void ShowMapRightPos(float moveTime = 0f, AutoMoveEndCallback callback = null)
    {
        PlayAllSceneAutoMoveAni(new Vector3(mRightBorderX, 0f, 0f), moveTime, false, true, callback);
    }
    /// <summary>
    /// 显示场景进门的门
    /// </summary>
    /// <param name="moveTime">移动方式，0f为无动效瞬间移动，其他为动效移动</param>
    /// <param name="callback">移动完后的回调函数</param>
    public void ShowEnterDoorPos(float moveTime = 0f, AutoMoveEndCallback callback = null)
    {
        ShowGameObjectToScreenCenter(DefaultInitPosGo, moveTime, 0f, false, callback);
    }
    /// <summary>
    /// 将对应的GameObject移动到屏幕中心位置
    /// </summary>
    /// <param name="go">目标GameObject</param>
    /// <param name="moveTime">移动时间</param>
    /// <param name="offsetPosX">移动后偏移位置</param>
    /// <param name="isAddCurrentPos">是否在当前位置累加</param>
    public void ShowGameObjectToScreenCenter(GameObject go, float moveTime = 0f, float offsetPosX = 0f, bool isAddCurrentPos = false, AutoMoveEndCallback callback = null)
    {
        if (go == null)
        {
            return;
        }
        // The target main-layer x is the negative of go's local x.
        float moveX = -go.transform.localPosition.x;

        moveX = GetWillMovePosX(moveX);

        // The offset is added after clamping, so it can carry the target past the zone edge.
        moveX += offsetPosX;

        // When isAddCurrentPos is true, the clamped value is used as an offset from the current x,
        // not as a position.
        PlayAllSceneAutoMoveAni(new Vector3(moveX, 0f, 0f), moveTime, isAddCurrentPos, true, callback);
    }

    /// <summary>
    /// 右侧进门，左侧出门的地图循环效果
    /// </summary>
    /// <param name="delayTime">间隔时间</param>
    /// <param name="callback">最后移动完成的回调</param>
    public void PlayRightToEnterDoorAni(float delayTime = 1f, AutoMoveEndCallback callback = null)
    {
        // Jumps at once to the right end, then after delayTime sequences a 2 s linear move to the
        // left end. After 2.1 s more (0.1 s of slack after that move) comes a 1 s move to
        // DefaultInitPosGo, which then calls callback. With delayTime 1 the callback comes at
        // about 4.1 s.
        ShowMapRightPos(0f);
        Sequence seq = DOTween.Sequence();
        seq.AppendInterval(delayTime);
        seq.AppendCallback(() =>
        {
            ShowMapLeftPos(2f);
        });
        seq.AppendInterval(2.1f);
        seq.AppendCallback(() =>
        {
            ShowEnterDoorPos(1f, callback);
        });
        // Tagged so StopAutoMoveAni can cancel the steps that have not run yet.
        seq.SetTarget(mDoTweenAniTargetString);
    }

    /// <summary>
    /// 左侧进门，右侧出门的地图循环效果
    /// </summary>
    /// <param name="delayTime">间隔时间</param>
    /// <param name="callback">最后移动完成的回调</param>
    public void PlayLeftToEnterDoorAni(float delayTime = 1f, AutoMoveEndCallback callback = null)
    {
        ShowMapLeftPos(0f);
        Sequence seq = DOTween.Sequence();
        seq.AppendInterval(delayTime);
        seq.AppendCallback(() =>
        {
            ShowMapRightPos(2f);
        });
        seq.AppendInterval(2.1f);
        seq.AppendCallback(() =>
        {
            ShowEnterDoorPos(1f, callback);
        });
        seq.SetTarget(mDoTweenAniTargetString);
    }
    /// <summary>
    /// 停止自动移动动效
    /// </summary>
    public void StopAutoMoveAni()
    {
        // Kills the tagged sequences first and then each layer's running tweens, so no callback
        // left in a sequence can start a new move.
        DOTween.Kill(mDoTweenAniTargetString);
        for (int i = 0; i < SceneLayerList.Count; i++)
        {
            GameObject layerGo = SceneLayerList[i];
            layerGo.transform.DOKill();
        }
    }
    /// <summary>
    /// 设置触摸开始时的回调函数
    /// </summary>
    /// <param name="callback"></param>
    public void SetSceneScrollTouchBeginCallback(SceneScrollTouchEventCallback callback)
    {
        // Only one callback is kept per event: a new one replaces the old, and null removes it.
        mTouchBeginCallback = callback;
    }
    /// <summary>
    /// 设置触摸时的回调函数
    /// </summary>
    /// <param name="callback"></param>
    public void SetSceneScrollTouchMovingCallback(SceneScrollTouchEventCallback callback)
    {
        mTouchMovingCallback = callback;
    }
    /// <summary>
    ///  设置触摸结束的回调函数
    /// </summary>
    /// <param name="callback"></param>
    public void SetSceneScrollTouchEndCallback(SceneScrollTouchEventCallback callback)
    {
        mTouchEndCallback = callback;
    }

    #endregion

}
