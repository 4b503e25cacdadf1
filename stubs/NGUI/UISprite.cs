// Replaces the NGUI plug-in's UISprite: a widget that shows one named sprite of an atlas. It keeps
// the sprite and atlas names; pixel-perfect sizing takes the sprite's size from the atlas data.
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[SerializeField] protected UIAtlas mAtlas;
	[SerializeField] protected string mSpriteName = "";

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public UISpriteData GetAtlasSprite()
	{
		return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
	}

	public override int minWidth
	{
		get
		{
			UISpriteData sp = GetAtlasSprite();
			return sp != null && mType == Type.Sliced ? Mathf.Max(2, sp.borderLeft + sp.borderRight) : base.minWidth;
		}
	}

	public override int minHeight
	{
		get
		{
			UISpriteData sp = GetAtlasSprite();
			return sp != null && mType == Type.Sliced ? Mathf.Max(2, sp.borderTop + sp.borderBottom) : base.minHeight;
		}
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UISpriteData sp = GetAtlasSprite();
		if (sp != null && (mType == Type.Simple || mType == Type.Filled))
		{
			mWidth = sp.width;
			mHeight = sp.height;
		}
	}
}
