/*
 * Holds a serializable record of five ints linking an equip ID, grade, succinct and value.
 */
using System;

[Serializable]
public class advanceTemplateVO
{
	public int ID;
	public int equipID;
	public int grade;
	public int succinct;
	public int value;
}
