using System;
/// <summary>
/// A robot lineup row. Equipment, ornaments, bonds and artifact are given by IDs into the other
/// endless tables.
/// </summary>
[System.Serializable]
public class EndlessRobotTemplateVO
{
	/// <summary>
	/// 页ID
	/// </summary>
	public int iD;

	/// <summary>
	/// 英雄编队ID
	/// </summary>
	public int heroclubID;

	/// <summary>
	/// 英雄等级
	/// </summary>
	public int heroLv;

	/// <summary>
	/// 英雄星级
	/// </summary>
	public int heroStar;

	/// <summary>
	/// 装备ID1
	/// </summary>
	public int equipID1;

	/// <summary>
	/// 装备ID2
	/// </summary>
	public int equipID2;

	/// <summary>
	/// 装备ID3
	/// </summary>
	public int equipID3;

	/// <summary>
	/// 装备ID4
	/// </summary>
	public int equipID4;

	/// <summary>
	/// 紫晶ID1
	/// </summary>
	public int ornamentsID1;

	/// <summary>
	/// 紫晶ID2
	/// </summary>
	public int ornamentsID2;

	/// <summary>
	/// 羁绊ID1
	/// </summary>
	public int heroStory1;

	/// <summary>
	/// 羁绊ID2
	/// </summary>
	public int heroStory2;

	/// <summary>
	/// 羁绊ID3
	/// </summary>
	public int heroStory3;

	/// <summary>
	/// 羁绊ID4
	/// </summary>
	public int heroStory4;

	/// <summary>
	/// 羁绊ID5
	/// </summary>
	public int heroStory5;

	/// <summary>
	/// 羁绊ID6
	/// </summary>
	public int heroStory6;

	/// <summary>
	/// 法宝ID
	/// </summary>
	public int artifactclubID;
}
