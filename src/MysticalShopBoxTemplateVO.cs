using System;
/// <summary>
/// Mystic shop box; its level range controls when it is shown.
/// </summary>
[Serializable]
public class MysticalShopBoxTemplateVO
{
	public int ID;
	
	/// <summary>
	/// box编号
	/// </summary>
	public int weight;
	
	/// <summary>
	/// box的每日限制
	/// </summary>
	public int dailyLimit;
	
	/// <summary>
	/// box显示的最低等级
	/// </summary>
	public int lvmin;
	
	/// <summary>
	/// box显示的最高等级
	/// </summary>
	public int lvmax;
}
