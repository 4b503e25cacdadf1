/*
 * Shows one ornament in a pack grid: its icon, a selection highlight taken from the grid item's
 * selected flag, and a red point driven by data stored under OrnementCanComposite. Clicks are
 * forwarded with SendMessage to the handler configured on the base class.
 */
using UnityEngine;

public class OrnamentPackItemCtrl : UISuperGridItemCtrl
{
	public UIIconCtrl iconctrl;
	public GameObject selectedBg;
	[HideInInspector]
	public OrnamentDataInfo ornamentData;
	private UISuperGridItemInfo gridItemData;

	public override void SetInfo(UISuperGridItemInfo data) {
		gridItemData = data;
		ornamentData = (OrnamentDataInfo)data.mDataBase;
		iconctrl.SetOrnamentWithOutName(ornamentData);
		SetSelectedState (gridItemData.bSelectedState);
		//显示饰品红点
		object[] parameters = RedPointManager.GetInstance().eventDispatcher.GetData(RedPointManager.RedPointType.OrnementCanComposite.ToString());
		UIRedPointOrnementPackItem _redpoint =  gameObject.GetComponent<UIRedPointOrnementPackItem>();
		if (_redpoint != null)
		{
			// The red point is hidden first so that HandleRedPoint decides its visibility afresh
			// for this item, rather than inheriting the previous item's state.
			_redpoint.redPointImage.SetActive (false);
			_redpoint.HandleRedPoint(parameters);
		}
	}
	
	public override void SetSelectedState(bool selected) {
		selectedBg.SetActive (selected);
	}

	public override void OnClick ()
	{
		if (handleObject != null && clickFunctionName != null) {
			// RequireReceiver makes Unity log an error if the handler has no method with this
			// name.
			handleObject.SendMessage(clickFunctionName,this,SendMessageOptions.RequireReceiver);
		}
	}
}
