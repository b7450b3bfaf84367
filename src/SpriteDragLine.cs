/*
 * Drags a sprite with mouse button 0 along the segment from startT to endT. Update turns a press
 * on this object's collider into drag steps while the pointer stays over an "In" layer collider,
 * and into a release once it leaves or the button goes up. The first step begins the drag, caching
 * the transform and changing sort settings. Each step projects the pointer onto the line, drops
 * steps away from endT and may rotate the target, then sends hover messages and events. Release
 * reverses the drag changes, may run a DOTween back effect, and sends drop messages.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class SpriteDragLine : MonoBehaviour
{
    public Transform startT;
    public Transform endT;
    public Transform thirdT;
    public bool singleDirection;
    /// <summary>
    /// LineEnd is true at or under this XY distance between this component's transform and endT.
    /// </summary>
    public float lineEndDistance = 0.5f;
    /// <summary>
    /// Lerp factor for each drag step. It is set to 0.9 when the drag begins and rises by 0.01 per
    /// step.
    /// </summary>
    private float m_dragMoveDamp;

    /// <summary>
    /// Captured when a drag begins; release and BackPosition restore them.
    /// </summary>
    private Vector3 m_cachePosition;
    private Vector3 m_cacheScale;
    private Vector3 m_cacheRotation;
    /// <summary>
    /// Captured in Start; the SetDefault methods restore them.
    /// </summary>
    private Vector3 m_defaultPosition;
    private Vector3 m_defaultScale;
    private Vector3 m_defaultRotation;

    /// <summary>
    /// World offset from the pointer to the target when the drag begins. It is added to each
    /// projected point when isDragOriginPoint is false, so the target does not jump to the pointer.
    /// </summary>
    private Vector3 m_dragOffset;
    private Vector3 m_screenPosition;
    private Vector3 m_currentPosition;

    private Vector3 m_mousePressPosition;
    private float m_downTime;

    /// <summary>
    /// m_isDown is set by a press on this object and m_isDragging once OnPointerBeginDrag succeeds;
    /// isDragging needs both.
    /// </summary>
    private bool m_isDown;
    private bool m_isDragging;
    private bool m_canDrag = true;
    /// <summary>
    /// Sorting layer of the first SpriteRenderer under dragTarget, recorded in Start and put back
    /// on release.
    /// </summary>
    private string m_sortLayerName;
    private bool m_RotateDragTarget = false;

    [Tooltip("拖动的对象，默认为自己.")]
    public Transform dragTarget;

    [Tooltip("射线检测的Layer")]
    public LayerMask dragRayCastMask = -1;
    public LayerMask dropRayCastMask = -1;
    [Tooltip("射线检测的深度(-raycastDepth,raycastDepth)")]
    public float raycastDepth = 100.0f;

    [Tooltip("如果为null，则使用mainCamera.")]
    public Camera rayCastCamera;
    public bool dragCheckUGUI = true;
    [Tooltip("判断drag时是否忽略上面")]
    public bool dragIgnoreTop = true;
    [Tooltip("判断drop时是否忽略下面")]
    public bool dropIgnoreBottom = true;


    //当mouseDrag时
    [Header("Drag Setting")]
    [Tooltip("在拖动时是否固定在拖动物的原点.")]
    public bool isDragOriginPoint;
    [Tooltip("当isDragOriginPoint为true时，拖动时的偏移值.")]
    public Vector2 dragOffset;
    [Tooltip("主要用于影响层级显示.")]
    public float dragOffsetZ;
    [Tooltip("Drag时的变化的大小.")]
    public float dragChangeScale = 1;
    [Tooltip("Drag时角度的变化值")]
    public float dragChangeRotate = 0;
    [Tooltip("拖动的时候在哪个层.没有设置的话为当前Sort Layer")]
    public string dragSortLayerName;
    [Tooltip("拖动时变化的层级数")]
    public int dragChangeOrder;


    //当mouseUp时
    [Tooltip("触发的原点，默认为当前对象")]
    public Transform triggerPos;
    [Tooltip("触发的类型")]
    public TriggerType triggerType;
    [Tooltip("当触发类型为圆时,设置半径")]
    public float triggerRadius = 0.5f;
    [Tooltip("当触发类型为范围时,设置宽高")]
    public Vector2 triggerRange = new Vector2(0.5f, 0.5f);

    //Event Message
    [Header("Event")]
    public bool sendHoverEvent;
    public string onHoverMethodName = "OnHover";
    public string onHoverOutMethodName = "OnHoverOut";
    public string onDropMethodName = "OnDrop";

    [Header("Back Effect")]
    [Tooltip("释放时，是否自动返回")]
    public bool releaseAutoBack;

    [Tooltip("返回时的效果")]
    public DragBackEffect backEffect;
    [Tooltip("效果时间")]
    public float backDuring = 0.5f;
    [Tooltip("Tween 的效果")]
    public Ease tweenEase = Ease.Linear;

    //event action
    public event Action<SpriteDragLine> OnPrevBeginDragAction;
    public event Action<SpriteDragLine> OnBeginDragAction;
    public event Action<SpriteDragLine> OnDragAction;
    public event Action<SpriteDragLine> OnEndDragAction;
    public event Action<SpriteDragLine> OnTweenStartAction;
    public event Action<SpriteDragLine> OnTweenBackAction;
    public event Action<SpriteDragLine> OnLineToEndAction;

    public delegate bool DragValidCheck();

    /// <summary>
    /// A handler returning false stops a drag from beginning. With several handlers attached, only
    /// the last one's result is used, as for any multicast delegate.
    /// </summary>
    public event DragValidCheck DragValidCheckEvent;

    public float mouseDownTime
    {
        get { return m_downTime; }
    }

    public Vector3 mousePressPosition
    {
        get { return m_mousePressPosition; }
    }

    public bool isDragging
    {
        get { return m_isDragging && m_isDown; }
    }

    public bool canDrag
    {
        get { return m_canDrag; }
        // Setting false also clears the press and drag flags, so steps stop without any release
        // handling.
        set
        {
            m_canDrag = value;
            if (!value)
            {
                m_isDragging = false;
                m_isDown = false;
            }
        }
    }

    public Vector3 defaultScale
    {
        get { return m_defaultScale; }
        set { m_defaultScale = value; }
    }

    public bool shouldRotateDragTarget
    {
        get { return m_RotateDragTarget; }
        set { m_RotateDragTarget = value; }
    }

    /// <summary>
    /// Zero when Start defaulted triggerPos to dragTarget.
    /// </summary>
    public Vector3 orginToTriggerOffset
    {
        get { return dragTarget.position - triggerPos.position; }
    }

    public enum DragBackEffect
    {
        None,
        Immediately,
        TweenPosition,
        TweenScale,
        ScaleDestroy,
        FadeOutDestroy,
        Destroy
    }

    public enum TriggerType
    {
        Point,
        Circle,
        Range
    }

    /// <summary>
    /// Enabling and disabling both drop any press or drag in progress without release handling.
    /// </summary>
    private void OnEnable()
    {
        m_isDown = false;
        m_isDragging = false;
    }

    private void OnDisable()
    {
        m_isDown = false;
        m_isDragging = false;
    }

    private void Start()
    {
        // Unset references are filled in order: dragTarget falls back to this transform,
        // triggerPos to dragTarget, and the camera to Camera.main.
        if (!dragTarget)
        {
            dragTarget = transform;
        }

        if (!triggerPos)
        {
            triggerPos = dragTarget;
        }

        if (!rayCastCamera)
        {
            rayCastCamera = Camera.main;
        }

        // Taken after dragTarget is resolved, so they describe the object that actually moves.
        m_defaultScale = dragTarget.localScale;
        m_defaultRotation = dragTarget.localEulerAngles;
        m_defaultPosition = dragTarget.position;

        // The first SpriteRenderer under dragTarget supplies the resting sorting layer. That layer
        // is also the drag layer when dragSortLayerName is left empty.
        var dragRenderer = dragTarget.GetComponentInChildren<SpriteRenderer>();

        m_sortLayerName = dragRenderer.sortingLayerName;
        if (string.IsNullOrEmpty(dragSortLayerName))
        {
            dragSortLayerName = m_sortLayerName;
        }
    }

    public void SetDefaultPosition()
    {
        if (dragTarget)
        {
            dragTarget.position = m_defaultPosition;
        }
    }

    public void SetDefaultRotation()
    {
        if (dragTarget)
        {
            dragTarget.localEulerAngles = m_defaultRotation;
        }
    }

    public void SetDefaultScale()
    {
        if (dragTarget)
        {
            dragTarget.localScale = m_defaultScale;
        }
    }

    private void Update()
    {
        if (!isActiveAndEnabled)
        {
            return;
        }

        // Two or more touches skip input for the frame and leave any press as it was.
        if (Input.touchCount >= 2)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // A new press is taken only when none is active and InputUtil.isOnUI is false. With
            // dragCheckUGUI, CheckMouseOnUI returning true also skips it.
            if (!(m_isDown) && !InputUtil.isOnUI)
            {
                if (dragCheckUGUI && InputUtil.CheckMouseOnUI())
                {
                    return;
                }

                // A zero direction and zero distance make this a point query at the pointer's
                // world position.
                RaycastHit2D[] hits = Physics2D.RaycastAll(rayCastCamera.ScreenToWorldPoint(Input.mousePosition),Vector2.zero, 0, dragRayCastMask);
                if(hits != null && hits.Length > 0)
                {
                    // A hit on this object records the press time and screen position. With
                    // dragIgnoreTop, the first hit on any other object ends the search, so only a
                    // first hit on this object counts.
                    foreach (var raycastHit2D in hits)
                    {
                        if(raycastHit2D.collider.gameObject == gameObject)
                        {
                            m_isDown = true;

                            m_downTime = Time.realtimeSinceStartup;

                            m_mousePressPosition = Input.mousePosition;
                            break;
                        }
                        else
                        {
                            if (dragIgnoreTop)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
        else if (m_isDown)
        {
            if ( Input.GetMouseButton(0))
            {
            	
            	// While the button is held, the pointer must be over a collider on the layer named
            	// "In". Once it leaves, the drag ends exactly as on release, and a new press is
            	// needed.
            	int inLayerMask = 1 << LayerMask.NameToLayer("In");
				var inHit =Physics2D.Raycast((Vector2) rayCastCamera.ScreenToWorldPoint(Input.mousePosition),  Vector2.zero, 0, inLayerMask);
            	
				if ( inHit.collider == null)
				{
					OnPointerUpHandler();
				}
            	else
            	{
            		OnPointerDragHandler();	
            	}
                
            }
            else if (Input.GetMouseButtonUp(0))
            {
                OnPointerUpHandler();
            }
        }
    }

    private void OnPointerBeginDrag()
    {
        if (!enabled || !m_isDown)
        {
            return;
        }

        // A refusal leaves m_isDragging false, so the drag handler returns and the check runs
        // again on the next held frame.
        if (DragValidCheckEvent != null && !DragValidCheckEvent())
        {
            m_canDrag = false;            
            return;
        }

        if (OnPrevBeginDragAction != null)
        {
            OnPrevBeginDragAction(this);
        }

        m_dragMoveDamp = 0.9f;

        m_canDrag = true;
        m_isDragging = true;

        // Running tweens on the target stop without completing, so the values cached below are
        // where the target is now.
        dragTarget.DOKill(false);
        // Cached before the z offset, scale and rotation changes, so release can restore the state
        // before the drag.
        m_cachePosition = dragTarget.position;
        m_cacheScale = dragTarget.localScale;
        m_cacheRotation = dragTarget.localEulerAngles;

        if (dragChangeScale != 1.0f)
        {
            dragTarget.DOScale(m_cacheScale * dragChangeScale, 0.25f);
        }
        if (dragChangeRotate != 0.0f)
        {
            dragTarget.DOLocalRotate(m_cacheRotation + new Vector3(0, 0, dragChangeRotate), 0.4f);
        }
        // The z shift is undone on release, or by restoring m_cachePosition in a back effect.
        dragTarget.position += new Vector3(0, 0, dragOffsetZ);

        m_currentPosition = m_cachePosition;
        m_dragOffset = Vector3.zero;


        // Every child SpriteRenderer moves to dragSortLayerName and gains dragChangeOrder. Release
        // subtracts the same amount, so each begin must pair with one release.
        var renderList = dragTarget.GetComponentsInChildren<SpriteRenderer>();
        for (int i = 0; i < renderList.Length; i++)
        {
            renderList[i].sortingLayerName = dragSortLayerName;
            renderList[i].sortingOrder += dragChangeOrder;
        }

        // Reusing the target's screen depth maps the pointer to a world point in the target's
        // plane.
        m_screenPosition = rayCastCamera.WorldToScreenPoint(dragTarget.position);
        if (!isDragOriginPoint)
        {
            m_dragOffset = dragTarget.position - rayCastCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_screenPosition.z));
        }

        if (OnBeginDragAction != null)
        {
            OnBeginDragAction(this);
        }
    }

    /// <summary>
    /// Projects pt onto the unbounded line through begin and end. The factor a is the dot of (pt -
    /// begin) with (begin - end), divided by that direction's squared length. Example: begin (0,0),
    /// end (4,0), pt (2,3) give k = -4, p = 0, a = -8 / 16 = -0.5, so the result is (2,0). When
    /// begin and end are within 0.001 on both axes, begin is returned.
    /// </summary>
    private Vector2 GetFootOfPerpendicular(Vector2 pt, Vector2 begin, Vector2 end)
    {
        Vector2 dst;
        float k = begin.x - end.x;
        float p = begin.y - end.y;
        if (Mathf.Abs(k) < 0.001 && Mathf.Abs(p) < 0.001)
        {
            dst = begin;
            return dst;
        }
        float a = (pt.x - begin.x) * (begin.x - end.x) + (pt.y - begin.y) * (begin.y - end.y);
        a = a / (k * k + p * p);
        dst.x = begin.x + a * (k);
        dst.y = begin.y + a * (p);
        return dst;
    }

    /// <summary>
    /// Only the end is capped here; a point before startT stays on the extended line. A positive
    /// dot means dst lies past endT. Example: start (0,0), end (4,0), dst (5,0) gives t = 4, so the
    /// result is (4,0). The result keeps pos's z.
    /// </summary>
    private Vector3 GetCoord(Vector3 pos)
    {
        Vector2 dst = GetFootOfPerpendicular(pos, startT.position, endT.position);
        Vector2 v = endT.position - startT.position;
        Vector2 v1 = dst - (Vector2) endT.position;
        float t = Vector2.Dot(v, v1); //向量点积（Dot product） dst处于end之后
        if (t > 0)
            dst = endT.position;
        return new Vector3(dst.x, dst.y, pos.z);
    }

    public bool LineEnd()
    {
        // Measures this component's transform, not dragTarget, and ignores z.
        float d = Vector2.Distance(endT.position, transform.position);
        return d <= lineEndDistance;
    }

    private void OnPointerDragHandler()
    {
        // The first step of a press begins the drag. dragBeginPos records the pointer's screen
        // position at that moment.
        if ( enabled && !m_isDragging)
        {
            OnPointerBeginDrag();
            dragBeginPos = Input.mousePosition;
        }

        if (!enabled || !m_isDragging)
        {
            return;
        }

        // Damping goes 0.9, 0.91, and so on, so after about ten steps the target goes straight to
        // the projected point; Lerp clamps any value above 1.
        if (m_dragMoveDamp < 1)
        {
            m_dragMoveDamp += 0.01f;
        }
        // Steps do nothing until the pointer is more than 10 pixels from where the drag began, so
        // a short tap does not move the target.
        if (Vector2.Distance(Input.mousePosition, dragBeginPos) <= 10)
        {
            return;
        }

        m_screenPosition = rayCastCamera.WorldToScreenPoint(dragTarget.position);
        var position = new Vector3(Input.mousePosition.x,Input.mousePosition.y, m_screenPosition.z);

        m_currentPosition = rayCastCamera.ScreenToWorldPoint(position);
		
		//计算垂线坐标
		m_currentPosition = GetCoord(m_currentPosition);
		
        // Offsets are added after projection, so the final point can sit off the line by the
        // offset.
        if (!isDragOriginPoint)
        {
            m_currentPosition += m_dragOffset;
        }
        else
        {
            m_currentPosition += (Vector3)dragOffset;
        }
		// Only XY counts. A step whose dot with the direction to endT is below -0.01 is dropped,
		// so the target moves only toward endT or sideways. Example: target (1,0), endT (4,0) and
		// new point (0.5,0) give a dot of -1.5, so the step is skipped.
		Vector2 moveStep = m_currentPosition - dragTarget.position;
		Vector2 toEnd = endT.position - dragTarget.position;

		float d = Vector2.Dot (moveStep,toEnd);
		if (d < -0.01) 
		{

			return;
		}
        // Sampled before the move so it can be compared with LineEnd after it.
        bool wasLineEnd = LineEnd();
       dragTarget.position = Vector3.Lerp(dragTarget.position, m_currentPosition, m_dragMoveDamp);

        if(shouldRotateDragTarget)
        {
			// atan is the angle of the startT-to-endT direction from the positive x axis. btan
			// uses the endT-to-thirdT direction when thirdT is set, and otherwise equals atan.
			float atan = -Vector2.SignedAngle(endT.position - startT.position,Vector2.right);
			float btan = atan;
			//如果设置是按绿色射线计算的话，则进行拖拽
			if(thirdT!=null)
			    btan = -Vector2.SignedAngle(thirdT.position - endT.position,Vector2.right);
			//当出发两个不等的值了的时候，进行插值旋转处理
			float l = 0;
				
				// l is the target's fraction along the segment. It comes from y when the segment's
				// x spread is 0.01 or less, and otherwise from x. Example: start (0,0), end (4,0)
				// and target x 1 give l = 0.25, a quarter of the way from q1 to q2.
				if (Mathf.Abs(endT.position.x - startT.position.x) <= 0.01) 
				{
					l = (dragTarget.position.y - startT.position.y) / (endT.position.y - startT.position.y);
				} 
				else 
				{
					l = (dragTarget.position.x - startT.position.x) / (endT.position.x - startT.position.x);
				}
				
				// Both angles get 180 degrees added. Quaternion.Lerp clamps l to 0..1, so points
				// past either end keep that end's rotation.
				Quaternion q1 = Quaternion.Euler (0, 0, atan + 180);
				Quaternion q2 = Quaternion.Euler (0, 0, btan + 180);

				dragTarget.localRotation = Quaternion.Lerp (q1, q2, l);
		}

        if (sendHoverEvent)
        {
            Collider2D[] hits=null;
            // Overlaps are tested at triggerPos with triggerType's shape. Range passes
            // triggerRange doubled as the box size and triggerPos's z rotation as the angle.
            if(triggerType == TriggerType.Point)
            {
                hits = Physics2D.OverlapPointAll(triggerPos.position, dropRayCastMask, -raycastDepth, raycastDepth);
            }else if (triggerType == TriggerType.Circle)
            {
                hits = Physics2D.OverlapCircleAll(triggerPos.position, triggerRadius, dropRayCastMask, -raycastDepth, raycastDepth);
            }
            else if (triggerType == TriggerType.Range)
            {
                hits = Physics2D.OverlapBoxAll(triggerPos.position, triggerRange * 2, triggerPos.eulerAngles.z, dropRayCastMask, -raycastDepth, raycastDepth);
            }

            if (hits!=null && hits.Length>0)
            {
                // Other hit objects receive the hover message with the dragged object. With
                // dropIgnoreBottom only the first hit is looked at, even when it is this object.
                // This object then gets the whole hit array, or the hover-out message when nothing
                // overlaps.
                foreach (var hit in hits)
                {
                    if (hit.gameObject != gameObject)
                        hit.SendMessage(onHoverMethodName, dragTarget.gameObject,SendMessageOptions.DontRequireReceiver);
                    if(dropIgnoreBottom)
                    {
                        break;
                    }
                }

                gameObject.SendMessage(onHoverMethodName, hits, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                gameObject.SendMessage(onHoverOutMethodName, SendMessageOptions.DontRequireReceiver);
            }
        }
        if(OnDragAction != null)
        {
            OnDragAction(this);
        }
        // Raised on the frame the sprite comes within lineEndDistance of endT.
        if (!wasLineEnd && LineEnd() && OnLineToEndAction != null)
        {
            OnLineToEndAction(this);
        }
    }

    Vector3 dragBeginPos = Vector3.zero;

    private void OnApplicationFocus(bool hasFocus)
    {
        // Losing focus mid-drag runs the release path, so the target is not left in its drag
        // state.
        if (!hasFocus && m_canDrag && m_isDragging)
        {
            OnPointerUpHandler();
        }
    }

    private void OnPointerUpHandler()
    {
        // Cleared first, so a press whose drag was refused also ends here.
        m_isDown = false;

        if (!enabled || !m_isDragging)
        {
            return;
        }

        m_isDragging = false;

        dragTarget.DOKill(false);

        // Scale and rotation tween back to the cached values over 0.25 seconds.
        if (dragChangeScale != 1.0f)
        {
            dragTarget.DOScale(m_cacheScale, 0.25f);
        }
        if (dragChangeRotate != 0.0f)
        {
            dragTarget.DOLocalRotate(m_cacheRotation, 0.25f);
        }
        // Without releaseAutoBack, only the z offset and the sort changes are undone, and the
        // target stays where it was dropped.
        if (releaseAutoBack)
        {
            BackPosition();
        }
        else
        {
            dragTarget.position -= new Vector3(0, 0, dragOffsetZ);
            var renderList1 = dragTarget.GetComponentsInChildren<SpriteRenderer>();
            for (int i = 0; i < renderList1.Length; i++)
            {
                renderList1[i].sortingLayerName = m_sortLayerName;
                renderList1[i].sortingOrder -= dragChangeOrder;
            }
        }

        // Drop messages follow the hover rules with onDropMethodName, but nothing is sent when no
        // collider overlaps.
        if (sendHoverEvent)
        {
            Collider2D[] hits = null;
            if (triggerType == TriggerType.Point)
            {
                hits = Physics2D.OverlapPointAll(triggerPos.position, dropRayCastMask, -raycastDepth, raycastDepth);
            }
            else if (triggerType == TriggerType.Circle)
            {
                hits = Physics2D.OverlapCircleAll(triggerPos.position, triggerRadius, dropRayCastMask, -raycastDepth, raycastDepth);
            }
            else if (triggerType == TriggerType.Range)
            {
                hits = Physics2D.OverlapBoxAll(triggerPos.position, triggerRange * 2, triggerPos.eulerAngles.z, dropRayCastMask, -raycastDepth, raycastDepth);
            }

            if (hits != null && hits.Length > 0)
            {
                foreach (var hit in hits)
                {
                    if (hit.gameObject != gameObject)
                        hit.SendMessage(onDropMethodName, dragTarget.gameObject, SendMessageOptions.DontRequireReceiver);
                    if(dropIgnoreBottom)
                    {
                        break;
                    }
                }
                
                gameObject.SendMessage(onDropMethodName, hits, SendMessageOptions.DontRequireReceiver);
            }
        }
        if(OnEndDragAction != null)
        {
            OnEndDragAction(this);
        }
    }

    public void BackPosition(DragBackEffect effect)
    {
        // backEffect is restored right after BackPosition returns, while any tween it started
        // keeps running.
        DragBackEffect old = backEffect;
        backEffect = effect;
        BackPosition();
        backEffect = old;
    }

    public void BackPosition()
    {
        if(OnTweenStartAction != null)
        {
            OnTweenStartAction(this);
        }
        // Each tweening effect turns off this component and m_canDrag until its tween completes,
        // so no press is taken meanwhile; OnTweenBackAction fires on completion.
        switch (backEffect)
        {
            // Immediately and the default case, which None reaches, put back sort layer, order,
            // position, rotation and scale at once.
            case DragBackEffect.Immediately:
                var renderList1 = dragTarget.GetComponentsInChildren<SpriteRenderer>();
                for (int i = 0; i < renderList1.Length; i++)
                {
                    renderList1[i].sortingLayerName = m_sortLayerName;
                    renderList1[i].sortingOrder -= dragChangeOrder;
                }

                dragTarget.position = m_cachePosition;
                dragTarget.localEulerAngles = m_cacheRotation;
                dragTarget.localScale = m_cacheScale;
                break;
            case DragBackEffect.Destroy:
                Destroy(dragTarget.gameObject);
                break;
            case DragBackEffect.TweenPosition:
                enabled = false;
                m_canDrag = false;
                dragTarget.DOLocalRotate(m_cacheRotation, backDuring).SetEase(tweenEase);
                dragTarget.DOScale(m_cacheScale, backDuring).SetEase(tweenEase);
                // The move keeps the current z. The snap to m_cachePosition on completion also
                // removes the drag z offset, and sorting is restored only then.
                dragTarget.DOMove(new Vector3(m_cachePosition.x, m_cachePosition.y, dragTarget.position.z), backDuring).
                    SetEase(tweenEase).OnComplete(() =>
                    {
                        enabled = true;
                        m_canDrag = true;
                        dragTarget.position = m_cachePosition;
                        var renderList2 = dragTarget.GetComponentsInChildren<SpriteRenderer>();
                        for (int i = 0; i < renderList2.Length; i++)
                        {
                            renderList2[i].sortingLayerName = m_sortLayerName;
                            renderList2[i].sortingOrder -= dragChangeOrder;
                        }
                        if(OnTweenBackAction != null)
                        {
                            OnTweenBackAction(this);
                        }
                    });
                break;
            case DragBackEffect.TweenScale:
                enabled = false;
                m_canDrag = false;
                // Position, rotation and sorting are restored at once, then scale grows from zero
                // to the cached scale.
                var renderList3 = dragTarget.GetComponentsInChildren<SpriteRenderer>();
                for (int i = 0; i < renderList3.Length; i++)
                {
                    renderList3[i].sortingLayerName = m_sortLayerName;
                    renderList3[i].sortingOrder -= dragChangeOrder;
                }
                dragTarget.position = m_cachePosition;
                dragTarget.localScale = Vector3.zero;
                dragTarget.localEulerAngles = m_cacheRotation;
                dragTarget.DOScale(m_cacheScale, backDuring).SetEase(tweenEase).OnComplete(() =>
                {
                    enabled = true;
                    m_canDrag = true;
                    if (OnTweenBackAction != null)
                    {
                        OnTweenBackAction(this);
                    }
                });
                break;
            case DragBackEffect.ScaleDestroy:
                enabled = false;
                m_canDrag = false;
                // The target's object is destroyed when the tween completes, before
                // OnTweenBackAction is raised.
                dragTarget.DOScale(Vector3.zero, backDuring).SetEase(tweenEase).OnComplete(() =>
                {
                    Destroy(dragTarget.gameObject);
                    if (OnTweenBackAction != null)
                    {
                        OnTweenBackAction(this);
                    }
                });
                break;
            case DragBackEffect.FadeOutDestroy:
                {
                    enabled = false;
                    m_canDrag = false;
                    // A CanvasGroup is added to the target's object and its alpha is faded to 0
                    // before the object is destroyed.
                    var canvasGroup = dragTarget.gameObject.AddComponent<CanvasGroup>();
                    canvasGroup.DOFade(0, backDuring).SetEase(tweenEase).OnComplete(() =>
                    {
                        Destroy(dragTarget.gameObject);
                        if (OnTweenBackAction != null)
                        {
                            OnTweenBackAction(this);
                        }
                    });
                }
                break;
            default:
                var renderList = dragTarget.GetComponentsInChildren<SpriteRenderer>();
                for (int i = 0; i < renderList.Length; i++)
                {
                    renderList[i].sortingLayerName = m_sortLayerName;
                    renderList[i].sortingOrder -= dragChangeOrder;
                }
                dragTarget.position = m_cachePosition;
                dragTarget.localEulerAngles = m_cacheRotation;
                dragTarget.localScale = m_cacheScale;
                break;
        }
    }
}
