// Replaces the NGUI plug-in's UILabel: a widget that keeps its text, colours and font. Nothing is
// drawn; the printed size is measured from the text without its [colour] codes, a full-width
// character taking fontSize and any other half of it.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] protected string mText = "";
	[SerializeField] protected int mFontSize = 20;
	[SerializeField] protected UIFont mFont;
	[SerializeField] protected Font mTrueTypeFont;

	public Color effectColor = Color.black;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public UIFont bitmapFont
	{
		get { return mFont; }
		set { mFont = value; }
	}

	public Font trueTypeFont
	{
		get { return mTrueTypeFont; }
		set { mTrueTypeFont = value; }
	}

	public Vector2 printedSize
	{
		get
		{
			string[] lines = NGUIText.StripSymbols(mText).Split('\n');
			float w = 0f;
			foreach (string line in lines)
			{
				float lw = 0f;
				foreach (char c in line) lw += c >= 0x2E80 ? mFontSize : mFontSize * 0.5f;
				w = Mathf.Max(w, lw);
			}
			return new Vector2(w, lines.Length * mFontSize);
		}
	}
}
