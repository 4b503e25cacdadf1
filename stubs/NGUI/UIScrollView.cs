// Replaces the NGUI plug-in's UIScrollView: moves its content inside the clip region of its panel.
// Moving shifts the transform one way and the panel's clip offset the other, so the clip stays put
// on screen. Drags follow the movement axis; a drag that meets an end of the content stops there
// and reports it (onDragMovingToTheEnd, this game's addition, as is onMoving). ResetPosition puts
// the content's pivot corner on the clip region's.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public enum DragEffect
	{
		None,
		Momentum,
		MomentumAndSpring,
	}

	public delegate void OnDragNotification();
	public delegate void OnMoving(Vector3 delta);
	public delegate void OnDragToTheEnd(bool isRight);

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool smoothDragStart = true;
	public bool restrictWithinPanel = true;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;

	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	public OnMoving onMoving;
	public OnDragToTheEnd onDragMovingToTheEnd;

	[System.NonSerialized] UIPanel mPanel;
	[System.NonSerialized] bool mPressed = false;
	[System.NonSerialized] bool mDragStarted = false;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = NGUITools.Find<UIPanel>(gameObject);
			return mPanel;
		}
	}

	/// <summary>The box around the content's widgets, in the scroll view's space.</summary>
	public Bounds bounds
	{
		get { return NGUIMath.CalculateRelativeWidgetBounds(transform); }
	}

	bool canMoveHorizontally { get { return movement != Movement.Vertical; } }

	bool canMoveVertically { get { return movement != Movement.Horizontal; } }

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition = transform.localPosition + relative;
		if (panel != null)
		{
			Vector2 co = panel.clipOffset;
			panel.clipOffset = new Vector2(co.x - relative.x, co.y - relative.y);
		}
		if (onMoving != null) onMoving(relative);
	}

	/// <summary>Puts the content's contentPivot point on the same point of the clip region.</summary>
	public void ResetPosition()
	{
		if (panel == null) return;
		Bounds b = bounds;
		if (b.size.x == 0f && b.size.y == 0f) return;
		Vector4 clip = panel.finalClipRegion;
		Vector2 po = NGUIMath.GetPivotOffset(contentPivot);
		float cx = clip.x - clip.z * 0.5f + po.x * clip.z;
		float cy = clip.y - clip.w * 0.5f + po.y * clip.w;
		float bx = b.min.x + po.x * b.size.x;
		float by = b.min.y + po.y * b.size.y;
		Vector3 rel = new Vector3(canMoveHorizontally ? cx - bx : 0f, canMoveVertically ? cy - by : 0f, 0f);
		if (rel.x != 0f || rel.y != 0f) MoveRelative(rel);
	}

	public void Press(bool pressed)
	{
		mPressed = pressed;
		if (!pressed && mDragStarted)
		{
			mDragStarted = false;
			if (onDragFinished != null) onDragFinished();
		}
	}

	/// <summary>Moves by the drag along the allowed axes, stopping at the ends of the content.</summary>
	public void Drag(Vector2 delta)
	{
		if (!mDragStarted)
		{
			mDragStarted = true;
			if (onDragStarted != null) onDragStarted();
		}
		Vector3 rel = new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f);
		if (restrictWithinPanel) rel = Restrict(rel);
		if (rel.x != 0f || rel.y != 0f) MoveRelative(rel);
		if (!mPressed) Press(false);
	}

	public void Scroll(float delta)
	{
		Drag(movement == Movement.Horizontal ? new Vector2(-delta, 0f) : new Vector2(0f, delta));
	}

	Vector3 Restrict(Vector3 rel)
	{
		if (panel == null) return rel;
		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		float left = clip.x - clip.z * 0.5f, right = clip.x + clip.z * 0.5f;
		float bottom = clip.y - clip.w * 0.5f, top = clip.y + clip.w * 0.5f;
		if (rel.x != 0f)
		{
			// After the move the clip region lies rel.x further left in the content's space.
			float minRel = Mathf.Min(0f, right - b.max.x);
			float maxRel = Mathf.Max(0f, left - b.min.x);
			if (rel.x <= minRel)
			{
				rel.x = minRel;
				if (onDragMovingToTheEnd != null) onDragMovingToTheEnd(true);
			}
			else if (rel.x >= maxRel)
			{
				rel.x = maxRel;
				if (onDragMovingToTheEnd != null) onDragMovingToTheEnd(false);
			}
		}
		if (rel.y != 0f)
		{
			rel.y = Mathf.Clamp(rel.y, Mathf.Min(0f, top - b.max.y), Mathf.Max(0f, bottom - b.min.y));
		}
		return rel;
	}
}
