/*
 * Holds a serializable record for one entry. It has int area, tab, position and picture IDs, three
 * string names, grade and ratio ints, and a cost type, ID and count.
 */
using System;

[Serializable]
public class mineTemplateVO
{
	public int ID;

	public int areaid;

	public int tab;

	public int position;

	public int pictureId;

	public int LittlePicID;

	public string areaname;

	public string tabname;

	public string name;

	public int grade;

	public int ratio;

	/// <summary>
	/// costtype, costId and costnum form one cost triple, and helpnum follows as a separate int.
	/// </summary>
	public int costtype;

	public int costId;

	public int costnum;

	public int helpnum;
}
