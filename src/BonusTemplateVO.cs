using System;
using FengBao_StaticData;

/// <summary>
/// Bonus of one type with two values and an item grant.
/// </summary>
[Serializable]
public class BonusTemplateVO
{
	/// <summary>
    /// 编号
	/// </summary>
 	public Int32 ID;
	/// <summary>
    /// 加成类型
	/// </summary>
 	public Int32 bonusType;
	/// <summary>
    /// 加成值1
	/// </summary>
 	public Int32 bonusValues1;
	/// <summary>
    /// 加成值2
	/// </summary>
 	public Int32 bonusValues2;
	/// <summary>
    /// 物品类型
	/// </summary>
 	public Int32 itemType;
	/// <summary>
    /// 物品ID
	/// </summary>
 	public Int32 itemID;
	/// <summary>
    /// 物品个数
	/// </summary>
 	public Int32 itemNum;
}
