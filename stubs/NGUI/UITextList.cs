// Replaces the NGUI plug-in's UITextList: a label that shows the last paragraphs inserted into it,
// one a line.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public int paragraphHistory = 100;

	[System.NonSerialized] List<string> mParagraphs = new List<string>();

	public void Clear()
	{
		mParagraphs.Clear();
		UpdateLabel();
	}

	public void Insert(string text, int index)
	{
		mParagraphs.Insert(index, text);
		while (paragraphHistory > 0 && mParagraphs.Count > paragraphHistory) mParagraphs.RemoveAt(mParagraphs.Count - 1);
		UpdateLabel();
	}

	void UpdateLabel()
	{
		if (textLabel == null) textLabel = NGUITools.Find<UILabel>(gameObject);
		if (textLabel != null) textLabel.text = string.Join("\n", mParagraphs);
	}
}
