/*
 * Holds a serializable record of display ints, string IDs and two property slots for one entry,
 * with no methods.
 */
using System;

[Serializable]
public class SacredTemplateVO
{
	public int ID;
	public string sacredNameID;
	public int picture;
	public int model;
	public int headIcon;
	public int unlock;
	public int grade;
	/// <summary>
	/// Suffix 1 and suffix 2 each group addProperty, propertyType and propertyValue, so both slots
	/// must be read by matching suffix.
	/// </summary>
	public int addProperty1;
	public int propertyType1;
	public int propertyValue1;
	public int addProperty2;
	public int propertyType2;
	public int propertyValue2;
	public string propertyTypeDescribeID;
	public int sacredLevel;
}
