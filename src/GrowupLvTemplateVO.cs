using System;
/// <summary>
/// Stat gains for one growth level, keyed by grade and type; every Up field adds onto the base
/// stats.
/// </summary>
[Serializable]
public class GrowupLvTemplateVO
{
	/// <summary>
	/// ID
	/// </summary>
	public int LvID;
	
	
	
	/// <summary>
	/// 阶段
	/// </summary>
	public int grade;
	
	
	
	/// <summary>
	/// 类型
	/// </summary>
	public int type;
	
	
	
	/// <summary>
	/// 嘲讽值加成
	/// </summary>
	public int tauntUp;
	
	
	
	/// <summary>
	/// 攻击力加成
	/// </summary>
	public int attackUp;
	
	
	
	/// <summary>
	/// 攻速加成
	/// </summary>
	public int attackSpeedUp;
	
	
	
	/// <summary>
	/// 生命力加成
	/// </summary>
	public int hpUp;
	
	
	
	/// <summary>
	/// 护甲值加成
	/// </summary>
	public int armorUp;
	
	
	
	/// <summary>
	/// 魔抗加成
	/// </summary>
	public int magicResistanceUp;
	
	
	
	/// <summary>
	/// 攻击范围加成
	/// </summary>
	public int rangeUp;
	
	
	
	/// <summary>
	/// 命中值加成
	/// </summary>
	public int hitUp;
	
	
	
	/// <summary>
	/// 闪避值加成
	/// </summary>
	public int dodgeUp;
	
	
	
	/// <summary>
	/// 暴击值加成
	/// </summary>
	public int critUp;
	
	
	
	/// <summary>
	/// 暴击伤害值加成
	/// </summary>
	public int critDamageUp;
	
	
	
	/// <summary>
	/// 暴击抗性值加成
	/// </summary>
	public int tenacityUp;
	
	
	
	/// <summary>
	/// 格挡值加成
	/// </summary>
	public int blockUp;
	
	
	
	/// <summary>
	/// 格挡伤害减免值加成
	/// </summary>
	public int blockValueUp;
	
	
	
	/// <summary>
	/// 伤害加深值加成
	/// </summary>
	public int stormUp;
}
