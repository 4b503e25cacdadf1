using System;
/// <summary>
/// A weighted entry in a random library; libraryID groups the rows that are drawn together.
/// </summary>
[Serializable]
public class ItemLibraryTemplateVO
{
	public int ID;
	
	
	
	/// <summary>
	/// 库ID
	/// </summary>
	public int libraryID;
	
	
	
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
	public int itemNum;
	
	
	
	/// <summary>
	/// 权重
	/// </summary>
	public int weight;
	
	
	
	/// <summary>
	/// 推荐
	/// </summary>
	public int isRecommend;
	
	
	
	/// <summary>
	/// 公告
	/// </summary>
	public int message;
	
	
	
	/// <summary>
	/// 是否重要
	/// </summary>
	public int  isImportant;
}
