using System;
using FengBao_StaticData;

/// <summary>
/// Three rewards per rank.
/// </summary>
[Serializable]
public class ClubDodHeroRankTemplateVO
{
	/// <summary>
    /// 编号
	/// </summary>
 	public Int32 rank;
	/// <summary>
    /// 奖励类型
	/// </summary>
 	public Int32 rewardType1;
	/// <summary>
    /// 奖励物品id
	/// </summary>
 	public Int32 rewardID1;
	/// <summary>
    /// 奖励物品数量
	/// </summary>
 	public Int32 rewardNum1;
	/// <summary>
    /// 奖励类型
	/// </summary>
 	public Int32 rewardType2;
	/// <summary>
    /// 奖励物品id
	/// </summary>
 	public Int32 rewardID2;
	/// <summary>
    /// 奖励物品数量
	/// </summary>
 	public Int32 rewardNum2;
	/// <summary>
    /// 奖励类型
	/// </summary>
 	public Int32 rewardType3;
	/// <summary>
    /// 奖励物品id
	/// </summary>
 	public Int32 rewardID3;
	/// <summary>
    /// 奖励物品数量
	/// </summary>
 	public Int32 rewardNum3;
}
