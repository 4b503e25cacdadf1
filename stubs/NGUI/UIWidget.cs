// Replaces the NGUI plug-in's UIWidget: a rectangle on the UI that keeps its colour, size, depth
// and pivot. Nothing is drawn; visibility is worked out from activity, alpha and the clip region of
// the panel above it.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public Vector4 drawRegion = new Vector4(0f, 0f, 1f, 1f);

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public virtual int minWidth { get { return 2; } }

	public virtual int minHeight { get { return 2; } }

	public int width
	{
		get { return mWidth; }
		set { mWidth = Mathf.Max(value, minWidth); }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = Mathf.Max(value, minHeight); }
	}

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	/// <summary>Active, not transparent, and inside the clip region of the nearest clipping panel.</summary>
	public bool isVisible
	{
		get
		{
			if (!enabled || !gameObject.activeInHierarchy || mColor.a < 0.001f) return false;
			UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
			if (panel == null || panel.clipping == UIPanel.Clipping.None) return true;
			Vector3 pos = NGUIMath.LocalPositionIn(transform, panel.transform);
			Vector4 clip = panel.finalClipRegion;
			return Mathf.Abs(pos.x - clip.x) <= (clip.z + mWidth) * 0.5f && Mathf.Abs(pos.y - clip.y) <= (clip.w + mHeight) * 0.5f;
		}
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	public virtual void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
	}
}
