using UnityEngine;

/// <summary>
/// None is -1 so Rank starts at 0.
/// </summary>
public enum EWarHighestRankingType
{
	None = -1, //无效
	Rank = 0, // 排名奖励
	Reward = 1, //连胜奖励	
}
