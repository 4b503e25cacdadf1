// Replaces the NGUI plug-in's UIAtlas: a named list of sprite data that sprites look up by name.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData sp in mSprites)
		{
			if (sp != null && sp.name == name) return sp;
		}
		return null;
	}
}
