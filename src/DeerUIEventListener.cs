/*
 * Each pointer callback updates the shared touch state (mIsTouching, mIsClick, the Pixel* fields
 * and mLastEventData), raises its event, then forwards the same data to the parent listener when
 * forwarding is on. mIsTouching is set only by a press accepted while TouchEnabled, and drag and
 * release are ignored without it; mIsClick lasts from the press until a drag starts or
 * EndThisTouch runs. Click events are never forwarded.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Turns the pointer events on a UI object into a touch stream: OnTouchBegin, OnMoving, OnTouchEnd, and OnSingleClick
/// for a tap without a drag, each carrying this GameObject and the PointerEventData. Positions and offsets are screen
/// pixels times DeerCSUtils.GetPixelSizeAdjustment(), so in UI units. With IsRaycastToParentEvent the touch stream is
/// handed on to the nearest parent listener (ParentEvent), so dragging a child moves what the parent moves, while the
/// child still gets its own single click.
/// </summary>
public class DeerUIEventListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, ICanvasRaycastFilter
{
    public delegate void EventParams(GameObject go, PointerEventData data);

    public event EventParams OnTouchBegin;
    public event EventParams OnMoving;
    public event EventParams OnTouchEnd;
    /// <summary>
    /// Raised by MoveFollowTouch just before the object moves, on the press and on every drag step.
    /// </summary>
    public event EventParams OnWillMoveTo;
    public event EventParams OnSingleClick;

    // 是否响应触摸（关闭时射线检测不到，触摸穿透到下层）
    public bool TouchEnabled = true;
    // 把触摸事件传给父节点上的监听
    public bool IsRaycastToParentEvent = false;
    /// <summary>
    /// When left null, GetParentEvent finds and caches it on first use.
    /// </summary>
    public DeerUIEventListener ParentEvent = null;
    // 物体跟随手指移动（加上TouchOffsetPos），按下时用OffsetPosAniMoveTime秒移过去
    public bool AutoMoveFollowTouch = false;
    public Vector2 TouchOffsetPos = Vector2.zero;
    public float OffsetPosAniMoveTime = 0f;

    // 按下的位置、上一次的位置、这一次移动的偏移、总偏移
    public Vector2 PixelTouchBeginPos = Vector2.zero;
    public Vector2 PixelLastTouchPos = Vector2.zero;
    public Vector2 PixelOffsetPos = Vector2.zero;
    public Vector2 PixelTotalOffsetPos = Vector2.zero;

    // A move of fewer screen pixels than this from the press is no drag (Unity's drag threshold).
    private const float CLICK_MAX_PIXEL = 10f;

    private bool mIsTouching = false;
    private bool mIsClick = false;
    private PointerEventData mLastEventData = null;

    public Vector3 GetTouchWorldPos(PointerEventData pevneData)
    {
        Vector3 worldPos = transform.position;
        RectTransform rectTransform = transform as RectTransform;
        if (rectTransform != null)
        {
            RectTransformUtility.ScreenPointToWorldPointInRectangle(rectTransform, pevneData.position, pevneData.pressEventCamera, out worldPos);
        }
        return worldPos;
    }

    public void OnPointerClick(PointerEventData pevneData)
    {
        if (!TouchEnabled || !mIsClick) return;
        if (OnSingleClick != null)
        {
            OnSingleClick(gameObject, pevneData);
        }
    }

    public void OnPointerDown(PointerEventData pevneData)
    {
        if (!TouchEnabled) return;
        mIsTouching = true;
        mIsClick = true;
        mLastEventData = pevneData;
        PixelTouchBeginPos = pevneData.position * DeerCSUtils.GetPixelSizeAdjustment();
        PixelLastTouchPos = PixelTouchBeginPos;
        // Offsets restart at zero on each press, so the IsDragOut checks see only the current
        // touch.
        PixelOffsetPos = Vector2.zero;
        PixelTotalOffsetPos = Vector2.zero;
        if (AutoMoveFollowTouch)
        {
            MoveFollowTouch(pevneData, OffsetPosAniMoveTime);
        }
        if (OnTouchBegin != null)
        {
            OnTouchBegin(gameObject, pevneData);
        }
        if (GetParentEvent() != null)
        {
            // The parent applies its own TouchEnabled check; if it is disabled, it never starts
            // the touch and ignores the rest of it.
            ParentEvent.OnPointerDown(pevneData);
        }
    }

    public void OnPointerUp(PointerEventData pevneData)
    {
        // There is no TouchEnabled check here, so a touch started while enabled still ends if
        // touch is turned off mid-press.
        if (!mIsTouching) return;
        mIsTouching = false;
        mLastEventData = pevneData;
        if (OnTouchEnd != null)
        {
            OnTouchEnd(gameObject, pevneData);
        }
        if (GetParentEvent() != null)
        {
            ParentEvent.OnPointerUp(pevneData);
        }
    }

    public void OnBeginDrag(PointerEventData pevneData)
    {
        if (!mIsTouching) return;
        // 拖动开始就不再算点击
        mIsClick = false;
        if (GetParentEvent() != null)
        {
            ParentEvent.OnBeginDrag(pevneData);
        }
    }

    public void OnDrag(PointerEventData pevneData)
    {
        if (!mIsTouching) return;
        mLastEventData = pevneData;
        Vector2 touchPos = pevneData.position * DeerCSUtils.GetPixelSizeAdjustment();
        PixelOffsetPos = touchPos - PixelLastTouchPos;
        PixelLastTouchPos = touchPos;
        // Example with adjustment 0.5: a press at (100, 100) stores (50, 50); a drag to (140, 100)
        // gives step (20, 0) and total (20, 0); a further drag to (160, 100) gives step (10, 0)
        // and total (30, 0).
        PixelTotalOffsetPos = touchPos - PixelTouchBeginPos;
        if (AutoMoveFollowTouch)
        {
            MoveFollowTouch(pevneData, 0f);
        }
        if (OnMoving != null)
        {
            OnMoving(gameObject, pevneData);
        }
        if (GetParentEvent() != null)
        {
            ParentEvent.OnDrag(pevneData);
        }
    }

    public void OnEndDrag(PointerEventData pevneData)
    {
        // This only forwards; no local state changes when a drag ends.
        if (GetParentEvent() != null)
        {
            ParentEvent.OnEndDrag(pevneData);
        }
    }

    // 射线检测：关闭触摸时让触摸穿透
    public bool IsRaycastLocationValid(Vector2 point, Camera eventCamera)
    {
        return TouchEnabled;
    }

    // 立即结束这次触摸（之后的移动和抬起都不再处理，也不算点击）
    public void EndThisTouch()
    {
        if (!mIsTouching) return;
        mIsTouching = false;
        mIsClick = false;
        if (OnTouchEnd != null)
        {
            // No new event arrives here, so OnTouchEnd gets the data from the last press, drag or
            // release.
            OnTouchEnd(gameObject, mLastEventData);
        }
        if (GetParentEvent() != null)
        {
            // The parent's forwarded touch ends too, so the parent also ignores the rest of the
            // gesture.
            ParentEvent.EndThisTouch();
        }
    }

    public void SetTouchEnabled(bool isEnabled)
    {
        TouchEnabled = isEnabled;
    }

    public bool GetTouchEnabled()
    {
        return TouchEnabled;
    }

    // 这次触摸是否是点击（没有拖动）
    public bool GetIsClick()
    {
        return mIsClick;
    }

    public bool IsDragOutLeft(float offset = 0f)
    {
        // These four checks compare the total offset since the press with a margin in UI units;
        // e.g. IsDragOutLeft(50) is true once the touch is more than 50 units left of its start,
        // and y grows upward, as in screen coordinates.
        return PixelTotalOffsetPos.x < -offset;
    }

    public bool IsDragOutRight(float offset = 0f)
    {
        return PixelTotalOffsetPos.x > offset;
    }

    public bool IsDragOutUp(float offset = 0f)
    {
        return PixelTotalOffsetPos.y > offset;
    }

    public bool IsDragOutDown(float offset = 0f)
    {
        return PixelTotalOffsetPos.y < -offset;
    }

    // 跟着手指移动的物体：抬起时离按下的位置不远就算点击
    public bool IsClickWithMovingThing()
    {
        // Both sides are in UI units: with adjustment 0.5 the limit is 5 units, which is 10 screen
        // pixels.
        return PixelTotalOffsetPos.magnitude < CLICK_MAX_PIXEL * DeerCSUtils.GetPixelSizeAdjustment();
    }

    private DeerUIEventListener GetParentEvent()
    {
        if (!IsRaycastToParentEvent) return null;
        if (ParentEvent == null && transform.parent != null)
        {
            // The search starts at the parent, so this component is never its own parent; a miss
            // leaves ParentEvent null, and the search runs again on the next call.
            ParentEvent = transform.parent.GetComponentInParent<DeerUIEventListener>();
        }
        return ParentEvent;
    }

    private void MoveFollowTouch(PointerEventData pevneData, float moveTime)
    {
        if (OnWillMoveTo != null)
        {
            OnWillMoveTo(gameObject, pevneData);
        }
        Vector3 worldPos = GetTouchWorldPos(pevneData);
        // The touch is projected onto this rect's plane in world space and then into the parent's
        // local space, because localPosition is what gets set.
        Vector3 targetPos = transform.parent != null ? transform.parent.InverseTransformPoint(worldPos) : worldPos;
        targetPos += (Vector3)TouchOffsetPos;
        targetPos.z = transform.localPosition.z;
        // Killing this object's earlier tween keeps a press-time tween from fighting later drag
        // steps; drag steps pass 0 and jump straight to the touch.
        DOTween.Kill(this);
        if (moveTime > 0f)
        {
            transform.DOLocalMove(targetPos, moveTime).SetId(this);
        }
        else
        {
            transform.localPosition = targetPos;
        }
    }
}
