using System;
/// <summary>
/// Upgrade cost per grade for the four equipment slots; each slot has a grade, level and money
/// triple.
/// </summary>
[System.Serializable]
public class EquipMoneyTemplateVO {

	public int ID;
	
	
	
	/// <summary>
	/// 武器阶位
	/// </summary>
	public int weaponsGrade;
	
	
	
	/// <summary>
	/// 武器强化等级
	/// </summary>
	public int theLevel1;
	
	
	
	/// <summary>
	/// 武器强化花费
	/// </summary>
	public int money1;
	
	
	
	/// <summary>
	/// 头盔阶位
	/// </summary>
	public int hatGrade;
	
	
	
	/// <summary>
	/// 头盔强化等级
	/// </summary>
	public int theLevel2;
	
	
	
	/// <summary>
	/// 头盔强化花费
	/// </summary>
	public int money2;
	
	
	
	/// <summary>
	/// 盔甲阶位
	/// </summary>
	public int armorGrade;
	
	
	
	/// <summary>
	/// 盔甲强化等级
	/// </summary>
	public int theLevel3;
	
	
	
	/// <summary>
	/// 盔甲强化花费
	/// </summary>
	public int money3;
	
	
	
	/// <summary>
	/// 鞋子阶位
	/// </summary>
	public int shoesGrade;
	
	
	
	/// <summary>
	/// 鞋子强化等级
	/// </summary>
	public int theLevel4;
	
	
	
	/// <summary>
	/// 鞋子强化花费
	/// </summary>
	public int money4;
}
