using System;
/// <summary>
/// A weighted loading screen, shown only when the player falls inside the level, sign-in and VIP
/// ranges.
/// </summary>
[Serializable]
public class LoadingShowTemplateVO
{
	/// <summary>
	/// 主ID  
	/// </summary>
	public int ID;	
	
	
	
	/// <summary>
	/// 提示图片
	/// </summary>
	public int tipID;
	
	
	
	/// <summary>
	/// 广告图
	/// </summary>
	public int advertisingID;
	
	
	
	/// <summary>
	/// 权重
	/// </summary>
	public int weight;
	
	
	
	/// <summary>
	/// 最小等级
	/// </summary>
	public int  levelMin;
	
	
	
	/// <summary>
	/// 最大等级
	/// </summary>
	public int levelMax;
	
	
	
	/// <summary>
	/// 最小签到次数
	/// </summary>
	public int signinTimesMin;
	
	
	
	/// <summary>
	/// 最大签到次数
	/// </summary>
	public int signinTimesMax;
	
	
	
	/// <summary>
	/// 最高vip等级
	/// </summary>
	public int vipMax;
	
	
	
	/// <summary>
	/// 0首次上线
	/// </summary>
	public int hasnotRecharged;
}
