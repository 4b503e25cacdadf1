using System;
/// <summary>
/// Loading tip with a texture and a text key.
/// </summary>
[Serializable]
public class LoadingTipsTemplateVO
{
	/// <summary>
	/// 主ID  加载提示ID
	/// </summary>
	public int ID;	
	
	
	
	/// <summary>
	/// 贴图ID
	/// </summary>
	public int textureID;
	
	
	
	/// <summary>
	/// 内容ID
	/// </summary>
	public string desID;
}
