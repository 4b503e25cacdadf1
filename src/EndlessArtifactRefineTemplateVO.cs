using System;
/// <summary>
/// A refine attribute row. A rolled value should fall between attributeFloor and attributetoplimit.
/// </summary>
[System.Serializable]
public class EndlessArtifactRefineTemplateVO
{
	/// <summary>
	/// 页ID
	/// </summary>
	public int ID;

	/// <summary>
	/// 法宝阶数
	/// </summary>
	public int succinctId;

	/// <summary>
	/// 属性类型
	/// </summary>
	public int attributeType;

	/// <summary>
	/// 属性值
	/// </summary>
	public int typeValue;

	/// <summary>
	/// 属性色阶
	/// </summary>
	public int attributeGrade;

	/// <summary>
	/// 属性最小值
	/// </summary>
	public int attributeFloor;

	/// <summary>
	/// 属性最大值
	/// </summary>
	public int attributetoplimit;

	/// <summary>
	/// 属性显示等级
	/// </summary>
	public int display;

	/// <summary>
	/// 属性展示顺序
	/// </summary>
	public int displaylist;
}
