using System;
/// <summary>
/// A weighted drop entry for an exchange activity; the odds depend on the weights of the other
/// rows.
/// </summary>
[Serializable]
public class ExchangeDropTemplateVO
{
	/// <summary>
	/// 物品掉落ID
	/// </summary>
	public int spoilsID;
	
	
	
	/// <summary>
	/// 活动ID
	/// </summary>
	public int activityId;
	
	
	
	/// <summary>
	/// 物品类型
	/// </summary>
	public int itemType;
	
	
	
	/// <summary>
	/// 物品ID
	/// </summary>
	public int itemID;
	
	
	
	/// <summary>
	/// 物品数量
	/// </summary>
	public int itemCount;
	
	
	
	/// <summary>
	/// 物品掉落权重
	/// </summary>
	public int itemWeight;

}
