using UnityEngine;
using XLua;

/// <summary>
/// Capture the OnMouseDown,Drag,OnMouseUp event of an object.
/// no-collider attached objects have so no Mouse-event,so you need attach a collider.
/// </summary>
[LuaCallCSharp]
public class ObjEventDelegate : MonoBehaviour
{
	[CSharpCallLua]
	public delegate void event_delegate(GameObject go);

	public ObjEventDelegate.event_delegate OnClickDown;
	public ObjEventDelegate.event_delegate OnDrag;
	public ObjEventDelegate.event_delegate OnDragBegin;
	public ObjEventDelegate.event_delegate OnClickUp;

	private Vector2 startPos;

	private Vector2 currentPos;

	private Vector2 delta;

	private bool dragBeginState;

	/// <summary>
	/// Returns the existing component or adds one, so repeated calls on one object share the same
	/// handlers.
	/// </summary>
	public static ObjEventDelegate Get(GameObject go)
	{
		ObjEventDelegate objEventDelegate = go.GetComponent<ObjEventDelegate>();
		if (objEventDelegate == null)
			objEventDelegate = go.AddComponent<ObjEventDelegate>();
		return objEventDelegate;
	}

	private void OnMouseDown()
	{
		if (this.OnClickDown != null)
		{
			this.OnClickDown(base.gameObject);
		}
		this.startPos = Input.mousePosition;
	}

	private void DragBegin()
	{
		if (this.OnDragBegin != null)
		{
			this.dragBeginState = true;
			this.OnDragBegin(base.gameObject);
		}
	}

	private void OnMouseDrag()
	{
		if (this.OnDrag != null)
		{
			this.currentPos = Input.mousePosition;
			this.delta = this.currentPos - this.startPos;
			// Frames with no pointer movement fire nothing.
			if (!(this.delta == Vector2.zero))
			{
				// The first move after a press fires OnDragBegin instead of OnDrag. The flag
				// clears in OnMouseUp.
				if (this.OnDragBegin != null && !this.dragBeginState)
				{
					this.DragBegin();
				}
				else
				{
					// Resetting the start point makes each OnDrag measure movement since the
					// previous OnDrag.
					this.startPos = Input.mousePosition;
					this.OnDrag(base.gameObject);
				}
			}
		}
	}

	private void OnMouseUp()
	{
		this.dragBeginState = false;
		if (this.OnClickUp != null)
		{
			this.OnClickUp(base.gameObject);
		}
	}
}
