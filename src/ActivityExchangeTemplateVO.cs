using System;
using FengBao_StaticData;

/// <summary>
/// One exchange offer: a reward bought with up to four item costs.
/// </summary>
[Serializable]
public class ActivityExchangeTemplateVO
{
	public Int32 exchangeId; // 兑换ID
	public Int32 activityId; // 所属活动ID
	public Int32 sort; // 排序
	public Int32 time; // 限兑次数
	public Int32 rewardType; // 兑换类型
	public Int32 rewardId; // 兑换道具ID
	public Int32 rewardNum; // 兑换道具个数
	public Int32 itemType1; // 所需道具类型1
	public Int32 itemId1; // 所需道具ID1
	public Int32 itemNum1; // 所需道具个数1
	public Int32 itemType2; // 所需道具类型2
	public Int32 itemId2; // 所需道具ID2
	public Int32 itemNum2; // 所需道具个数2
	public Int32 itemType3; // 所需道具类型3
	public Int32 itemId3; // 所需道具ID3
	public Int32 itemNum3; // 所需道具个数3
	/// <summary>
	/// Slot 4 can hold a special virtual resource counted per source, not a normal item.
	/// </summary>
	public Int32 itemType4; // 所需道具类型4(用于存储特殊虚拟物资_根据不同的物资来源进行计数)
	public Int32 itemId4; // 所需道具ID4
	public Int32 itemNum4; // 所需道具个数4
	public Int32 texture; // 标志贴图
}
