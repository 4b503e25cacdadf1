using System;
/// <summary>
/// 怪物模板实体类
/// </summary>
[Serializable]
public class MonsterTemplateVO {

	/// <summary>
	/// 怪物ID
	/// </summary>
    public int monsterID;
	
	
	
	/// <summary>
	/// 怪物名称
	/// </summary>
    public string monsterName;
	
	
	
	/// <summary>
	/// 怪物模型
	/// </summary>
    public int model;
	
	
	
	/// <summary>
	/// 特殊怪物
	/// </summary>
    public string special;
	
	
	
	/// <summary>
	/// 移动速度
	/// </summary>
    public int moveSpeed;
	
	
	
	/// <summary>
	/// 攻击力
	/// </summary>
    public int attack;
	
	
	
	/// <summary>
	/// 生命力
	/// </summary>
    public int hp;
	
	
	
	/// <summary>
	/// 模型高
	/// </summary>
    public int high;
	
	
	
	/// <summary>
	/// 碰撞半径
	/// </summary>
    public int colliderRadius;
	
	
	
	/// <summary>
	/// 怪物类型
	/// </summary>
    public int monsterType;
	
	
	
	/// <summary>
	/// 是否是boss
	/// </summary>
    public int boss;
	
	
	
	/// <summary>
	/// 可以被攻击的目标
	/// </summary>
    public int target;
	
	
	
	/// <summary>
	/// 技能1
	/// </summary>
    public int skill1;
	
	
	
	/// <summary>
	/// 技能2
	/// </summary>
    public int skill2;
	
	
	
	/// <summary>
	/// 技能3
	/// </summary>
    public int skill3;
	
    
	/// <summary>
	/// 技能4
	/// </summary>
	public int skill4;
	
	/// <summary>
	/// 攻击速度
	/// </summary>
	public int attackSpeed;
	
	/// <summary>
	/// 范围
	/// </summary>
	public int range;
	
	/// <summary>
	/// 警惕范围
	/// </summary>
	public int warning;
	
	/// <summary>
	/// 是否可以放大
	/// </summary>
	public int enlarge;
	
	/// <summary>
	/// 图标ID
	/// </summary>
	public int pictureID;
	
	/// <summary>
	/// 怪物名称ID  data：monsterName
	/// </summary>
	public string nameID;
	
	/// <summary>
	/// 怪物类别ID
	/// </summary>
	public string typeID;
	
	/// <summary>
	/// 克制职业
	/// </summary>
	public string oppositeHero;
	
	/// <summary>
	/// 免疫
	/// </summary>
	public string immune;
	
	/// <summary>
	/// 施法速度
	/// </summary>
	public int castingSpeed;
	
	/// <summary>
	/// 嘲讽值
	/// </summary>
	public int taunt;
	
	/// <summary>
	/// 嘲讽优先级
	/// </summary>
	public int tauntPriority;
	
	/// <summary>
	/// 关键帧1
	/// </summary>
	public int keyFrame1;
	
	/// <summary>
	/// 关键帧2
	/// </summary>
	public int keyFrame2;
	
	/// <summary>
	/// 关键帧3
	/// </summary>
	public int keyFrame3;
	
	/// <summary>
	/// 攻击特效1
	/// </summary>
    public int attackEffects1;
	
	/// <summary>
	/// 攻击特效2
	/// </summary>
    public int attackEffects2;
	
	/// <summary>
	/// 攻击特效3
	/// </summary>
    public int attackEffects3;
	
	/// <summary>
	/// 护甲值
	/// </summary>
	public int armor;
	
	/// <summary>
	/// 魔法护甲值
	/// </summary>
	public int magicResistance;
	
	/// <summary>
	/// 受击值
	/// </summary>
	public int damage;
	
	/// <summary>
	/// 命中值
	/// </summary>
	public int hit;
	
	/// <summary>
	/// 闪避值
	/// </summary>
	public int dodge;
	
	/// <summary>
	/// 暴击值
	/// </summary>
	public int crit;
	
	/// <summary>
	/// 暴击伤害
	/// </summary>
	public int critDamage;
	
	/// <summary>
	/// 暴击抗性
	/// </summary>
	public int tenacity;
	
	/// <summary>
	/// 格挡
	/// </summary>
	public int block;
	
	/// <summary>
	/// 格挡伤害减免
	/// </summary>
	public int blockValue;
	
	/// <summary>
	/// 伤害加深
	/// </summary>
	public int storm;
	
	/// <summary>
	/// 死亡音效
	/// </summary>
	public int deathSound;
	
	/// <summary>
	/// 血条高度
	/// </summary>
	public int blood;
	
	/// <summary>
	/// 出生声音
	/// </summary>
	public int gongji;
	
	/// <summary>
	/// 死亡声音
	/// </summary>
	public int siwang;
	
	/// <summary>
	/// 出生表演
	/// </summary>
	public int chusheng;
	
	/// <summary>
	/// 死亡特效
	/// </summary>
	public int dieEffect;
	
	/// <summary>
	/// 击杀回法
	/// </summary>
	public int killMana;
	
	/// <summary>
	/// 分数
	/// </summary>
	public int score;
	
	
}
