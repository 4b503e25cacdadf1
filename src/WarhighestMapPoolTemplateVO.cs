/*
 * Holds a serializable record of a type, a string prefab name, and background and interactive IDs.
 */
using System;

[Serializable]
public class WarhighestMapPoolTemplateVO
{
	public int ID;

	public int type;

	public string levelPrefab;

	public int mapBackgroundID;

	public int interactiveID;
}
