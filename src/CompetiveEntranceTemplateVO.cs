using System;
/// <summary>
/// Entry row for a competitive feature; nameId and functionDesID are string keys into text tables,
/// not display text.
/// </summary>
[System.Serializable]
public class CompetiveEntranceTemplateVO
{
	/// <summary>
	/// ID
	/// </summary>
	public int ID;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionId;

	/// <summary>
	/// 图标ID
	/// </summary>
	public int pictureId;

	/// <summary>
	/// 名称ID
	/// </summary>
	public string nameId;

	/// <summary>
	/// 功能描述
	/// </summary>
	public string functionDesID;

	/// <summary>
	/// 奖励
	/// </summary>
	public string reward;

	/// <summary>
	/// 类别
	/// </summary>
	public int type;
}
