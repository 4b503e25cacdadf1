using System;
/// <summary>
/// Stat gains for an ornament at a given refine level.
/// </summary>
[Serializable]
public class OrnamentsRefineTemplateVO
{
	/// <summary>
	/// ID
	/// </summary>
	public int id;

	/// <summary>
	/// 紫晶ID
	/// </summary>
	public int ornamentsid;

	/// <summary>
	/// 等级
	/// </summary>
	public int lv;

	/// <summary>
	/// 攻击力加成
	/// </summary>
	public int attackUp2;

	/// <summary>
	/// 生命力加成
	/// </summary>
	public int hpUp2;

	/// <summary>
	/// 暴击加成
	/// </summary>
	public int critUp2;

	/// <summary>
	/// 暴击抗性加成
	/// </summary>
	public int tenacityup2;

	/// <summary>
	/// 命中加成
	/// </summary>
	public int hitUp2;

	/// <summary>
	/// 闪避加成
	/// </summary>
	public int dodgeUp2;

	/// <summary>
	/// 格挡加成
	/// </summary>
	public int blockUp2;

	/// <summary>
	/// 伤害加深加成
	/// </summary>
	public int stormUp2;
}
