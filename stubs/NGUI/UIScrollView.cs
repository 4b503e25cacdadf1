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

	/// <summary>Content lies beyond the clip region's right edge, so the content can move left (this game's addition, as are the next three).</summary>
	public bool shouldLeftMove { get { float l, r, b, t; Bounds c; return Edges(out c, out l, out r, out b, out t) && c.max.x > r + 1f; } }

	public bool shouldRightMove { get { float l, r, b, t; Bounds c; return Edges(out c, out l, out r, out b, out t) && c.min.x < l - 1f; } }

	public bool shouldUpMove { get { float l, r, b, t; Bounds c; return Edges(out c, out l, out r, out b, out t) && c.min.y < b - 1f; } }

	public bool shouldDownMove { get { float l, r, b, t; Bounds c; return Edges(out c, out l, out r, out b, out t) && c.max.y > t + 1f; } }

	/// <summary>The content's bounds and the clip region's edges, both in the scroll view's space; false without a panel or content.</summary>
	bool Edges(out Bounds content, out float left, out float right, out float bottom, out float top)
	{
		content = bounds;
		left = right = bottom = top = 0f;
		if (panel == null || (content.size.x == 0f && content.size.y == 0f)) return false;
		Vector4 clip = panel.finalClipRegion;
		left = clip.x - clip.z * 0.5f;
		right = clip.x + clip.z * 0.5f;
		bottom = clip.y - clip.w * 0.5f;
		top = clip.y + clip.w * 0.5f;
		return true;
	}

	/// <summary>Moves the content back so that it covers the clip region along the movement axes (content smaller than the clip goes to its top left). True when it moved.</summary>
	public bool RestrictWithinBounds(bool instant)
	{
		Bounds c;
		float l, r, b, t;
		if (!Edges(out c, out l, out r, out b, out t)) return false;
		float x = 0f, y = 0f;
		if (canMoveHorizontally) x = r - c.max.x <= l - c.min.x ? Mathf.Clamp(0f, r - c.max.x, l - c.min.x) : l - c.min.x;
		if (canMoveVertically) y = t - c.max.y <= b - c.min.y ? Mathf.Clamp(0f, t - c.max.y, b - c.min.y) : t - c.max.y;
		if (Mathf.Abs(x) < 0.001f && Mathf.Abs(y) < 0.001f) return false;
		MoveRelative(new Vector3(x, y, 0f));
		return true;
	}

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
		rel = Restrict(rel);
		if (rel.x != 0f || rel.y != 0f) MoveRelative(rel);
		if (!mPressed) Press(false);
	}

	public void Scroll(float delta)
	{
		Drag(movement == Movement.Horizontal ? new Vector2(-delta, 0f) : new Vector2(0f, delta));
	}

	Vector3 Restrict(Vector3 rel)
	{
		Bounds c;
		float left, right, bottom, top;
		if (!Edges(out c, out left, out right, out bottom, out top)) return rel;
		// After a move by rel the clip region lies rel further back in the content's space.
		if (rel.x != 0f)
		{
			float minRel = Mathf.Min(0f, right - c.max.x);
			float maxRel = Mathf.Max(0f, left - c.min.x);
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
		if (rel.y != 0f) rel.y = Mathf.Clamp(rel.y, Mathf.Min(0f, top - c.max.y), Mathf.Max(0f, bottom - c.min.y));
		return rel;
	}
}
