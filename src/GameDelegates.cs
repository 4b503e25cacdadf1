/*
 * Delegate signatures for callbacks: parameterless notifications, string or byte-array results,
 * atlas sprites and textures paired with a GameObject, and Vector2 updates.
 */
using UnityEngine;

public delegate void GetEffectObjectHandler();

public delegate void ImageSetCallBack(UIAtlas atls, string uispritename, GameObject go);

public delegate void OnProgressBarFinish();

public delegate void RequestServerByteCallBack(byte[] resBytes);

public delegate void RequestServerCallBack(string resStr);

public delegate void StateChangeCallBack();

public delegate void TextureCallBack(Texture2D texturename, TextureData pTexturedata, GameObject go);

public delegate void Vector2Delegate(Vector2 v);

public delegate void VoidDelegate();
