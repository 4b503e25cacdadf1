// Replaces the NGUI plug-in's TweenAlpha: fades the widget or panel on the object from `from` to
// `to`.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	[System.NonSerialized] UIRect mRect;

	public float value
	{
		get
		{
			if (mRect == null) mRect = NGUITools.Find<UIRect>(gameObject);
			return mRect != null ? mRect.alpha : 1f;
		}
		set
		{
			if (mRect == null) mRect = NGUITools.Find<UIRect>(gameObject);
			if (mRect != null) mRect.alpha = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Mathf.Lerp(from, to, factor);
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
