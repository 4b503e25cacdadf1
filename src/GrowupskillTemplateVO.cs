using System;
/// <summary>
/// Per-hero training step. It holds PvP skills, stat bonuses and totals, five material costs and
/// the rebirth target.
/// </summary>
[Serializable]
public class GrowupskillTemplateVO {
	public int ID;
	
	
	
	/// <summary>
	/// 英雄ID
	/// </summary>
	public int heroID;
	
	
	
	/// <summary>
	/// 阶段
	/// </summary>
	public int grade;
	
	
	
	/// <summary>
	/// 成长等级
	/// </summary>
	public int growupLv;
	
	
	
	/// <summary>
	/// 修行阶段
	/// </summary>
	public int level;
	
	
	
	/// <summary>
	/// 技能开放
	/// </summary>
	public string skillOpen;
	
	
	
	/// <summary>
	/// 竞技场技能
	/// </summary>
	public int skillPVP1;
	
	
	
	/// <summary>
	/// 竞技场技能2
	/// </summary>
	public int skillPVP2;
	
	
	
	/// <summary>
	/// 竞技场动作触发
	/// </summary>
	public int trigger1;
	
	
	
	/// <summary>
	/// 竞技场动作触发2
	/// </summary>
	public int trigger2;
	
	
	
	/// <summary>
	/// 嘲讽值加成
	/// </summary>
	public int tauntUp;
	
	
	
	/// <summary>
	/// 攻击力加成
	/// </summary>
	public int attackUp;
	
	
	
	/// <summary>
	/// 魔法攻击值加成
	/// </summary>
	public int attack2Up;
	
	
	
	/// <summary>
	/// 攻速加成
	/// </summary>
	public int attackSpeedUp;
	
	
	
	/// <summary>
	/// 生命力加成
	/// </summary>
	public int hpUp;
	
	
	
	/// <summary>
	/// 魔法生命值加成
	/// </summary>
	public int hp2Up;
	
	
	
	/// <summary>
	/// 护甲值加成
	/// </summary>
	public int armorUp;
	
	
	
	/// <summary>
	/// 魔法护甲值加成
	/// </summary>
	public int armor2Up;
	
	
	
	/// <summary>
	/// 魔抗加成
	/// </summary>
	public int magicResistanceUp;
	
	
	
	/// <summary>
	/// 魔法魔抗加成
	/// </summary>
	public int magicResistance2Up;
	
	
	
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
	
	
	
	/// <summary>
	/// 最大魔法值增加
	/// </summary>
	public int addmp;
	
	
	
	/// <summary>
	/// 魔法回复值增加
	/// </summary>
	public int addrecovermp;
	
	
	
	/// <summary>
	/// 总攻击力加成
	/// </summary>
	public int allattackUp;
	
	
	
	/// <summary>
	/// 总魔法攻击值加成
	/// </summary>
	public int allattack2Up;
	
	
	
	/// <summary>
	/// 总护甲值加成
	/// </summary>
	public int allarmorUp;
	
	
	
	/// <summary>
	/// 总魔法防御值加成
	/// </summary>
	public int allarmor2Up;
	
	
	
	/// <summary>
	/// 总魔抗加成
	/// </summary>
	public int allmagicResistanceUp;
	
	
	
	/// <summary>
	/// 总魔法魔抗加成
	/// </summary>
	public int allmagicResistance2Up;
	
	
	
	/// <summary>
	/// 总生命力加成
	/// </summary>
	public int allhpUp;
	
	
	
	/// <summary>
	/// 总魔法生命值加成
	/// </summary>
	public int allhp2Up;
	
	
	
	/// <summary>
	/// 总命中值加成
	/// </summary>
	public int allhitUp;
	
	
	
	/// <summary>
	/// 总闪避值加成
	/// </summary>
	public int alldodgeUp;
	
	
	
	/// <summary>
	/// 总暴击值加成
	/// </summary>
	public int allcritUp;
	
	
	
	/// <summary>
	/// 总暴击抗性值加成
	/// </summary>
	public int alltenacityUp;
	
	
	
	/// <summary>
	/// 总格挡值加成
	/// </summary>
	public int allblockUp;
	
	
	
	/// <summary>
	/// 总伤害加深值加成
	/// </summary>
	public int allstormUp;
	
	
	
	/// <summary>
	/// 素材类型1
	/// </summary>
	public int materialType1;
	
	
	
	/// <summary>
	/// 素材ID1
	/// </summary>
	public int materialID1;
	
	
	
	/// <summary>
	/// 素材数量1
	/// </summary>
	public int material1;
	
	
	
	/// <summary>
	/// 素材类型2
	/// </summary>
	public int materialType2;
	
	
	
	/// <summary>
	/// 素材ID2
	/// </summary>
	public int materialID2;
	
	
	
	/// <summary>
	/// 素材数量2
	/// </summary>
	public int material2;
	
	
	
	/// <summary>
	/// 素材类型3
	/// </summary>
	public int materialType3;
	
	
	
	/// <summary>
	/// 素材ID3
	/// </summary>
	public int materialID3;
	
	
	
	/// <summary>
	/// 素材数量3
	/// </summary>
	public int material3;
	
	
	
	/// <summary>
	/// 素材类型4
	/// </summary>
	public int materialType4;
	
	
	
	/// <summary>
	/// 素材ID4
	/// </summary>
	public int materialID4;
	
	
	
	/// <summary>
	/// 素材数量4
	/// </summary>
	public int material4;
	
	
	
	/// <summary>
	/// 素材类型5
	/// </summary>
	public int materialType5;
	
	
	
	/// <summary>
	/// 素材ID5
	/// </summary>
	public int materialID5;
	
	
	
	/// <summary>
	/// 素材数量5
	/// </summary>
	public int material5;
	
	
	
	/// <summary>
	/// 强化等级
	/// </summary>
	public string risingStar;
	
	
	
	/// <summary>
	/// 强化提示
	/// </summary>
	public string prompt;
	
	
	
	/// <summary>
	/// 强化提示2
	/// </summary>
	public string prompt2;
	
	
	
	/// <summary>
	/// 解锁技能
	/// </summary>
	public int unlockSkill;
	
	
	
	/// <summary>
	/// 转生英雄
	/// </summary>
	public int reincarnationhero;
	
	
	
	/// <summary>
	/// 转生英雄提星
	/// </summary>
	public int reincarnationstar2;
	/// <summary>
	/// Power bonus added at this training stage.
	/// </summary>
	public int addfightpower;//修行战力加成
}
