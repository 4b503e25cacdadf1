using System;
/// <summary>
/// A second text table with the same shape as LocalizationTemplateVO.
/// </summary>
[Serializable]
public class LocalizationoneTemplateVO
{
	/// <summary>
	/// key键值
	/// </summary>
	public int key;
	
	
	
	/// <summary>
	/// value
	/// </summary>
	public string value;
	
	
	
	/// <summary>
	/// 备注
	/// </summary>
	public string remarks;
}
