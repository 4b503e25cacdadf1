/*
 * Sets a UI widget's content from a localization key. OnLocalize first tries Localization, then
 * StormLocalization.GetGULK, and passes the result to the value setter. The setter fills an
 * input's default text, a label's text or a sprite name.
 */
using UnityEngine;

public class StormLocalize : UnityEngine.MonoBehaviour
{
	public string key;
	private bool mStarted;
	public string value
	{
		set
		{
			if (!string.IsNullOrEmpty(value))
			{
				UIWidget component = base.GetComponent<UIWidget>();
				UILabel label = component as UILabel;
				UISprite sprite = component as UISprite;
				if (label != null)
				{
					UIInput uIInput = NGUITools.FindInParents<UIInput>(label.gameObject);
					// When the label belongs to a UIInput, only its placeholder text changes.
					if (uIInput != null && uIInput.label == label)
					{
						uIInput.defaultText = value;
					}
					else
					{
						label.text = value;
					}
				}
				else if (sprite != null)
				{
					UIButton uIButton = NGUITools.FindInParents<UIButton>(sprite.gameObject);
					// The button's normal sprite is updated too, so the button does not swap the
					// old sprite back on hover or release.
					if (uIButton != null && uIButton.tweenTarget == sprite.gameObject)
					{
						uIButton.normalSprite = value;
					}
					sprite.spriteName = value;
					sprite.MakePixelPerfect();
				}
			}
		}
	}
	private void OnEnable()
	{
		// Relocalizes on re-enable only after Start has run once.
		if (this.mStarted)
		{
			this.OnLocalize();
		}
	}
	private void Start()
	{
		this.mStarted = true;
		this.OnLocalize();
	}
	private void OnLocalize()
	{
		if (string.IsNullOrEmpty(this.key))
		{
			UILabel component = base.GetComponent<UILabel>();
			if (component != null)
			{
				// With no key set, the label's current text becomes the key and is kept for later
				// calls.
				this.key = component.text;
			}
		}
		if (!string.IsNullOrEmpty(this.key))
		{
			if (Localization.Exists(this.key))
			{
				this.value = Localization.Get(this.key);
			}
			else
			{
				this.value = StormLocalization.GetGULK(this.key);
			}
		}
	}
}
