using System;
/// <summary>
/// Refresh rules for the mystic shop: free refreshes, a daily cap and the cost.
/// </summary>
[Serializable]
public class MysticalShopSettingTemplateVO
{
	public int ID;
	
	/// <summary>
	/// 免费刷新次数
	/// </summary>
	public int freeNum;
	
	/// <summary>
	/// 免费刷新CD
	/// </summary>
	public int freeCD;
	
	/// <summary>
	/// 每日刷新次数上限
	/// </summary>
	public int refreshNum;
	
	/// <summary>
	/// 刷新道具类型
	/// </summary>
	public int itemType;
	
	/// <summary>
	/// 刷新道具ID
	/// </summary>
	public int itemID;
	
	/// <summary>
	/// 刷新道具数量
	/// </summary>
	public int itemNum;
	
	/// <summary>
	/// 刷新商店消耗的金币数量
	/// </summary>
	public int goldConsumption;
}
