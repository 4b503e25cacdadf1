using System;
using FengBao_StaticData;

/// <summary>
/// Buff definition; percentValue is per mille, so 150 is 15%.
/// </summary>
[Serializable]
public class BuffTemplateVO
{
	public Int32 buffId; // [buff编号]buff编号
	public Int32 showId; // [buff显示]buff显示
	public Int32 showEndId; // [buff结束显示]buff结束显示
	public Int32 iconId; // [buff图标编号]buff图标编号
	public String nameId; // [buff名称]buff名称
	public String descId; // [buff描述]buff描述
	public Int32 type; // [buff类型]buff类型
	public Int32 percentValue; // [数值1(千分比)]数值1(千分比)
	public Int32 numberValue; // [数值2(整数)]数值2(整数)
	public Int32 startTime; // [开始时间]开始时间
	public Int32 interval; // [间隔]间隔
	public Int32 amount; // [次数]次数
	public Int32 attribute; // [属性要求]属性要求
	public Int32 stack; // [叠加规则]叠加规则
	/// <summary>
	/// 0 is a debuff, 1 is a buff.
	/// </summary>
	public Int32 isBuff; // [是否Buff]是否Buff,0:DeBuff 1:buff
	public Int32 bossImmune; // [对BOSS免疫]对BOSS免疫
}
