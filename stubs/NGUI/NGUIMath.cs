// Replaces the NGUI plug-in's NGUIMath: the index, spring and widget-bounds helpers the game calls.
// Positions between objects are summed from local positions and scales (the UI is not rotated).
using UnityEngine;

public static class NGUIMath
{
	/// <summary>The index wrapped into 0..max-1, also for negative values.</summary>
	public static int RepeatIndex(int val, int max)
	{
		if (max < 1) return 0;
		val %= max;
		return val < 0 ? val + max : val;
	}

	/// <summary>Moves from towards to by the share a spring of this strength covers in deltaTime.</summary>
	public static Vector2 SpringLerp(Vector2 from, Vector2 to, float strength, float deltaTime)
	{
		float t = 1f - Mathf.Exp(-strength * deltaTime);
		return new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t);
	}

	/// <summary>The offset of the pivot's point from the bottom-left corner, in fractions of the size.</summary>
	public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
	{
		float x = pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.BottomLeft ? 0f
			: pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight ? 1f : 0.5f;
		float y = pv == UIWidget.Pivot.BottomLeft || pv == UIWidget.Pivot.Bottom || pv == UIWidget.Pivot.BottomRight ? 0f
			: pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight ? 1f : 0.5f;
		return new Vector2(x, y);
	}

	/// <summary>The position of t in the space of the ancestor (t itself when t is not below it).</summary>
	public static Vector3 LocalPositionIn(Transform t, Transform ancestor)
	{
		Vector3 pos = Vector3.zero;
		for (Transform c = t; c != null && c != ancestor; c = c.parent)
		{
			Vector3 s = c.localScale;
			Vector3 p = c.localPosition;
			pos = new Vector3(p.x + pos.x * s.x, p.y + pos.y * s.y, p.z + pos.z * s.z);
		}
		return pos;
	}

	/// <summary>The box around the active widgets under the transform, in its own space.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform trans)
	{
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		foreach (UIWidget w in trans.GetComponentsInChildren<UIWidget>())
		{
			if (!w.enabled || !w.gameObject.activeInHierarchy) continue;
			Vector3 pos = LocalPositionIn(w.transform, trans);
			Vector2 po = GetPivotOffset(w.pivot);
			Vector3 lo = new Vector3(pos.x - po.x * w.width, pos.y - po.y * w.height, pos.z);
			Vector3 hi = new Vector3(lo.x + w.width, lo.y + w.height, pos.z);
			if (!any)
			{
				min = lo;
				max = hi;
				any = true;
			}
			else
			{
				min = Vector3.Min(min, lo);
				max = Vector3.Max(max, hi);
			}
		}
		if (!any) return new Bounds(Vector3.zero, Vector3.zero);
		return new Bounds((min + max) * 0.5f, max - min);
	}
}
