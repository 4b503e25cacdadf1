using System;
using FengBao_StaticData;

/// <summary>
/// Club log type and the text key used for it.
/// </summary>
[Serializable]
public class ClubLogTemplateVO
{
	/// <summary>
	///  ID
	/// </summary>
 	public Int32 logID;
	/// <summary>
	///  日志种类
	/// </summary>
 	public Int32 condition;
	/// <summary>
	///  消息内容表
	/// </summary>
 	public String contentID;
	/// <summary>
	///  聊天专用拼接tag
	/// </summary>
 	public String marker;
}
