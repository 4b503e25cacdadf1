using UnityEngine;


/// <summary>
///有关角色播放特效的接口，角色可以按指定的播放方式播放特效
/// </summary>
/// 
public enum EffectPlayType
{
	RELEASE 	= 1, //释放型
	FLIGHT 		= 2, //飞行型
	PLACEMENT 	= 3, //放置型
	HITDAMAGE 	= 4, //命中受到伤害
	HITCURE 	= 5, //命中受到治疗
}

public delegate void EffectPlayedCallBackHandler();

public enum EffectFlyType
{
	None 		= 0,	//只显示特效 不处理位移，适用于在角色脚底播的特效
	Line 		= 1,	//直线飞行
	Parabola 	= 2,	//抛物线飞行
	Bounce   	= 3,	//弹球式飞行，飞到弹射点再弹射
}


public enum AttackState
{
	AS_CREATE,// 创建
	AS_MOVE,   // 移动
	AS_WAIT, // 等待命中
	AS_END        // 结束
}   
	
/// <summary>
/// Values are implicit from Jiao = 0, so order must stay fixed.
/// </summary>
public enum EffectPoint
{
	Jiao = 0, // 脚底
	Tou,// 头顶
	Shou,//手
	Du,// 肚子 
	Ground,// 脚底
	Weapon,// 武器
	JiaoG,//脚
}
