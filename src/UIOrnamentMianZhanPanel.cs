/*
 * Shows the two protection items whose IDs come from the constants mianzhan2 and mianzhan1, each
 * with its owned count. Clicking either one opens the buy panel for that item's template.
 * OpenAndSetData registers ShowItemInfo with the data center for bag item updates, and ClosePanel
 * removes it.
 */
using UnityEngine;

public class UIOrnamentMianZhanPanel : MonoBehaviour 
{
	public UIIconCtrl iconMZ8;
	public UIIconCtrl iconMZ1;
	
	public UIOrnamentBuyMianZhanPanel buyMZPanel;
	
	private ItemDataInfo mz8Item;
	private ItemDataInfo mz1Item;
	private ItemTemplateVO mz8Temp;
	private ItemTemplateVO mz1Temp;
	
	private int mz8ID;
	private int mz1ID;
	

	public void OpenAndSetData()
	{
		gameObject.SetActive(true);
		// The buy sub-panel is closed first, so it never stays open from an earlier visit.
		buyMZPanel.ClosePanel();
		
		DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, new DynamicDataCenter.DataReceiveDelegate(ShowItemInfo));
	}
	
	public void ClosePanel()
	{
		gameObject.SetActive(false);
		DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, ShowItemInfo);
	}
	
	//显示道具信息
	public void ShowItemInfo(params object[] obj)
	{
		// mianzhan2 feeds the MZ8 icon and mianzhan1 feeds the MZ1 icon; an ID of 0 skips that
		// icon.
		mz8ID = StaticDataCenter.GetConstVO().mianzhan2;
		if(mz8ID !=0)
		{
			mz8Item = BagDataCenter.GetItemByID(mz8ID);
			int number = BagDataCenter.GetItemNumByID(mz8ID);
			if(mz8Item!= null)
			{
				mz8Temp = mz8Item.itemTemplateVO;
				iconMZ8.SetInfoWithJudge(StormLocalization.Get("protect1"),number,mz8Temp.piture,mz8Temp.trait);
				// Wraps the count text already written by SetInfoWithJudge in a colour tag: white
				// when some are owned, red at 0.
				iconMZ8.lblNumber.text = (number > 0 ? "[ffffff]" : "[ff1f00]") + iconMZ8.lblNumber.text + "[-]";
			}
			else
			{
				// Falls back to the item template when none is in the bag, so the icon and the buy
				// button still work with a count of 0.
				mz8Temp = ItemTemplateVODataCenter.GetTemplateVO(mz8ID);
				if(mz8Temp != null){
					iconMZ8.SetInfoWithJudge(StormLocalization.Get("protect1"),0,mz8Temp.piture,mz8Temp.trait);
					iconMZ8.lblNumber.text = "[ff1f00]0[-]";
				}
			}
		}
		
		mz1ID = StaticDataCenter.GetConstVO().mianzhan1;
		if(mz1ID !=0)
		{
			mz1Item = BagDataCenter.GetItemByID(mz1ID);
			int number = BagDataCenter.GetItemNumByID(mz1ID);
			if(mz1Item!= null)
			{
				mz1Temp = mz1Item.itemTemplateVO;
				iconMZ1.SetInfoWithJudge(StormLocalization.Get("protect2"),number,mz1Temp.piture,mz1Temp.trait);
				iconMZ1.lblNumber.text = (number > 0 ? "[ffffff]" : "[ff1f00]") + iconMZ1.lblNumber.text + "[-]";
			}
			else
			{
				mz1Temp = ItemTemplateVODataCenter.GetTemplateVO(mz1ID);
				if(mz1Temp != null){
					iconMZ1.SetInfoWithJudge(StormLocalization.Get("protect2"),0,mz1Temp.piture,mz1Temp.trait);
					iconMZ1.lblNumber.text = "[ff1f00]0[-]";
				}
			}
		}
	}
	
	public void OnBtnMZ8Clicked()
	{
		// The template is set only after ShowItemInfo has found one, so a click before that does
		// nothing.
		if(mz8Temp != null)
		{
			buyMZPanel.OpenAndSetData(mz8Temp);
		}
	}
	
	public void OnBtnMZ1Clicked()
	{
		if(mz1Temp != null)
		{
			buyMZPanel.OpenAndSetData(mz1Temp);
		}
	}
}
