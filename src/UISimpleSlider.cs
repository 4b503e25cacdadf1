using UnityEngine;

/// <summary>
/// Very simple slider -- -should be used together with a UISprite.
/// Unlike UISlider, doesn't get affected by the widget's pivot point.
/// </summary>

public class UISimpleSlider : MonoBehaviour
{
	/// <summary>
	/// Only filled through the Sprite property, which ForceUpdate reads before each update.
	/// </summary>
	protected UISprite mFG;
	public bool isHorizontal = true;

	// Value that should be used to adjust the sprite
	protected float mValue = 1f;

	public bool isInverted;

	/// <summary>
	/// Convenience function that returns the sprite in question.
	/// </summary>

	public UISprite Sprite { get { if (null == mFG) mFG = gameObject.GetComponent<UISprite>(); return mFG; } }

	public float Value { get { return mValue; } set { mValue = value; ForceUpdate(); } }
    private void ForceUpdate()
    {

        if (Sprite != null)
        {
            UIBasicSprite sp = mFG;
            // Filled sprites use their fill amount; other sprite types are cropped through
            // drawRegion instead.
            if (isHorizontal)
            {
                if (sp != null && sp.type == UIBasicSprite.Type.Filled)
                {
                    // Only a linear fill is switched to this axis; radial fills keep their
                    // direction and just take the amount.
                    if (sp.fillDirection == UIBasicSprite.FillDirection.Horizontal ||
                        sp.fillDirection == UIBasicSprite.FillDirection.Vertical)
                    {
                        sp.fillDirection = UIBasicSprite.FillDirection.Horizontal;
                        sp.invert = isInverted;
                    }
                    sp.fillAmount = mValue;
                }
                else
                {
                    // drawRegion is (xMin, yMin, xMax, yMax) in 0..1; e.g. 0.3 shows the left 30%,
                    // or with isInverted the right 30%.
                    mFG.drawRegion = isInverted ? new Vector4(1f - mValue, 0f, 1f, 1f) : new Vector4(0f, 0f, mValue, 1f);
                    mFG.enabled = true;

                    // Snaps tiny values to exactly zero after drawing; the region already drawn
                    // still uses the unsnapped value.
                    if (mValue < 0.001f)
                    {
                        mValue = 0f;
                    }
                }
            }
            else
            {
                if (sp != null && sp.type == UIBasicSprite.Type.Filled)
                {
                    if (sp.fillDirection == UIBasicSprite.FillDirection.Horizontal ||
                        sp.fillDirection == UIBasicSprite.FillDirection.Vertical)
                    {
                        sp.fillDirection = UIBasicSprite.FillDirection.Vertical;
                        sp.invert = isInverted;
                    }
                    sp.fillAmount = mValue;
                }
                else
                {
                    // Vertical version: 0.3 shows the bottom 30%, or the top 30% when inverted.
                    mFG.drawRegion = isInverted ? new Vector4(0f, 1 - mValue, 1f, 1f) : new Vector4(0f, 0f, 1f, mValue);
                    mFG.enabled = true;

                    if (mValue < 0.001f)
                    {
                        mValue = 0f;
                    }
                }
            }
        }
    }
}
