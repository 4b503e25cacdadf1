using System;
using FengBao_StaticData;

/// <summary>
/// Diamond cost per reset count for a battle type.
/// </summary>
[Serializable]
public class BattleResetTemplateVO
{
	/// <summary>
    /// 编号
	/// </summary>
 	public Int32 ID;
	/// <summary>
    /// 战斗类型
	/// </summary>
 	public Int32 battleType;
	/// <summary>
    /// 刷新次数
	/// </summary>
 	public Int32 frequency;
	/// <summary>
    /// 消耗钻石
	/// </summary>
 	public Int32 useUp;
}
