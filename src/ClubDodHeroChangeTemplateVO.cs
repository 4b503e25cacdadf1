using System;
using FengBao_StaticData;

/// <summary>
/// Diamond cost for the nth hero change.
/// </summary>
[Serializable]
public class ClubDodHeroChangeTemplateVO
{
	/// <summary>
    /// 编号
	/// </summary>
 	public Int32 num;
	/// <summary>
    /// 消耗钻石
	/// </summary>
 	public Int32 cost;
}
