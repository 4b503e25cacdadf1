using System;
/// <summary>
/// Text entry from an int key to a string.
/// </summary>
[Serializable]
public class LocalizationTemplateVO
{
	/// <summary>
	/// key键值
	/// </summary>
	public int key;
	
	
	
	/// <summary>
	/// value字段
	/// </summary>
	public string value;
	
	
	
	/// <summary>
	/// 备注
	/// </summary>
	public string remarks;
}
