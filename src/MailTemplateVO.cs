using System;
/// <summary>
/// Mail template holding title and body text keys.
/// </summary>
[Serializable]
public class MailTemplateVO
{
	/// <summary>
	/// MALL主ID
	/// </summary>
	public int ID;	
	
	
	
	/// <summary>
	/// 邮件标题STRING
	/// </summary>
	public string title;
	
	
	
	/// <summary>
	/// 邮件内容STRING
	/// </summary>
	public string text;
}
