using System;
/// <summary>
/// Maps each of five growth stages to a flag chapter.
/// </summary>
[System.Serializable]
public class EndlessFlagTemplateVO
{
	/// <summary>
	/// 页ID
	/// </summary>
	public int iD;

	/// <summary>
	/// 升级阶段的章节
	/// </summary>
	public int flagId1;

	/// <summary>
	/// 突破阶段的章节
	/// </summary>
	public int flagId2;

	/// <summary>
	/// 转职阶段的章节
	/// </summary>
	public int flagId3;

	/// <summary>
	/// 四阶段的章节
	/// </summary>
	public int flagId4;

	/// <summary>
	/// 五阶段的章节
	/// </summary>
	public int flagId5;
}
