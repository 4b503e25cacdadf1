using System;
/// <summary>
/// Navigation target; the arrow position and direction point the player to a control on
/// InterfaceID.
/// </summary>
[Serializable]
public class GotoTemplateVO
{
	/// <summary>
	/// 功能id
	/// </summary>
	public int gotoID;
	
	
	
	/// <summary>
	/// 界面id
	/// </summary>
	public string InterfaceID;
	
	
	
	/// <summary>
	/// 箭头预制
	/// </summary>
	public int arrow;
	
	
	
	/// <summary>
	/// 箭头横坐标
	/// </summary>
	public int arrowX;
	
	
	
	/// <summary>
	/// 箭头纵坐标
	/// </summary>
	public int arrowY;
	
	
	
	/// <summary>
	/// 箭头指向
	/// </summary>
	public int directionOfArrow;
}
