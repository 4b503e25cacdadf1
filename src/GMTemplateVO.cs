using System;
/// <summary>
/// A scripted grant row triggered at a wave, optionally temporary until deleteWave.
/// </summary>
[Serializable]
public class GMTemplateVO {	
	public int ID;
	
	
	
	/// <summary>
	/// 波次
	/// </summary>
	public int wave;
	
	
	
	/// <summary>
	/// 等级
	/// </summary>
	public int lv;
	
	
	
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
	/// 是否临时
	/// </summary>
	public int isTemporary;
	
	
	
	/// <summary>
	/// 删除波次
	/// </summary>
	public int deleteWave;
	
	
	
	/// <summary>
	/// 自动上阵类型
	/// </summary>
	public int heroAutoEnterBattleType;
	
	
	
	/// <summary>
	/// 自动上阵参数
	/// </summary>
	public int heroAutoEnterBattleArg;
	
	
	
	/// <summary>
	/// 新角色对白
	/// </summary>
	public int speakID;
	
	
	
	/// <summary>
	/// 闯塔
	/// </summary>
	public int towerID;
}
