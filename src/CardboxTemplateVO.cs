using System;
using FengBao_StaticData;

/// <summary>
/// Weighted card box with a daily cap and an unlock level.
/// </summary>
[Serializable]
public class CardboxTemplateVO
{
	/// <summary>
    /// 编号
	/// </summary>
 	public Int32 ID;
	/// <summary>
    /// 权重
	/// </summary>
 	public Int32 weight;
	/// <summary>
    /// 每日限制次数
	/// </summary>
 	public Int32 dailyLimit;
	/// <summary>
    /// 开放经典模式等级
	/// </summary>
 	public Int32 levelLimit;
}
