using System;
/// <summary>
/// One PvE wave. The string fields hold packed monster, coordinate and dialogue lists that must
/// stay aligned.
/// </summary>
[Serializable]
public class PvEWaveTemplateVO
{
	/// <summary>
	/// 波次ID
	/// </summary>
	public int waveID;
	
	
	
	/// <summary>
	/// 地图ID
	/// </summary>
	public string mapID;
	
	
	
	/// <summary>
	/// 规则类型
	/// </summary>
	public string type;
	
	
	
	/// <summary>
	/// 结局规则参数
	/// </summary>
	public int typeID;
	
	
	
	/// <summary>
	/// 结局类型
	/// </summary>
	public string end;
	
	
	
	/// <summary>
	/// 怪物
	/// </summary>
	public string monster;
	
	
	
	/// <summary>
	/// 掉落ID
	/// </summary>
	public int spoils;
	
	
	
	/// <summary>
	/// 爬塔经验
	/// </summary>
	public int exp;
	
	
	
	/// <summary>
	/// 爬塔英雄经验
	/// </summary>
	public int heroExp;
	
	
	
	/// <summary>
	/// 爬塔金币
	/// </summary>
	public int  money;
	
	
	
	/// <summary>
	/// 生命存留度%
	/// </summary>
	public int endHP;
	
	
	
	/// <summary>
	/// 出场英雄数量
	/// </summary>
	public int hero;
	
	
	
	/// <summary>
	/// 出场npc数量
	/// </summary>
	public int npc;
	
	
	
	/// <summary>
	/// 怪物坐标
	/// </summary>
	public string coordinate;
	
	
	
	/// <summary>
	/// 玩家消耗体力
	/// </summary>
	public int physical;
	
	
	
	/// <summary>
	/// 玩家等级
	/// </summary>
	public int lv;
	
	
	
	/// <summary>
	/// 最高法力值
	/// </summary>
	public int manaCap;
	
	
	
	/// <summary>
	/// 初始法力值
	/// </summary>
	public int startMana;
	
	
	
	/// <summary>
	/// 胜利者
	/// </summary>
	public int win;
	
	
	
	/// <summary>
	/// 失败者
	/// </summary>
	public int lost;
	
	
	
	/// <summary>
	/// 开怪速度
	/// </summary>
	public int number;
	
	
	
	/// <summary>
	/// 关卡对话ID
	/// </summary>
	public string speakIds;
}
