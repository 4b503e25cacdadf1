/*
 * Holds a serializable record pairing five hero and equipment slots with two attribute and amount
 * pairs, plus string name and tips IDs.
 */
using System;

[Serializable]
public class StoryTemplateVO
{
	public int ID;
	public string storyNameID;
	/// <summary>
	/// The heroID fields are strings while the equipID fields are ints, so numeric comparisons on
	/// heroes need a parse first.
	/// </summary>
	public string heroID1;
	public int equipID1;
	public string heroID2;
	public int equipID2;
	public string heroID3;
	public int equipID3;
	public string heroID4;
	public int equipID4;
	public string heroID5;
	public int equipID5;
	public int attribute1;
	public int attributeNum1;
	public int attribute2;
	public int attributeNum2;
	public string storyTipsID;
}
