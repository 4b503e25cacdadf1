/*
 * Lets the player pick which beast soul goes into one equip slot. On open, the panel marks the
 * soul types already used by other slots, keeps the highest-level owned soul of each remaining
 * type, sorts them, and puts the slot's current soul first. Each grid item shows one soul and
 * reports clicks back to the panel, which it finds through the main-city panel manager; the panel
 * keeps one chosen item at a time. Confirming sends an install request for the chosen soul and
 * tells GodBeastPanel which slot changed.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;
using GodBeastDataCenterSpace;
using FlagTemplateVODataCenterSpace;
using RoleDataCenterSpace;
using FlagCGMessageSpace;
using ProtoMessageSpace;

public class ChooseBeastSoulItemCtrl : UISuperGridItemCtrl
{
    public UIIconCtrl iconCtrl;
    public UILabel attributeLabel;
    public GameObject equipedMark;

    public GameObject choosedMark;
    public TweenAlpha choosedMarkTween;

    public BeastSoulData soulData;

    /// <summary>
    /// Called by the grid for each item. An item whose soul is equipped also selects itself, so the
    /// panel starts with the equipped soul chosen.
    /// </summary>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        soulData = data.mDataBase as BeastSoulData;
        if (soulData == null)
        {
            Debug.LogError("soul data is null");
            return;
        }
        FlagTemplateVO flagVO = soulData.tmpl;
        string titleStr = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(flagVO.grade), StormLocalization.Get(flagVO.flagNameID));
        iconCtrl.SetInfo(titleStr, flagVO.flagLv, flagVO.picture, flagVO.grade, 0, null, false, false,-1);

        // effectValue is in hundredths of a percent, so 1250 shows as 12.5%.
        attributeLabel.text = string.Format("{0}：{1:0.#}%", GodBeastDataCenter.GetAttributeName(flagVO.effectType), flagVO.effectValue / 100.0f);

        if (GodBeastDataCenter.IsBeastSoulEquiped(soulData.tmpl.ID))
        {
            ShowChoosedMark(true);
            equipedMark.SetActive(true);
            //默认选中装备的魂
            OnSelectBtnClicked();
        }
        else
        {
            ShowChoosedMark(false);
            equipedMark.SetActive(false);
        }
    }

    public void OnSelectBtnClicked()
    {
        // Looks the panel up by name on every click, and the cast expects it to be a
        // ChooseBeastSoulPanel.
        UIPanelCtrlBase baseCtrl = UIPanelManagerMainCity.GetInstance().GetPanel("ChooseBeastSoulPanel", true);
        ChooseBeastSoulPanel panel = baseCtrl as ChooseBeastSoulPanel;
        panel.OnItemChoosed(this);
    }

    public void ShowChoosedMark(bool visiable)
    {
        choosedMark.SetActive(visiable);
        if (visiable)
        {
            // Restarting the tween makes the highlight fade in again on every selection, not only
            // the first.
            choosedMarkTween.ResetToBeginning();
            choosedMarkTween.PlayForward();
        }
    }
}

public class ChooseBeastSoulPanel : UIPanelCtrlBase
{
    public UISuperGrid listGrid;
    public GameObject listItemPrefab;
    public GuideMountPointCtrl guideMountPoint;

    /// <summary>
    /// ID of the highlighted soul. It is 0 until an item is chosen, and it is compared with
    /// curEquipSoulID on confirm.
    /// </summary>
    private int choosedSoulID;
    private ChooseBeastSoulItemCtrl choosedItem;
    private int equipPos;
    private int curEquipSoulID;

    protected override void _OnOpen(params object[] obj)
    {
        guideMountPoint.gameObject.SetActive(false);

        choosedSoulID = 0;
        choosedItem = null;

        // Open arguments: obj[0] is the soul in the slot (0 when the slot is empty) and obj[1] is
        // the slot position.
        curEquipSoulID = (int)obj[0];
        equipPos = (int)obj[1];
        //记录哪些类型的魂已经装备了
        bool[] equipedSoulTypeMarkArray = new bool[11];
        Pet beastData = GodBeastDataCenter.beastData;
        if (beastData.flagid1 > 0 && beastData.flagid1 != curEquipSoulID)
        {
            equipedSoulTypeMarkArray[GetSoulType(beastData.flagid1)] = true;
        }
        if (beastData.flagid2 > 0 && beastData.flagid2 != curEquipSoulID)
        {
            equipedSoulTypeMarkArray[GetSoulType(beastData.flagid2)] = true; ;
        }
        if (beastData.flagid3 > 0 && beastData.flagid3 != curEquipSoulID)
        {
            equipedSoulTypeMarkArray[GetSoulType(beastData.flagid3)] = true;
        }
        if (beastData.flagid4 > 0 && beastData.flagid4 != curEquipSoulID)
        {
            equipedSoulTypeMarkArray[GetSoulType(beastData.flagid4)] = true;
        }
        if (beastData.flagid5 > 0 && beastData.flagid5 != curEquipSoulID)
        {
            equipedSoulTypeMarkArray[GetSoulType(beastData.flagid5)] = true;
        }

        //从头开始查找每一类未装备的魂
        List<BeastSoulData> dataList = new List<BeastSoulData>(10);
        for (int i = 1; i < equipedSoulTypeMarkArray.Length; i++)
        {
            if (equipedSoulTypeMarkArray[i])
                continue;
            //找到同类型的最高等级魂
            BeastSoulData maxLvSoulData = null;
            // Scans every owned soul for each type. When two souls share the top level, the first
            // one seen in the dictionary wins.
            foreach (BeastSoulData data in GodBeastDataCenter.beastSoulDict.Values)
            {
                if (data.tmpl.flagMold == i)
                {
                    if (maxLvSoulData == null)
                        maxLvSoulData = data;
                    else
                    {
                        if (maxLvSoulData.tmpl.flagLv < data.tmpl.flagLv)
                            maxLvSoulData = data;
                    }
                }
            }
            if (maxLvSoulData != null)
            {
                // The current soul is skipped here and inserted at the head after sorting.
                if (maxLvSoulData.tmpl.ID != curEquipSoulID)
                {
                    // Level comes first, then a lower priority ranks higher. Level 3 with priority
                    // 5 gives 395 and level 2 with priority 0 gives 300, and CompareFunc sorts
                    // these in descending order.
                    maxLvSoulData.sortValue = maxLvSoulData.tmpl.flagLv * 100 + (100 - maxLvSoulData.tmpl.priority);
                    dataList.Add(maxLvSoulData);
                }
            }
        }
        dataList.Sort(CompareFunc);
        //排在最前面插入已装备的魂
        if (curEquipSoulID > 0)
        {
            dataList.Insert(0, GodBeastDataCenter.GetBeasSoulDataById(curEquipSoulID));
        }

        listGrid.SetInfoList(dataList, listItemPrefab, false, true);

        // The guide pointer is pinned to the first item's highlight, so a tutorial can point at
        // it. It stays hidden when the list is empty.
        if (listGrid.itemObjList.Count > 0)
        {
            ChooseBeastSoulItemCtrl itemCtrl = listGrid.itemObjList[0].GetComponent<ChooseBeastSoulItemCtrl>();
            guideMountPoint.bindOjbect = itemCtrl.choosedMark.transform.parent.gameObject;
            guideMountPoint.transform.position = itemCtrl.choosedMark.transform.position;
            guideMountPoint.gameObject.SetActive(true);
        }
    }

    protected override void _OnClose()
    {
        if (guideMountPoint != null)
        {
            guideMountPoint.gameObject.SetActive(false);
        }
    }

    protected override void _OnPause()
    {
    }

    protected override void _OnResume()
    {
    }

    private int GetSoulType(int id)
    {
        FlagTemplateVO tmpl = FlagTemplateVODataCenter.GetTemplateVO(id,true);
        if (tmpl == null)
            return 0;
        return tmpl.flagMold;
    }

    private int CompareFunc(BeastSoulData d1, BeastSoulData d2)
    {
        return d2.sortValue.CompareTo(d1.sortValue);
    }

    public void OnItemChoosed(ChooseBeastSoulItemCtrl ctrl)
    {
        // Choosing the already highlighted soul again does nothing, which also keeps the fade from
        // replaying.
        if (ctrl.soulData.tmpl.ID == choosedSoulID)
            return;

        choosedSoulID = ctrl.soulData.tmpl.ID;
        if (choosedItem != null)
        {
            choosedItem.ShowChoosedMark(false);
        }
        choosedItem = ctrl;
        choosedItem.ShowChoosedMark(true);
    }

    public void OnOkBtnClicked()
    {
        // Only a different soul triggers the install request and the slot refresh. Otherwise the
        // panel just closes.
        if (curEquipSoulID != choosedSoulID)
        {
            GodBeastPanel panel = UIPanelManagerMainCity.GetInstance().GetPanelSimply("GodBeastPanel") as GodBeastPanel;
            FlagCGMessage.CG_Install_Flag(choosedSoulID, equipPos, true);
            panel.OnSoulChanged(equipPos);
        }

        CloseClick();
    }
}
