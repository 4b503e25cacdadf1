using System;
/// <summary>
/// Equipment advancement cost; the replacement item may stand in for the required equipment.
/// </summary>
[Serializable]
public class PromotionTemplateVO
{
	public int ID;
	/// <summary>
	/// 装备类型
	/// </summary>
	public int equipType;
	
	
	
	/// <summary>
	/// 进阶阶段
	/// </summary>
	public int succinctStage;
	
	
	
	/// <summary>
	/// 所需道具类型
	/// </summary>
	public int itmeType1;
	
	
	
	/// <summary>
	/// 所需道具ID
	/// </summary>
	public int itmeID1;
	
	
	
	/// <summary>
	/// 所需道具数量
	/// </summary>
	public int itmeNum1;
	
	
	
	/// <summary>
	/// 进阶所需装备数量
	/// </summary>
	public int equipNum;
	
	
	
	/// <summary>
	/// 替代道具ID
	/// </summary>
	public int replaceItemID;
	
	
	
	/// <summary>
	/// 替代道具类型
	/// </summary>
	public int replaceItemType;
	
	
	
	/// <summary>
	/// 替代道具数量
	/// </summary>
	public int replaceItemNum;
	
	
	
	/// <summary>
	/// 替换道具常量
	/// </summary>
	public int isGold;
}
