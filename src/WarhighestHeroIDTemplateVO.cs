/*
 * Holds a serializable record of one ID and eight heroID fields. The heroes sit in fixed fields
 * rather than a list, so their count is fixed by the class.
 */
using System;

[Serializable]
public class WarhighestHeroIDTemplateVO
{
	public int ID;

	public int heroID1;

	public int heroID2;

	public int heroID3;

	public int heroID4;

	public int heroID5;

	public int heroID6;

	public int heroID7;

	public int heroID8;
}
