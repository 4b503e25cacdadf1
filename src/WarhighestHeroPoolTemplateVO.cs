/*
 * Holds a serializable record of three ints: ID, type and hero pool ID.
 */
using System;

[Serializable]
public class WarhighestHeroPoolTemplateVO
{
	public int ID;

	public int type;

	public int heroPoolID;
}
