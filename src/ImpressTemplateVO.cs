using System;
/// <summary>
/// Gold and silver bonuses at a given affection level.
/// </summary>
[Serializable]
public class ImpressTemplateVO
{
	/// <summary>
	/// 好感度
	/// </summary>
	public int impress;
	
	
	
	/// <summary>
	/// 好感度金币加成
	/// </summary>
	public int gold;
	
	
	
	/// <summary>
	/// 好感度银币加成
	/// </summary>
	public int silver;
	
	
	
	/// <summary>
	/// 频次修正系数
	/// </summary>
	public int frequencyCorrection;
}
