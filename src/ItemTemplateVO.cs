using System;
/// <summary>
/// Item definition. The field name itmeID must match its table column, so do not respell it.
/// </summary>
[Serializable]
public class ItemTemplateVO
{
	/// <summary>
	/// 物品ID
	/// </summary>
	public int itmeID;
	
	
	
	/// <summary>
	/// 物品名
	/// </summary>
	public string nameID;
	
	
	
	/// <summary>
	/// 物品描述
	/// </summary>
	public string displayID;
	
	
	
	/// <summary>
	/// 物品类型
	/// </summary>
	public int type;
	
	
	
	/// <summary>
	/// 物品图标
	/// </summary>
	public int piture;
	
	
	
	/// <summary>
	/// 物品大图
	/// </summary>
	public int uppicture;

	/// <summary>
	/// 可叠加
	/// </summary>
	public int isAdd;
	
	
	
	/// <summary>
	/// 叠加上限
	/// </summary>
	public int addMax;
	
	
	
	/// <summary>
	/// 使用
	/// </summary>
	public int use;
	
	
	
	/// <summary>
	/// 使用途径ID
	/// </summary>
	public int useID;
	
	
	
	/// <summary>
	/// 游戏属性
	/// </summary>
	public int trait;
	
	
	
	/// <summary>
	/// 出售
	/// </summary>
	public int isSale;
	
	
	
	/// <summary>
	/// 出售价格
	/// </summary>
	public int recyclingPrice;
	
	
	
	/// <summary>
	/// 购买方式
	/// </summary>
	public int moneyType;
	
	
	
	/// <summary>
	/// 需要花费
	/// </summary>
	public int cost;
	
	
	
	/// <summary>
	/// 商店模式
	/// </summary>
	public int shopModel;
	
	
	
	/// <summary>
	/// 限购数量
	/// </summary>
	public int purchaseQuantity;
	
	
	
	/// <summary>
	/// 存在时间
	/// </summary>
	public int lasttime;
	
	
	
	/// <summary>
	/// 使用面板
	/// </summary>
	public string usePanel;
	
	
	
	/// <summary>
	/// 使用面板ID
	/// </summary>
	public int usePanelID;
	
	
	
	/// <summary>
	/// 统计
	/// </summary>
	public int statistics;
	
	
	
	/// <summary>
	/// 药水使用等级限制
	/// </summary>
	public int uselevel;
	/// <summary>
	/// No comment names this flag; its meaning is set by the code that reads it.
	/// </summary>
	public int isGold;	
}
