using System;
using FengBao_StaticData;

/// <summary>
/// Diamond cost and the battle stat gained per inspire.
/// </summary>
[Serializable]
public class ClubInspirePVPTemplateVO
{
	/// <summary>
	///  编号
	/// </summary>
 	public Int32 id;
	/// <summary>
	///  消耗钻石
	/// </summary>
 	public Int32 cost;
	/// <summary>
	///  战斗数值
	/// </summary>
 	public Int32 attribute;
}
