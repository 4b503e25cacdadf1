// Replaces the NGUI plug-in's UITexture: a widget that shows one texture with a shader. It keeps
// both; pixel-perfect sizing takes the texture's size.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	[SerializeField] protected Texture mTexture;
	[SerializeField] protected Shader mShader;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	public Shader shader
	{
		get { return mShader; }
		set { mShader = value; }
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mTexture != null && (mType == Type.Simple || mType == Type.Filled))
		{
			mWidth = mTexture.width;
			mHeight = mTexture.height;
		}
	}
}
