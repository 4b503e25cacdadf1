// Replaces the NGUI plug-in's TypewriterEffect: reveals its label's text a character at a time,
// charsPerSecond over real time (unscaled, as NGUI's RealTime: it types while the game is paused) ([colour] codes appear whole). It starts over when enabled or
// reset, taking the label's text at that moment; Finish shows the rest at once.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;

	[System.NonSerialized] UILabel mLabel;
	[System.NonSerialized] string mFullText = "";
	[System.NonSerialized] int mCurrentOffset = 0;
	[System.NonSerialized] float mNextChar = 0f;
	[System.NonSerialized] bool mReset = true;
	[System.NonSerialized] bool mActive = false;

	public bool isActive { get { return mActive; } }

	void OnEnable()
	{
		mReset = true;
		mActive = true;
	}

	/// <summary>Starts over on the label's current text.</summary>
	public void ResetToBeginning()
	{
		mReset = true;
		mActive = true;
		Update();
	}

	/// <summary>Shows the whole text now and ends the effect.</summary>
	public void Finish()
	{
		if (!mActive) return;
		mActive = false;
		if (!mReset && mLabel != null) mLabel.text = mFullText;
		mReset = false;
	}

	void Update()
	{
		if (!mActive) return;
		if (mReset)
		{
			mReset = false;
			mCurrentOffset = 0;
			mLabel = NGUITools.Find<UILabel>(gameObject);
			mFullText = mLabel != null ? mLabel.text : "";
			mNextChar = Time.unscaledTime;
			if (mLabel != null) mLabel.text = "";
		}
		if (mLabel == null || mCurrentOffset >= mFullText.Length)
		{
			if (mLabel != null) mLabel.text = mFullText;
			mActive = false;
			return;
		}
		float delay = 1f / Mathf.Max(1, charsPerSecond);
		while (mCurrentOffset < mFullText.Length && mNextChar <= Time.unscaledTime)
		{
			mCurrentOffset = NextOffset(mFullText, mCurrentOffset);
			mNextChar += delay;
		}
		mLabel.text = mFullText.Substring(0, mCurrentOffset);
	}

	/// <summary>The offset after the next visible character, taking a [code] that starts there along with it.</summary>
	static int NextOffset(string text, int offset)
	{
		while (offset < text.Length && text[offset] == '[')
		{
			int end = text.IndexOf(']', offset);
			if (end < 0 || NGUIText.StripSymbols(text.Substring(offset, end - offset + 1)).Length != 0) break;
			offset = end + 1;
		}
		return Mathf.Min(offset + 1, text.Length);
	}
}
