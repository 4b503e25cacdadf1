using System;
/// <summary>
/// Score given for an equipment type at a given advancement stage.
/// </summary>
[System.Serializable]
public class EquipScoreTemplateVO {
	public int ID;
	/// <summary>
	/// 装备类型
	/// </summary>
	public int equipType;
	
	
	
	/// <summary>
	/// 进阶阶段
	/// </summary>
	public int succinctStage;
	
	
	
	/// <summary>
	/// 符文分数
	/// </summary>
	public int equipScore;

   }
