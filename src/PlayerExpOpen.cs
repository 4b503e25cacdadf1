using System;


/// <summary>
/// Unlock preview text, icons and levels for three upcoming features; slot n across the title,
/// text, icon and level fields belongs together.
/// </summary>
[Serializable]
public class PlayerExpOpen
{

	/// <summary>
	/// 主ID
	/// </summary>
	public int ID;

	/// <summary>
	/// opentitle1
	/// </summary>
	public string opentitle1;

	/// <summary>
	/// opentitle2
	/// </summary>
	public string opentitle2;

	/// <summary>
	/// opentitle3
	/// </summary>
	public string opentitle3;
		
    /// <summary>
    /// 开放提示文本1
    /// </summary>
	public string opentxt1;

    
    /// <summary>
    /// 开放提示文本2
    /// </summary>
	public string opentxt2;

    
    /// <summary>
    /// 开放提示文本3
    /// </summary>
	public string opentxt3;

    
    /// <summary>
    /// 开放提示图1
    /// </summary>
	public  int openicon1;

   
    /// <summary>
    /// 开放提示图2
    /// </summary>
	public  int openicon2;
    
    /// <summary>
    /// 开放提示图3
    /// </summary>
	public  int openicon3;

    /// <summary>
    /// 开放等级Lv.7（下一级根据配置数值判断）显示
    /// </summary>
    public string openlv1;
/// <summary>
/// 开放等级Lv.7（下一级根据配置数值判断）显示
/// </summary>
	public string openlv2;
/// <summary>
/// 开放等级Lv.7（下一级根据配置数值判断）显示
/// </summary>
	public string openlv3;



}
