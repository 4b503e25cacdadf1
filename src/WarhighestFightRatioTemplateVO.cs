/*
 * Holds a serializable pair of ints: an ID and a fight ratio.
 */
using System;

[Serializable]
public class WarhighestFightRatioTemplateVO
{
	public int ID;

	public int fightRatio;
}
