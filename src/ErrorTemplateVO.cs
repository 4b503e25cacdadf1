using System;
/// <summary>
/// Maps a server error code to a constant name and the text shown to the player.
/// </summary>
[Serializable]
public class ErrorTemplateVO
{
	/// <summary>
	/// 主ID
	/// </summary>
	public int errorCode;
	
	
	
	/// <summary>
	/// 错误常量标记
	/// </summary>
	public string name;
	
	
	
	/// <summary>
	/// 错误描述
	/// </summary>
	public string display;

}
