using System;
using FengBao_StaticData;

/// <summary>
/// Facility placed in a level, with its unlock condition type and parameter.
/// </summary>
[Serializable]
public class BattleTowerTemplateVO
{
	/// <summary>
    /// 编号
	/// </summary>
 	public Int32 ID;
	/// <summary>
    /// 关卡编号
	/// </summary>
 	public Int32 levelID;
	/// <summary>
    /// 设施ID
	/// </summary>
 	public Int32 towerID;
	/// <summary>
    /// 开放条件类型
	/// </summary>
 	public Int32 openType;
	/// <summary>
    /// 开放条件参数
	/// </summary>
 	public Int32 openArgument;
}
