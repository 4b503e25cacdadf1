using UnityEngine;

/// <summary>
/// SingleBtn is 0 and DoubleBtn is 1.
/// </summary>
public enum ENoticPanelType 
{
	SingleBtn = 0,//一个按钮
	DoubleBtn,//两个按钮
}
