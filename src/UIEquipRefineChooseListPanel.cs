/*
 * Picker that lists refinable equips and keeps one highlighted. On OK it sends the chosen equip to
 * a caller-set object and method through SendMessage, then hides. handlerObj and handlerMsg must
 * be set before OK, or nothing is sent.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEquipRefineChooseListPanel : MonoBehaviour 
{
    public UISuperGrid grid;
    public GameObject prefabEquipmentListItem;

    [HideInInspector]
    public EquipmentDetailedItemCtrl curSlectedEquipItem;

    [HideInInspector]
    public GameObject handlerObj;
    [HideInInspector]
    public string handlerMsg;

    public void OnOpen()
    {
        gameObject.SetActive(true);

        List<EquipDataInfo> dataInfoList = BagDataCenter.GetRefineEquipsInBag();

        grid.SetInfoList<EquipDataInfo>(dataInfoList, prefabEquipmentListItem, false);
        // The grid calls back by method name, so SlectedEquipmentItem must keep this exact name.
        grid.SetCallBackFunction(gameObject, "SlectedEquipmentItem");
        //如果能精炼的装备有就默认选中第一个

        if (dataInfoList.Count != 0)
        {
            // When there is at least one refinable equip, the first is pre-selected so OK works
            // without a click.
            SlectedEquipmentItem(grid.itemObjList[0].GetComponent<EquipmentDetailedItemCtrl>());
        }
    }

    private void SlectedEquipmentItem(EquipmentDetailedItemCtrl data)
    {
        // Clears the previous highlight first, so only one item stays selected.
        if (curSlectedEquipItem != null)
        {
            curSlectedEquipItem.SetSelectedState(false);
        }

        curSlectedEquipItem = data;

        curSlectedEquipItem.SetSelectedState(true);
    }

    public void OnBtnCloseClicked()
    {
        gameObject.SetActive(false);
    }

    public void OnBtnOKClicked()
    {
        // All four conditions must hold for the message to go out, and the panel closes either
        // way.
        if (handlerObj != null && !string.IsNullOrEmpty(handlerMsg) && curSlectedEquipItem != null && curSlectedEquipItem.equipData != null)
        {
            handlerObj.SendMessage(handlerMsg, curSlectedEquipItem.equipData);
        }

        gameObject.SetActive(false);
    }
}
