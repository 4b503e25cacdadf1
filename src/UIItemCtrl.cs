using UnityEngine;

/// <summary>
/// UI item ctrl.单个物品控件控制，主要显示名称、描述、物品的图标，并定义和物品tips相关信息
/// </summary>
public class UIItemCtrl : MonoBehaviour{
	//单个物品控件，主要显示名称、描述、物品的图标，并定义和物品tips相关信息
	public UIIconCtrl itemIcon;
	
	//通过物品ID显示物品信息
	public void SetInfo(int id){
	}

	//通过物品信息显示物品
	public void SetInfo(ItemTemplateVO tempInfo){
	}
}
