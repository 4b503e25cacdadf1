/*
 * Holds a serializable record of four ints and one string explanation ID.
 */
using System;

[Serializable]
public class UniversalFragmentTemplateVO
{
	public int ID;

	public int grade;

	public int universalFragmentID;

	public int isGold;

	public string explainID;
}
