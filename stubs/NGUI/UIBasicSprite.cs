// Replaces the NGUI plug-in's UIBasicSprite: the fill settings shared by sprites and textures.
using UnityEngine;

/// <summary>
/// Holds fill settings only; unlike NGUI, setting type, fillAmount or invert never calls
/// MarkAsChanged to redraw.
/// </summary>
public abstract class UIBasicSprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
		Advanced,
	}

	public enum FillDirection
	{
		Horizontal,
		Vertical,
		Radial90,
		Radial180,
		Radial360,
	}

	[SerializeField] protected Type mType = Type.Simple;
	[SerializeField] protected FillDirection mFillDirection = FillDirection.Radial360;
	[SerializeField] protected float mFillAmount = 1f;
	[SerializeField] protected bool mInvert = false;

	public Type type
	{
		get { return mType; }
		set { mType = value; }
	}

	public FillDirection fillDirection
	{
		get { return mFillDirection; }
		set { mFillDirection = value; }
	}

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	public bool invert
	{
		get { return mInvert; }
		set { mInvert = value; }
	}
}
