using System;
/// <summary>
/// One endless-mode chapter layer. It lists up to eight robot IDs, two star reward triples, three
/// layer reward triples and a grey-out condition.
/// </summary>
[System.Serializable]
public class EndlessDekaronTemplateVO
{
	/// <summary>
	/// 章节ID
	/// </summary>
	public int ID;

	/// <summary>
	/// 层数
	/// </summary>
	public int layer;

	/// <summary>
	/// 波次
	/// </summary>
	public int wave;

	/// <summary>
	/// 星
	/// </summary>
	public int star;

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
	/// 层奖励类型1
	/// </summary>
	public int rewardLayerType1;

	/// <summary>
	/// 层奖励ID1
	/// </summary>
	public int rewardLayerID1;

	/// <summary>
	/// 层奖励类数量1
	/// </summary>
	public int rewardLayerNum1;

	/// <summary>
	/// 层奖励类型2
	/// </summary>
	public int rewardLayerType2;

	/// <summary>
	/// 层奖励ID2
	/// </summary>
	public int rewardLayerID2;

	/// <summary>
	/// 层奖励类数量2
	/// </summary>
	public int rewardLayerNum2;

	/// <summary>
	/// 层奖励类型3
	/// </summary>
	public int rewardLayerType3;

	/// <summary>
	/// 层奖励ID3
	/// </summary>
	public int rewardLayerID3;

	/// <summary>
	/// 层奖励类数量3
	/// </summary>
	public int rewardLayerNum3;

	/// <summary>
	/// 置灰条件
	/// </summary>
	public int condition;

	/// <summary>
	/// 置灰条件类型
	/// </summary>
	public int conditionType;
}
