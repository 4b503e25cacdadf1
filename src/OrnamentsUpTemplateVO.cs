using System;
/// <summary>
/// Experience table by grade and level. totalExp is the running sum, so keep it in step with exp
/// when editing rows.
/// </summary>
[Serializable]
public class OrnamentsUpTemplateVO
{
	public int ID;
	/// <summary>
	/// 类型
	/// </summary>
	public int grade;
	
	
	
	/// <summary>
	/// 紫晶等级
	/// </summary>
	public int lv;
	
	
	
	/// <summary>
	/// 升级经验
	/// </summary>
	public int exp;
	
	
	
	/// <summary>
	/// 总经验
	/// </summary>
	public int totalExp;
	
	
	
	/// <summary>
	/// 等级上限
	/// </summary>
	public int LimitLv;
}
