using System;
using FengBao_StaticData;

/// <summary>
/// Upgrade cost for one artifact grade; field names are spelt itme as in the table and must stay
/// that way to match the data.
/// </summary>
[Serializable]
public class ArtifactGradeTemplateVO
{
	/// <summary>
    /// 编号
	/// </summary>
 	public Int32 ID;
	/// <summary>
    /// 神器品级
	/// </summary>
 	public Int32 grade;
	/// <summary>
    /// 物品类型
	/// </summary>
 	public Int32 itmeType;
	/// <summary>
    /// 物品ID
	/// </summary>
 	public Int32 itmeID;
	/// <summary>
    /// 物品个数
	/// </summary>
 	public Int32 itmeNum;
	/// <summary>
    /// 装备数量
	/// </summary>
 	public Int32 ornaments;
}
