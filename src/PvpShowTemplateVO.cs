using System;
/// <summary>
/// PvP skill presentation settings; shockType uses 1 for left and right, 2 for up and down, 3 for
/// all directions.
/// </summary>
[Serializable]
	public  class PvpShowTemplateVO  {

	public int showID;
	/// <summary>
	/// 特效ID
	/// </summary>
	public int effectId;
	/// <summary>
	/// 技能重复施法次数
	/// </summary>
	public int skillNum;
	/// <summary>
	/// 关键帧
	/// </summary>
	public string keyFrame;
	/// <summary>
	/// 全屏显示技能的主体
	/// </summary>
	public int background;
	/// <summary>
	/// 施法浮空特效
	/// </summary>
	public int zhuangbilityFrame;
	/// <summary>
	/// 技能全屏黑底ID
	/// </summary>
	public int blackFrame;
	/// <summary>
	/// 施法烟雾特效
	/// </summary>
	public int smokeFrame1;
	/// <summary>
	/// 施法烟雾挂接特效ID
	/// </summary>
	public int smokeEffectId1;
	/// <summary>
	/// 放技能烟雾特效ID
	/// </summary>
	public int smokeFrame2;
	/// <summary>
	/// 放技能烟雾挂接特效
	/// </summary>
	public int smokeEffectId2;
	/// <summary>
	/// 震屏次数
	/// </summary>
	public int shockNum;
	/// <summary>
	/// 震屏关键帧
	/// </summary>
	public int shockFrame;
	/// <summary>
	/// 震动方向，1:左右；2:上下；3:所有
	/// </summary>
	public int shockType;
	/// <summary>
	/// 震动范围，单位为像素
	/// </summary>
	public int shockRange;
	/// <summary>
	/// 震动间隔，单位秒
	/// </summary>
	public int shockDuration;
	/// <summary>
	/// 震动频率
	/// </summary>
	public int shockDamping;
	/// <summary>
	/// 播放的音效
	/// </summary>
	public int hitSoundID;
	/// <summary>
	/// 受击音效
	/// </summary>
	public int soundID;
    }
