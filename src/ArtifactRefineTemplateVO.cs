using System;
using FengBao_StaticData;

/// <summary>
/// One refine entry: stat type, grade, and the range the value is rolled from.
/// </summary>
[Serializable]
public class ArtifactRefineTemplateVO
{
	/// <summary>
    /// 编号
	/// </summary>
 	public Int32 ID;
	/// <summary>
    /// 简洁对应词条ID
	/// </summary>
 	public Int32 succinctId;
	/// <summary>
    /// 精炼属性类型
	/// </summary>
 	public Int32 attributeType;
	/// <summary>
    ///属性类型值
	/// </summary>
 	public Int32 typeValue;
	/// <summary>
    ///词条品级
	/// </summary>
 	public Int32 attributeGrade;
	/// <summary>
    /// 属性值下限
	/// </summary>
 	public Int32 attributeFloor;
	/// <summary>
    /// 属性值上限
	/// </summary>
 	public Int32 attributetoplimit;
	/// <summary>
    /// 展示对话框ID
	/// </summary>
 	public Int32 display;
	/// <summary>
    /// 属性描述
	/// </summary>
 	public Int32 displaylist;
}
