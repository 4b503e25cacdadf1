using System;
/// <summary>
/// Flag row. Composing uses flagNum copies to make composeFlagID, but only when isCompose is set.
/// </summary>
[Serializable]
public class FlagTemplateVO {
	public int ID;
	
	
	/// <summary>
	/// 旗帜名称ID
	/// </summary>
	public string flagNameID;
	
	
	/// <summary>
	/// 旗帜描述ID
	/// </summary>
	public string flagInfoID;
	
	
	/// <summary>
	/// 旗帜图标ID
	/// </summary>
	public int picture;
	
	
	
	/// <summary>
	/// 旗帜类型
	/// </summary>
	public int flagMold;
	
	
	
	/// <summary>
	/// 旗帜等级
	/// </summary>
	public int flagLv;
	
	
	
	/// <summary>
	/// 特定属性类型
	/// </summary>
	public int effectType;
	
	
	
	/// <summary>
	/// 属性相加方式
	/// </summary>
	public int addType;
	
	
	
	/// <summary>
	/// 特定属性值范围
	/// </summary>
	public int effectValue;
	
	
	
	/// <summary>
	/// 是否有合成
	/// </summary>
	public int isCompose;
	
	
	
	/// <summary>
	/// 可合成旗帜ID
	/// </summary>
	public int composeFlagID;
	
	
	
	/// <summary>
	/// 需要数量
	/// </summary>
	public int flagNum;
	
	
	
	/// <summary>
	/// 旗帜品质
	/// </summary>
	public int grade;
	
	
	
	/// <summary>
	/// 购买道具类型
	/// </summary>
	public int buyItemType;
	
	
	
	/// <summary>
	/// 购买道具数量
	/// </summary>
	public int buyItemCount;
	
	
	
	/// <summary>
	/// 优先级
	/// </summary>
	public int priority;
}
