/*
 * Holds a serializable set definition. It names four equipment IDs and three tiers, each with a
 * count field and four property and value slots.
 */
using System;

[Serializable]
public class SuitTemplateVO
{
	public int id;

	public string namelange;

	public int equipid1;

	public int equipid2;

	public int equipid3;

	public int equipid4;

	/// <summary>
	/// num1, num2 and num3 each begin a tier, and the four property/pronum pairs after each share
	/// its tier digit.
	/// </summary>
	public int num1;

	/// <summary>
	/// Two digits index each property and pronum pair: the first is the tier and the second the
	/// slot. For example, property23 with pronum23 is tier 2, slot 3.
	/// </summary>
	public int property11;

	public int pronum11;

	public int property12;

	public int pronum12;

	public int property13;

	public int pronum13;

	public int property14;

	public int pronum14;

	public int num2;

	public int property21;

	public int pronum21;

	public int property22;

	public int pronum22;

	public int property23;

	public int pronum23;

	public int property24;

	public int pronum24;

	public int num3;

	public int property31;

	public int pronum31;

	public int property32;

	public string pronum32;

	public int property33;

	public int pronum33;

	public int property34;

	public int pronum34;
}
