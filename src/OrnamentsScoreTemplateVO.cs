using System;
/// <summary>
/// Score for an ornament grade and refine stage.
/// </summary>
[Serializable]
public class OrnamentsScoreTemplateVO {
	public int ID;
	/// <summary>
	/// 紫晶品质
	/// </summary>
	public int grade;
	
	
	
	/// <summary>
	/// 紫晶精炼阶段
	/// </summary>
	public int refineLv;
	
	
	
	/// <summary>
	/// 紫晶分数
	/// </summary>
	public int ornamentsScore;
}
