using System;
/// <summary>
/// Per-level player limits and gift counts.
/// </summary>
[Serializable]
public class PlayerExpTemplateVO
{
	
	/// <summary>
	/// 等级
	/// </summary>
	public int lv;
	
	
	
	/// <summary>
	/// 经验值
	/// </summary>
	public int exp;
	
	/// <summary>
	/// 是否开放
	/// </summary>
	public int onOff;
	
	/// <summary>
	/// 体力值
	/// </summary>
	public int physical;
	
	/// <summary>
	/// 精力值
	/// </summary>
	public int energy;
	
	/// <summary>
	/// PVP玩家
	/// </summary>
	public int pvpPlayer;
	
	/// <summary>
	/// 主动赠送次数
	/// </summary>
	public int giftGiving;
	
	/// <summary>
	/// 领取精力值
	/// </summary>
	public int giftEnergy;
	
	/// <summary>
	/// 好感度开启等级
	/// </summary>
	public int impressPlayerLv;
}
