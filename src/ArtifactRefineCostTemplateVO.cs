using System;
using FengBao_StaticData;

/// <summary>
/// Refine cost per number of locked entries, in items or diamonds.
/// </summary>
[Serializable]
public class ArtifactRefineCostTemplateVO
{
	/// <summary>
    /// 编号
	/// </summary>
 	public Int32 ID;
	/// <summary>
    /// 需要锁定数量
	/// </summary>
 	public Int32 lockNum;
	/// <summary>
    /// 消耗道具
	/// </summary>
 	public Int32 costItem;
	/// <summary>
    /// 消耗钻石
	/// </summary>
 	public Int32 costDiamond;
}
