using System;
using FengBao_StaticData;

/// <summary>
/// Rank band from rankedCap to rankedBottom with three item rewards and help text.
/// </summary>
[Serializable]
public class ChallengeRankingTemplateVO
{
	/// <summary>
	///  编号
	/// </summary>
 	public Int32 ID;
	/// <summary>
	///  排名上限
	/// </summary>
 	public Int32 rankedCap;
	/// <summary>
	///  排名下限
	/// </summary>
 	public Int32 rankedBottom;
	/// <summary>
	///  物品类型1
	/// </summary>
 	public Int32 itemType1;
	/// <summary>
	///  物品ID1
	/// </summary>
 	public Int32 itemID1;
	/// <summary>
	///  物品个数1
	/// </summary>
 	public Int32 itemNum1;
	/// <summary>
	///  物品类型2
	/// </summary>
 	public Int32 itemType2;
	/// <summary>
	///  物品ID2
	/// </summary>
 	public Int32 itemID2;
	/// <summary>
	///  物品个数2
	/// </summary>
 	public Int32 itemNum2;
	/// <summary>
	///  物品类型3
	/// </summary>
 	public Int32 itemType3;
	/// <summary>
	///  物品ID3
	/// </summary>
 	public Int32 itemID3;
	/// <summary>
	///  物品个数3
	/// </summary>
 	public Int32 itemNum3;
	/// <summary>
	///  帮助说明
	/// </summary>
 	public String depictID;
	/// <summary>
	///  帮助说明简单
	/// </summary>
 	public String depict;
}
