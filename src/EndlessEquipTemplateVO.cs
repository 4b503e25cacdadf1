using System;
/// <summary>
/// Equipment a robot wears in endless mode, with its level and star.
/// </summary>
[System.Serializable]
public class EndlessEquipTemplateVO
{
	/// <summary>
	/// 页ID
	/// </summary>
	public int iD;

	/// <summary>
	/// 装备ID
	/// </summary>
	public int equipId;

	/// <summary>
	/// 等级
	/// </summary>
	public int equipLv;

	/// <summary>
	/// 星级
	/// </summary>
	public int equipSuccStar;

	/// <summary>
	/// 满意度解锁
	/// </summary>
	public int equipSuccSatisfactiondegree;
}
