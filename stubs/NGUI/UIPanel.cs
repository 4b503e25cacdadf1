// Replaces the NGUI plug-in's UIPanel: the holder of a group of widgets, with its alpha, depth and
// clip region. Nothing is drawn; the clip region is kept so that scroll views and widgets can tell
// what lies inside it.
using UnityEngine;

public class UIPanel : UIRect
{
	public enum Clipping
	{
		None,
		TextureMask,
		SoftClip,
		ConstrainButDontClip,
	}

	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] Clipping mClipping = Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}

	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	/// <summary>The clip region moved by the clip offset (x, y centre; z, w size), or the whole screen without clipping.</summary>
	public Vector4 finalClipRegion
	{
		get
		{
			if (mClipping == Clipping.None)
			{
				UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
				float h = root != null ? root.activeHeight : Screen.height;
				float w = Screen.height > 0 ? h * Screen.width / Screen.height : Screen.width;
				return new Vector4(0f, 0f, w, h);
			}
			return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
		}
	}

	public void RefreshClipping()
	{
	}
}
