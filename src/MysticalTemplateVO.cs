using System;
/// <summary>
/// A mystic challenge level with eight robots and five star reward triples.
/// </summary>
[Serializable]
public class MysticalTemplateVO
{
	/// <summary>
	/// 页ID
	/// </summary>
	public int ID;
	
	/// <summary>
	/// 神秘artifact编号
	/// </summary>
	public int difficultyType;
	
	/// <summary>
	/// 等级
	/// </summary>
	public int lv;
	
	/// <summary>
	/// 机器人1ID
	/// </summary>
	public int robotId1;
	
	/// <summary>
	/// 机器人2ID
	/// </summary>
	public int robotId2;
	
	/// <summary>
	/// 机器人3ID
	/// </summary>
	public int robotId3;
	
	/// <summary>
	/// 机器人4ID
	/// </summary>
	public int robotId4;
	
	/// <summary>
	/// 机器人5ID
	/// </summary>
	public int robotId5;
	
	/// <summary>
	/// 机器人6ID
	/// </summary>
	public int robotId6;
	
	/// <summary>
	/// 机器人7ID
	/// </summary>
	public int robotId7;
	
	/// <summary>
	/// 机器人8ID
	/// </summary>
	public int robotId8;
	
	/// <summary>
	/// 旗帜ID
	/// </summary>
	public int flagId;
	
	/// <summary>
	/// 星级奖励类型1
	/// </summary>
	public int rewardType1;
	
	/// <summary>
	/// 星级奖励ID1
	/// </summary>
	public int rewardID1;
	
	/// <summary>
	/// 星级奖励数量1
	/// </summary>
	public int rewardNum1;
	
	/// <summary>
	/// 星级奖励类型2
	/// </summary>
	public int rewardType2;
	
	/// <summary>
	/// 星级奖励ID2
	/// </summary>
	public int rewardID2;
	
	/// <summary>
	/// 星级奖励数量2
	/// </summary>
	public int rewardNum2;
	
	/// <summary>
	/// 星级奖励类型3
	/// </summary>
	public int rewardType3;
	
	/// <summary>
	/// 星级奖励ID3
	/// </summary>
	public int rewardID3;
	
	/// <summary>
	/// 星级奖励数量3
	/// </summary>
	public int rewardNum3;
	
	/// <summary>
	/// 星级奖励类型4
	/// </summary>
	public int rewardType4;
	
	/// <summary>
	/// 星级奖励ID4
	/// </summary>
	public int rewardID4;
	
	/// <summary>
	/// 星级奖励数量4
	/// </summary>
	public int rewardNum4;
	
	/// <summary>
	/// 星级奖励类型5
	/// </summary>
	public int rewardType5;
	
	/// <summary>
	/// 星级奖励ID5
	/// </summary>
	public int rewardID5;
	
	/// <summary>
	/// 星级奖励数量5
	/// </summary>
	public int rewardNum5;
}
