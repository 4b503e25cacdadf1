using System;
/// <summary>
/// Growth fund tiers: six pairs of receive level and reward amount. Pair n belongs together, so
/// reorder them together.
/// </summary>
[Serializable]
public class GrowthFundTemplateVO
{
	/// <summary>
	/// ID
	/// </summary>
	public int ID;
	
	
	
	/// <summary>
	/// 购买
	/// </summary>
	public int buy;
	
	
	
	/// <summary>
	/// VIP等级
	/// </summary>
	public int vipLv;
	
	
	
	/// <summary>
	/// 等级1
	/// </summary>
	public int receiveLv1;
	
	
	
	/// <summary>
	/// 奖励1
	/// </summary>
	public int goldIngot1;
	
	
	
	/// <summary>
	/// 等级2
	/// </summary>
	public int receiveLv2;
	
	
	
	/// <summary>
	/// 奖励2
	/// </summary>
	public int goldIngot2;
	
	
	
	/// <summary>
	/// 等级3
	/// </summary>
	public int receiveLv3;
	
	
	
	/// <summary>
	/// 奖励3
	/// </summary>
	public int goldIngot3;
	
	
	
	/// <summary>
	/// 等级4
	/// </summary>
	public int receiveLv4;
	
	
	
	/// <summary>
	/// 奖励4
	/// </summary>
	public int goldIngot4;
	
	
	
	/// <summary>
	/// 等级5
	/// </summary>
	public int receiveLv5;
	
	
	
	/// <summary>
	/// 奖励5
	/// </summary>
	public int goldIngot5;
	
	
	
	/// <summary>
	/// 等级6
	/// </summary>
	public int receiveLv6;
	
	
	
	/// <summary>
	/// 奖励6
	/// </summary>
	public int goldIngot6;
}
