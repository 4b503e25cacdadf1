// Replaces the NGUI plug-in's UITweener: the base of the tweens. A tween runs its factor from 0 to
// 1 (forward) or 1 to 0 (reverse) over `duration` seconds of game time (Time.deltaTime, or the
// unscaled time when ignoreTimeScale), after `delay`, and samples its subclass at each frame. At
// the end it disables itself, runs onFinished and sends callWhenFinished to eventReceiver.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay = 0f;
	public float duration = 1f;
	public bool ignoreTimeScale = true;

	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public GameObject eventReceiver;
	public string callWhenFinished;

	[System.NonSerialized] bool mStarted = false;
	[System.NonSerialized] float mStartTime = 0f;
	[System.NonSerialized] float mFactor = 0f;
	[System.NonSerialized] float mSign = 1f;

	float amountPerDelta
	{
		get { return (duration > 0f ? 1f / duration : 1000f) * mSign; }
	}

	public Direction direction
	{
		get { return mSign < 0f ? Direction.Reverse : Direction.Forward; }
	}

	protected void Update()
	{
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? RealTime.time : Time.time;
		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		mFactor += amountPerDelta * delta;
		if (duration == 0f || mFactor > 1f || mFactor < 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			Finished();
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	void Finished()
	{
		EventDelegate.Execute(onFinished);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			eventReceiver.SendMessage(callWhenFinished, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void SetOnFinished(EventDelegate.Callback del)
	{
		EventDelegate.Set(onFinished, del);
	}

	/// <summary>Applies the tween at the factor (0..1).</summary>
	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	/// <summary>Runs on from the current factor in the direction; a tween that was not running starts over its delay.</summary>
	public void Play(bool forward = true)
	{
		mSign = forward ? 1f : -1f;
		if (!enabled) mStarted = false;
		enabled = true;
	}

	/// <summary>Goes back to the start of the current direction and samples it there.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mSign < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>The object's tween of type T (added when missing), started afresh forward over duration.</summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = NGUITools.Find<T>(go);
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.mSign = 1f;
		comp.duration = duration;
		comp.delay = 0f;
		comp.onFinished.Clear();
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		return comp;
	}
}
