/*
 * Holds a serializable record of an ID, two strings and a level number.
 */
using System;

[Serializable]
public class WarhighestTemplateVO
{
	public int ID;

	public string typePool;

	public string levelName;

	public int levelNum;
}
