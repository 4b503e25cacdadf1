using System;
/// <summary>
/// Weighted mystic shop goods; box ties each one to a MysticalShopBoxTemplateVO row.
/// </summary>
[Serializable]
public class MysticalShopTemplateVO
{
	/// <summary>
	/// 秘密商店物品编号
	/// </summary>
	public int ID;
	
	
	
	/// <summary>
	/// 道具类型
	/// </summary>
	public int itemType;
	
	
	
	/// <summary>
	/// 道具ID
	/// </summary>
	public int itemID;
	
	
	
	/// <summary>
	/// 道具数量
	/// </summary>
	public int itemNum;
	
	
	
	/// <summary>
	/// 货币类型
	/// </summary>
	public int coinType;
	
	
	
	/// <summary>
	/// 所需货币数量
	/// </summary>
	public int price;
	
	
	
	/// <summary>
	/// 权重
	/// </summary>
	public int weight;
	
	
	
	/// <summary>
	/// 推荐等级
	/// </summary>
	public int isRecommend;

	/// <summary>
	/// 显示的最低等级
	/// </summary>
	public int lvmin;
	
	/// <summary>
	/// 显示的最高等级
	/// </summary>
	public int lvmax;
	
	/// <summary>
	/// 所在box
	/// </summary>
	public int box;
}
