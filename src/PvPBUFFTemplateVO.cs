using System;
/// <summary>
/// BUFF管理
/// </summary>
[Serializable]
public class PvPBUFFTemplateVO
{
    /// <summary>
    /// 魔法ID
    /// </summary>
    public int buffId;

    /// <summary>
    /// 魔法效果显示的ID
    /// </summary>
    public int showId;

    /// <summary>
    /// 魔法图标ID
    /// </summary>
    public int iconId;

    /// <summary>
    /// 魔法ID名字
    /// </summary>
    public string nameId;

    /// <summary>
    /// 魔法描述
    /// </summary>
    public string descId;

    /// <summary>
    /// 目标类型
    /// </summary>
    public int targetType;
	
	/// <summary>
	/// 目标值
	/// </summary>
	public string targetValue;
	
	/// <summary>
	/// 目标数量
	/// </summary>
	public int targetNum;

    /// <summary>
    /// 效果类型
    /// </summary>
    public int type;
	
	/// <summary>
	/// 百分比值
	/// </summary>
	public int percentValue;
	
	/// <summary>
	/// 数值大小
	/// </summary>
	public int numberValue;
	
	/// <summary>
	/// 持续时间
	/// </summary>
	public int duration;
	
	/// <summary>
	/// 回合间隔
	/// </summary>
	public int roundInterval;
	
	/// <summary>
	/// 堆叠数量
	/// </summary>
	public int stack;
	
	/// <summary>
	/// 封顶值
	/// </summary>
	public int limit;
}
