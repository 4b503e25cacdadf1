using System;
using FengBao_StaticData;

/// <summary>
/// Random hero count, seven parameters and three rewards.
/// </summary>
[Serializable]
public class ClubDodHeroTemplateVO
{
	/// <summary>
    /// 编号
	/// </summary>
 	public Int32 numid;
	/// <summary>
    /// 随机英雄数量
	/// </summary>
 	public Int32 heroIconNum;
	/// <summary>
    /// 参数1
	/// </summary>
	public Int32 change1;
	/// <summary>
    /// 参数2
	/// </summary>	
	public Int32 change2;
	/// <summary>
    /// 参数3
	/// </summary>	
	public Int32 change3;
	/// <summary>
    /// 参数4
	/// </summary>	
	public Int32 change4;
	/// <summary>
    /// 参数5
	/// </summary>	
	public Int32 change5;
	/// <summary>
    /// 参数6
	/// </summary>	
	public Int32 change6;
	/// <summary>
    /// 参数7
	/// </summary>	
	public Int32 change7;
	/// <summary>
    /// 奖励类型1
	/// </summary>
 	public Int32 rewardType1;
	/// <summary>
    /// 奖励道具ID1
	/// </summary>
 	public Int32 rewardID1;
	/// <summary>
    /// 奖励数量1
	/// </summary>
 	public Int32 rewardNum1;
	/// <summary>
    /// 奖励类型2
	/// </summary>
 	public Int32 rewardType2;
	/// <summary>
    /// 奖励道具ID2
	/// </summary>
 	public Int32 rewardID2;
	/// <summary>
    /// 奖励数量2
	/// </summary>
 	public Int32 rewardNum2;
	/// <summary>
    /// 奖励类型3
	/// </summary>
 	public Int32 rewardType3;
	/// <summary>
    /// 奖励道具ID3
	/// </summary>
 	public Int32 rewardID3;
	/// <summary>
    /// 奖励数量3
	/// </summary>
 	public Int32 rewardNum3;
}
