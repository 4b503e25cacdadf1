using System;

/// <summary>
/// Feature unlock by wave or level. banList of 0 means open for all.
/// </summary>
[Serializable]
public class NewFunctionTemplateVO
{
	//Order by 顺序
	/// <summary>
	/// 主ID
	/// </summary>
	public int ID;
	
	/// <summary>
	/// 开放波次
	/// </summary>
	public int openWave;
	
	/// <summary>
	/// 开放等级
	/// </summary>
	public int openLv;
	
	/// <summary>
	/// 是否提示
	/// </summary>
	public int isPrompt;
	
	/// <summary>
	/// 提示图片ID
	/// </summary>
	public int picture;
	
	/// <summary>
	/// 描述文本ID
	/// </summary>
	public string desID;
	
	/// <summary>
	/// 点击提示
	/// </summary>
	public string clickTips;
	
	/// <summary>
	/// 屏蔽列表(0是全部开启)
	/// </summary>
	public int banList;
	
	/// <summary>
	/// 跳转功能文本ID
	/// </summary>
	public string functionNameLang;
	
	/// <summary>
	/// 所需VIP上限[uint=0]
	/// </summary>
	public int functionShowLv;

    /// <summary>
    /// A string flag; the code that reads it gives it meaning.
    /// </summary>
    public string showGm;
	
}
