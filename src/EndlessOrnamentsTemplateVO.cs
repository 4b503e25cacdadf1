using System;
/// <summary>
/// An ornament a robot wears, with its level and star.
/// </summary>
[System.Serializable]
public class EndlessOrnamentsTemplateVO
{
	/// <summary>
	/// 页ID
	/// </summary>
	public int iD;

	/// <summary>
	/// 紫晶ID
	/// </summary>
	public int ornamentsId;

	/// <summary>
	/// 紫晶等级
	/// </summary>
	public int ornamentsLv;

	/// <summary>
	/// 紫晶星级
	/// </summary>
	public int ornamentsStar;
}
