using System;

/// <summary>
/// Ornament definition. Each stat has an Up value that adds on advancement; the AI fields feed
/// robot evaluation.
/// </summary>
[Serializable]
public class OrnamentsTemplateVO {
	
	public int ornamentsID;
	
	
	public string nameID;
	
	public string ornamentsTypeID;
	
	
	public int piture;
	
	/// <summary>
	/// 品阶
	/// </summary>
	public int grade;
	
	
	/// <summary>
	/// 类型
	/// </summary>
	public int equipType;
	
	/// <summary>
	/// 可回收
	/// </summary>
	public int sell;
	
	
	/// <summary>
	/// 每一碎片价格
	/// </summary>
	public int fragment;
	
	/// <summary>
	/// 可以叠加的个数
	/// </summary>
	public int stack;
	
	/// <summary>
	/// 攻击值
	/// </summary>
	public int attack;
	
	/// <summary>
	/// 进阶攻击值
	/// </summary>
	public int attackUp;
	
	
	
	/// <summary>
	/// 生命值
	/// </summary>
	public int hp;
	
	
	
	/// <summary>
	/// 进阶生命值
	/// </summary>
	public int hpUp;
	
	
	
	/// <summary>
	/// 命中
	/// </summary>
	public int hit;
	
	
	
	/// <summary>
	/// 进阶命中
	/// </summary>
	public int hitUp;
	
	
	
	/// <summary>
	/// 暴击
	/// </summary>
	public int crit;
	
	
	
	/// <summary>
	/// 进阶暴击
	/// </summary>
	public int critUp;
	
	
	
	/// <summary>
	/// 闪避
	/// </summary>
	public int dodge;
	
	
	
	/// <summary>
	/// 进阶闪避
	/// </summary>
	public int dodgeUp;
	
	
	
	/// <summary>
	/// 暴击抗性
	/// </summary>
	public int tenacity;
	
	
	
	/// <summary>
	/// 进阶暴击抗性
	/// </summary>
	public int tenacityup;
	
	
	
	/// <summary>
	/// 格挡
	/// </summary>
	public int block;
	
	
	
	/// <summary>
	/// 进阶格挡
	/// </summary>
	public int blockup;
	
	
	
	/// <summary>
	/// 伤害加深
	/// </summary>
	public int storm;
	
	
	
	/// <summary>
	/// 进阶伤害加深
	/// </summary>
	public int stormup;
	
	
	
	/// <summary>
	/// 紫晶经验
	/// </summary>
	public int exp;
	
	/// <summary>
	/// Ai基数
	/// </summary>
	public int basis;
	
	/// <summary>
	/// AI评估值
	/// </summary>
	public int robot;
	
	/// <summary>
	/// 玩家评估值
	/// </summary>
	public int player;
	
	/// <summary>
	/// 中招值
	/// </summary>
	public int gethit;
	
	/// <summary>
	/// 掉落修正系数
	/// </summary>
	public int dropcorrect;
	
	/// <summary>
	/// 中招修正系数
	/// </summary>
	public int gethitcorrect;
	
	/// <summary>
	/// 碎片常量
	/// </summary>
	public int isGold;
}
