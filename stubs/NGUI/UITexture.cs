// Replaces the NGUI plug-in's UITexture: a widget that shows (part of) one texture with a shader or
// material. It keeps them; pixel-perfect sizing takes the texture's size.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	[SerializeField] protected Texture mTexture;
	[SerializeField] protected Shader mShader;
	[SerializeField] protected Material mMat;
	[SerializeField] protected Rect mRect = new Rect(0f, 0f, 1f, 1f);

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

	/// <summary>The texture's own material, made from its shader when first asked for.</summary>
	public Material material
	{
		get
		{
			if (mMat == null) mMat = new Material(mShader);
			return mMat;
		}
		set { mMat = value; }
	}

	/// <summary>The part of the texture shown, in 0..1 texture coordinates.</summary>
	public Rect uvRect
	{
		get { return mRect; }
		set { mRect = value; }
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
