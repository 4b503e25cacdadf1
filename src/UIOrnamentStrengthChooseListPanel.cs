/*
 * Lists the role's unequipped ornaments as strengthening material for one target ornament and
 * keeps the picked ones in choosedOrnamentItemsData. Open stores the target and the caller's pick
 * list, clears old rows and subscribes UpdateGridUI to ORNAMENT_IN_SLOT data; Close unsubscribes.
 * Each refresh rebuilds and sorts the row data, and rows report toggles through
 * CalculateChoosedItemCount. OnBtnOKClicked hands the list to choosedItemEvent.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOrnamentStrengthChooseListPanel : MonoBehaviour
{
    /// <summary>
    /// Callback type that receives the picked material list on OK.
    /// </summary>
    public delegate void OnChoosedStrengthItemClicked(List<OrnamentDataInfo> data);

    public UISuperGrid grid;
    public UIPanel panelGridParent;
    public GameObject prefabStrengthChooseItem;
    public UILabel lblNoMaterial;

    [HideInInspector]
    public OnChoosedStrengthItemClicked choosedItemEvent;

    /// <summary>
    /// The ornament being strengthened; its bag key is left out of the material list.
    /// </summary>
    private OrnamentDataInfo targetStrengthOrnament;

    /// <summary>
    /// Open replaces this with the caller's list, so adds and removes made here change that same
    /// list object.
    /// </summary>
    [HideInInspector]
    public List<OrnamentDataInfo> choosedOrnamentItemsData = new List<OrnamentDataInfo>();

    public void Open(OrnamentDataInfo targetOrnament, List<OrnamentDataInfo> data)
    {
        // Resets the clipped panel to the top before new rows are built: its position goes to zero
        // and the clip offset's y to 0, keeping x.
        panelGridParent.transform.localPosition = Vector3.zero;
        panelGridParent.clipOffset = new Vector2(panelGridParent.clipOffset.x, 0);
        // Old row objects are destroyed and both grid lists cleared so the next SetInfoList starts
        // from empty.
        for (int i = 0; i < grid.itemObjList.Count; i++)
        {
            Destroy(grid.itemObjList[i]);
        }
        grid.itemObjList.Clear();
        grid.itemInfoList.Clear();
        targetStrengthOrnament = targetOrnament;
        choosedOrnamentItemsData = data;
        gameObject.SetActive(true);
        RequestDataFromDataCenter(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        RequestDataFromDataCenter(false);
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, UpdateGridUI, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, UpdateGridUI);
        }
    }

    private void UpdateGridUI(params object[] objs)
    {
        // Hidden first, so the early return for a missing target leaves no empty-list text on
        // screen.
        lblNoMaterial.gameObject.SetActive(false);

        if (targetStrengthOrnament == null || targetStrengthOrnament.OrnamentBagInfo == null)
        {
            return;
        }

        List<OrnamentStrengthChooseItemData> tmpLst = new List<OrnamentStrengthChooseItemData>();
        // Materials are the non-equipped ornaments other than the target's key. Each row's have
        // flag is set when the same key is already in the pick list, found by a linear scan per
        // row.
        List<OrnamentDataInfo> notequipOrnamentLst = OrnamentDataCenter.GetShiPingsNotEquipExceptKey(targetStrengthOrnament.OrnamentBagInfo.key);

        foreach (OrnamentDataInfo dataInfo in notequipOrnamentLst)
        {
            bool find = false;

            foreach (OrnamentDataInfo itemInfo in choosedOrnamentItemsData)
            {
                if (itemInfo.OrnamentBagInfo.key == dataInfo.OrnamentBagInfo.key)
                {
                    find = true;
                    break;
                }
            }

            OrnamentStrengthChooseItemData OrnamentDataItem = new OrnamentStrengthChooseItemData();
            // The upgrade template is looked up by the material's grade and level and kept on the
            // row data.
            OrnamentsUpTemplateVO vo = StaticDataCenter.GetOrnamentsUpTemplateData(dataInfo.ornamentsTempVO.grade, dataInfo.OrnamentBagInfo.lv);
            OrnamentDataItem.uptemp = vo;
            OrnamentDataItem.data = dataInfo;
            OrnamentDataItem.have = find;
            tmpLst.Add(OrnamentDataItem);
        }
        tmpLst.Sort(SortOrnamentChooseLst);
        grid.SetInfoList(tmpLst, prefabStrengthChooseItem, false, true);
        grid.SetCallBackFunction(this.gameObject, null, true);
        // The empty-list text shows only when no material was found.
        lblNoMaterial.gameObject.SetActive(notequipOrnamentLst == null || notequipOrnamentLst.Count == 0);

    }

    /// <summary>
    /// Reached through SendMessage from UIOrnamentStrengthChooseItem.OnChecked. At most five picks
    /// are kept: with five already listed, a sixth check is undone on both the toggle and the row
    /// data and a notice is shown. Unchecking removes the first entry with the same bag key.
    /// </summary>
    private void CalculateChoosedItemCount(UIOrnamentStrengthChooseItem item)
    {
        if (item.ornamentData.have)
        {
            if (choosedOrnamentItemsData.Count == 5)
            {
                item.toggle.value = false;
                item.ornamentData.have = false;
                MUtils.ShowNotice(StormLocalization.Get("Ornament_MaxChoose_FiveItems"), null);
                return;
            }
            choosedOrnamentItemsData.Add(item.ornamentData.data);
        }
        else
        {
            foreach (OrnamentDataInfo info in choosedOrnamentItemsData)
            {
                if (info.OrnamentBagInfo.key == item.ornamentData.data.OrnamentBagInfo.key)
                {
                    // The break right after Remove leaves the foreach before the changed list is
                    // enumerated again, which would otherwise throw.
                    choosedOrnamentItemsData.Remove(info);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Picked rows come first, then equipType 7 rows before lower types. Between two equipType 7
    /// rows, higher grade and then lower ornamentsID go first. Between other rows, higher grade,
    /// then higher provideExp, then lower ornamentsID go first. For example, two unpicked non-7
    /// rows of grade 3 and 2 put grade 3 first.
    /// </summary>
    public int SortOrnamentChooseLst(OrnamentStrengthChooseItemData OrnamentA, OrnamentStrengthChooseItemData OrnamentB)
    {
        if (OrnamentA.have != OrnamentB.have)
        {
            // bool.CompareTo ranks true above false, so negating it puts have == true first.
            return -1 * OrnamentA.have.CompareTo(OrnamentB.have);
        }

        if (OrnamentA.data.ornamentsTempVO.equipType == 7 && OrnamentB.data.ornamentsTempVO.equipType == 7)
        {
            if (OrnamentA.data.ornamentsTempVO.grade != OrnamentB.data.ornamentsTempVO.grade)
            {
                return -1 * OrnamentA.data.ornamentsTempVO.grade.CompareTo(OrnamentB.data.ornamentsTempVO.grade);
            }
            return (OrnamentA.data.ornamentsTempVO.ornamentsID.CompareTo(OrnamentB.data.ornamentsTempVO.ornamentsID));
        }
        else if (OrnamentA.data.ornamentsTempVO.equipType == 7 || OrnamentB.data.ornamentsTempVO.equipType == 7)
        {
            // Exactly one side has equipType 7 here; negating the comparison sorts by descending
            // equipType.
            return -1 * OrnamentA.data.ornamentsTempVO.equipType.CompareTo(OrnamentB.data.ornamentsTempVO.equipType);
        }
        else
        {
            if (OrnamentA.data.ornamentsTempVO.grade != OrnamentB.data.ornamentsTempVO.grade)
            {
                return -1 * OrnamentA.data.ornamentsTempVO.grade.CompareTo(OrnamentB.data.ornamentsTempVO.grade);
            }

            if (OrnamentA.data.provideExp != OrnamentB.data.provideExp)
            {
                return -1 * OrnamentA.data.provideExp.CompareTo(OrnamentB.data.provideExp);
            }

            return (OrnamentA.data.ornamentsTempVO.ornamentsID.CompareTo(OrnamentB.data.ornamentsTempVO.ornamentsID));
        }
    }

    public void OnBtnOKClicked()
    {
        gameObject.SetActive(false);

        // The panel closes either way, but with an empty pick list choosedItemEvent is not called.
        if (choosedItemEvent != null && choosedOrnamentItemsData.Count > 0)
        {
            choosedItemEvent(choosedOrnamentItemsData);
        }
    }

    public void OnBtnCancelClicked()
    {
        gameObject.SetActive(false);
    }
}
