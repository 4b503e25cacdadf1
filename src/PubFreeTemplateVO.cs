using System;
/// <summary>
/// Free recruit cooldowns and the diamond cost of one draw.
/// </summary>
[Serializable]
public class PubFreeTemplateVO
{
	public int ID;
	/// <summary>
	/// 酒馆抽卡类型
	/// </summary>
	public int recruitType;
	
	
	
	/// <summary>
	/// 寻访道具1类型
	/// </summary>
	public int itmeType;
	
	
	
	/// <summary>
	/// 寻访道具ID
	/// </summary>
	public int itmeID;
	
	
	
	/// <summary>
	/// 寻访道具数量
	/// </summary>
	public int itmeNum;
	
	
	
	/// <summary>
	/// 免费次数冷却时间1
	/// </summary>
	public int freeCD1;
	
	
	
	/// <summary>
	/// 免费次数冷却时间2
	/// </summary>
	public int freeCD2;
	
	
	
	/// <summary>
	/// 免费次数冷却时间3
	/// </summary>
	public int freeCD3;
	
	
	
	/// <summary>
	/// 冷却时间
	/// </summary>
	public int freeCD;
	
	
	
	/// <summary>
	/// 宝箱类型
	/// </summary>
	public int rewardItemType;
	
	
	
	/// <summary>
	/// 宝箱ID
	/// </summary>
	public int rewardItemID;
	
	
	
	/// <summary>
	/// 宝箱数量
	/// </summary>
	public int rewardItemNum;
	
	
	
	/// <summary>
	/// 1抽所花钻石数
	/// </summary>
	public int useDiamond;
}
