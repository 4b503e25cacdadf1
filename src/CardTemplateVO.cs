using System;
using FengBao_StaticData;

/// <summary>
/// Weighted card prize with a daily cap, belonging to one card box.
/// </summary>
[Serializable]
public class CardTemplateVO
{
	/// <summary>
    /// 编号
	/// </summary>
 	public Int32 ID;
	/// <summary>
    /// 物品类型
	/// </summary>
 	public Int32 itmeType;
	/// <summary>
    /// 物品ID
	/// </summary>
 	public Int32 itmeID;
	/// <summary>
    /// 物品数量
	/// </summary>
 	public Int32 itmeNum;
	/// <summary>
    /// 权重
	/// </summary>
 	public Int32 weight;
	/// <summary>
    /// 每日限制次数
	/// </summary>
 	public Int32 dailyLimit;
    /// <summary>
    /// 所属卡片宝箱
    /// </summary>
    public Int32 belongbox;
}
