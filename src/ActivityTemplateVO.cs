using System;
using FengBao_StaticData;

/// <summary>
/// One activity entry: function, icon and text keys.
/// </summary>
[Serializable]
public class ActivityTemplateVO
{
	public Int32 ID; // 参数
	public Int32 functionId; // 功能ID
	public Int32 pictureId; // 图标
	public String name; // 名称
	public String jumpStr; 
	public String nameId; // 中文描述段
	public String redPoint; // 功能名称
	public Int32 functionType; // 图标
	public Int32 activityType; // 界面类型
}
