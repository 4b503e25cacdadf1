using System;
/// <summary>
/// Visual effect row; the string fields name resources and bind points, and flyType with flySpeed
/// drive projectile motion.
/// </summary>
[System.Serializable]
public class EffectTemplateVO
{
    /// <summary>
    /// 特效ID
    /// </summary>
    public int effectID;

    /// <summary>
    /// 时间
    /// </summary>
    public int totalLen;

    /// <summary>
    /// 绑定释放
    /// </summary>
    public string bindRelease;
	
	/// <summary>
	/// 播放端资源
	/// </summary>
	public string release;
	
	/// <summary>
	/// 绑定飞行资源
	/// </summary>
	public string bindFlight;
	
	/// <summary>
	/// 飞行资源
	/// </summary>
	public string flight;
	
	/// <summary>
	/// 安放点
	/// </summary>
	public string placement;
	
	/// <summary>
	/// 飞行类型
	/// </summary>
	public int flyType;
	
	/// <summary>
	/// 飞行速度
	/// </summary>
	public int flySpeed;
	
	/// <summary>
	/// 受击抖动
	/// </summary>
	public string hitDamage;
	
	/// <summary>
	/// 受击变色
	/// </summary>
	public string hitCure;
	
	/// <summary>
	/// 伸缩
	/// </summary>
	public int canResize;
}
