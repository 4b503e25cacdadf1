// Replaces the NGUI plug-in's UILocalize: sets its label's text from Localization by key when it
// starts and whenever it is enabled again.
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	public string key;

	bool mStarted = false;

	void OnEnable()
	{
		if (mStarted) OnLocalize();
	}

	void Start()
	{
		mStarted = true;
		OnLocalize();
	}

	void OnLocalize()
	{
		UILabel label = NGUITools.Find<UILabel>(gameObject);
		if (label == null) return;
		if (string.IsNullOrEmpty(key)) key = label.text;
		if (!string.IsNullOrEmpty(key)) label.text = Localization.Get(key);
	}
}
