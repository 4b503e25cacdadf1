/*
 * Holds a serializable texture record: an int ID, a name, a bool flag, four float rectangle values
 * and an int function ID.
 */
using System;
using UnityEngine;

[Serializable]
public class TextureData
{
	public int textureID;

	public string textureName;

	public bool bWhole;

	public float x;

	public float y;

	public float w;

	public float h;

	public int functionid;
}
