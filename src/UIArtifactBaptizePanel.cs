/*
 * Drives the artifact refinement screen. It shows one artifact from the server list at a time,
 * with up to four refinement property slots that the player can lock, and sends a refine request
 * for the slots that are left unlocked. _OnOpen picks the artifact (the one passed in, or the
 * first in the list), fills the slots and registers UpdateGridUI for artifact data updates;
 * _OnClose removes that callback. Slot drawing goes through SetSuccientPropertyAttData, which ends
 * in ResetLockNumber, and each lock toggle also calls ResetLockNumber, so lockNum and costTemp
 * follow the toggles before onRefineClick reads them. The previous and next buttons move
 * curArtifactIndex through the same list and redraw through UpdateGridUI.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIArtifactBaptizePanel : UIPanelCtrlBase
{
    #region 属性
    /// <summary>
    /// Set in Start and cleared in OnDestroy, so it is null before Start has run and after the
    /// panel is destroyed.
    /// </summary>
    public static UIArtifactBaptizePanel instance;

    /// <summary>
    /// The four slot widgets map by position to succinctPropList entries 0 to 3, and every per-slot
    /// method below handles them in this order.
    /// </summary>
    public UIArtifactBaptizeAttItem succientAtt1;
    public UIArtifactBaptizeAttItem succientAtt2;
    public UIArtifactBaptizeAttItem succientAtt3;
    public UIArtifactBaptizeAttItem succientAtt4;

    public UIImageCtrl imgRefineCostItem;
    public UILabel lblRefineCostItem;
    public UIImageCtrl imgRefineCostOwnItem;
    public UILabel lblRefineCostOwnItem;
    public UILabel lblRefineCostDiamond;
    public UIButton btnRefine;
    public UILabel lblEquipHero;
    public UILabel lblArtifactName;

    public GameObject nextBtn;
    public GameObject preBtn;
    public GameObject previewNextBtn;

    public GameObject EnhanceBtn;
    public GameObject UpGradeBtn;

    /// <summary>
    /// Position of defaultOpenArtifact in the server artifact list, or -1 until _OnOpen or
    /// UpdateGridUI finds it; the previous and next buttons and their visibility depend on it.
    /// </summary>
    int curArtifactIndex = -1;             //服务器传来的第几个圣器

    ArtifactDataInfo defaultOpenArtifact;  //界面默认展示的圣器
    /// <summary>
    /// Cost row for the current lock count. ResetLockNumber sets it, and onRefineClick reads it to
    /// check item and diamond stock.
    /// </summary>
    ArtifactRefineCostTemplateVO costTemp;

    /// <summary>
    /// Number of locked slots that have a property behind them, recomputed by ResetLockNumber;
    /// CanLockAtt compares it with the property count.
    /// </summary>
    [HideInInspector]
    public int lockNum;
    #endregion

    //============================================================unity 自带函数
    //入口函数
    void Start()
    {
        instance = this;
    }

    public override void OnDestroy()
    {
        instance = null;
    }

    //============================================================界面自身管理逻辑
    protected override void _OnOpen(params object[] obj)
    {
        // Each slot's toggle calls ResetLockNumber, so changing a lock recomputes lockNum and the
        // shown refine cost at once.
        succientAtt1.delToggleValueChange = new UIArtifactBaptizeAttItem.delSelectCallBack(ResetLockNumber);
        succientAtt2.delToggleValueChange = new UIArtifactBaptizeAttItem.delSelectCallBack(ResetLockNumber);
        succientAtt3.delToggleValueChange = new UIArtifactBaptizeAttItem.delSelectCallBack(ResetLockNumber);
        succientAtt4.delToggleValueChange = new UIArtifactBaptizeAttItem.delSelectCallBack(ResetLockNumber);

        UIPanelManagerGlobal.GetInstance().ClosePanel("UITalkPanel", false);
        //界面默认展示数据设置
        if (obj == null || obj.Length == 0)
        {
            defaultOpenArtifact = ArtifactDataCenter.GetServerArtifactList()[0];
        }
        else
        {
            defaultOpenArtifact = (ArtifactDataInfo)obj[0];
        }
        // The index is found before the first draw, so the button state and later navigation start
        // from the shown artifact.
        curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex(defaultOpenArtifact);
        // Draws from the data already held first; the following RequestDataFromDataCenter(true)
        // registers UpdateGridUI so that new artifact data redraws the panel.
        SetSuccientPropertyAttData(defaultOpenArtifact);

        //请求服务器圣物数据
        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        //注销掉对圣器数据的监听
        RequestDataFromDataCenter(false);

        // Releases the display model shown by UpdateGridUI, then lets the detail panel, if it is
        // open, show its own model again.
        DisplayModelManager.Release();
        //打开详情面板
        if (UIArtifactDetailPanel.Instance != null)
        {
            UIArtifactDetailPanel.Instance.ReturnDetailPanelShowModel();
        }
    }

    protected override void _OnResume()
    {
        // Redraws on resume so that changes made in panels opened from here appear.
        UpdateGridUI();
    }

    /// <summary>
    /// 向服务器请求数据（圣物）
    /// </summary>
    void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            // UpdateGridUI is registered as the ArtifactData callback; the false branch passes the
            // same method to RemoveCallBack to undo this registration.
            DynamicDataCenter.RequestData(EmDataType.ArtifactData, UpdateGridUI, true);

        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactData, UpdateGridUI);
        }
    }

    /// <summary>
    /// Looks the held artifact up in the server list again. When it is found, it redraws the
    /// buttons, slots, background and model from the list's entry; when it is not, it changes
    /// nothing.
    /// </summary>
    void UpdateGridUI(params object[] objs)
    {
        //显示计算
        curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex(defaultOpenArtifact);
        if (curArtifactIndex != -1)
        {
            UpdateChangeArtifactButtonState();
            // Taking the entry from the list means the slots are drawn from the list's current
            // object at that index rather than from the object held before the update.
            defaultOpenArtifact = ArtifactDataCenter.GetServerArtifactList()[curArtifactIndex];
            SetSuccientPropertyAttData(defaultOpenArtifact);
            DisplayModelManager.ShowBackground(7);
            DisplayModelManager.ShowModel(defaultOpenArtifact.GetModelID(), true, string.Empty, false);
        }
    }

    /// <summary>
    /// 设置当前选择圣器的属性
    /// </summary>
    /// <param name="data"></param>
    public void SetSuccientPropertyAttData(ArtifactDataInfo data)
    {
        // Only one of the enhance and upgrade buttons is active at a time, chosen by isUpGrade.
        EnhanceBtn.SetActive(!data.isUpGrade);
        UpGradeBtn.SetActive(data.isUpGrade);

        //该圣器装备英雄显示
        HeroData heroInfo = HeroDataCenter.GetHeroDataByHeroKey(data.artifactBagInfo.heroKey);
        if (heroInfo != null)
        {
            lblEquipHero.text = string.Format("{0}{1}[-] {2}", MUtils.GetHeroQualityColor(heroInfo.heroTmpl.grade), StormLocalization.Get(heroInfo.heroTmpl.nameType), StormLocalization.Get("Artifact_AlreadyEquip"));
        }
        else
        {
            HeroTemplateVO vo = HeroTemplateVODataCenter.GetTemplateVO(data.artifactTempVO.ownHero, true);
            if (vo != null)
            {
                lblEquipHero.text = string.Format("{0}{1}[-] {2}", MUtils.GetHeroQualityColor(vo.grade), StormLocalization.Get(vo.nameType), StormLocalization.Get("Artifact_OwnHero"));
            }
            else
            {
                lblEquipHero.text = string.Empty;
            }
        }

        //设置该圣器名称
        lblArtifactName.text = MUtils.GetHeroQualityColor(data.artifactBagInfo.artifactGrade) + StormLocalization.Get(data.artifactTempVO.artifactName) + "[-]";

        // Slot i shows succinctPropList[i] when the list has more than i entries, and lockState 1
        // counts as locked; otherwise the slot gets -1 for kind, value and grade and is unlocked.
        // For example, with two properties, slots 3 and 4 get the -1 values.
        if (data.artifactBagInfo.succinctPropList.Count > 0)
        {
            succientAtt1.SetSuccientPropertyAttData(data.artifactBagInfo, data.artifactBagInfo.succinctPropList[0].propKind, data.artifactBagInfo.succinctPropList[0].propValue, data.artifactBagInfo.succinctPropList[0].attributeGrade, data.artifactBagInfo.succinctPropList[0].lockState == 1);
        }
        else
        {
            succientAtt1.SetSuccientPropertyAttData(data.artifactBagInfo, -1, -1, -1, false);
        }

        if (data.artifactBagInfo.succinctPropList.Count > 1)
        {
            succientAtt2.SetSuccientPropertyAttData(data.artifactBagInfo, data.artifactBagInfo.succinctPropList[1].propKind, data.artifactBagInfo.succinctPropList[1].propValue, data.artifactBagInfo.succinctPropList[1].attributeGrade, data.artifactBagInfo.succinctPropList[1].lockState == 1);
        }
        else
        {
            succientAtt2.SetSuccientPropertyAttData(data.artifactBagInfo, -1, -1, -1, false);
        }

        if (data.artifactBagInfo.succinctPropList.Count > 2)
        {
            succientAtt3.SetSuccientPropertyAttData(data.artifactBagInfo, data.artifactBagInfo.succinctPropList[2].propKind, data.artifactBagInfo.succinctPropList[2].propValue, data.artifactBagInfo.succinctPropList[2].attributeGrade, data.artifactBagInfo.succinctPropList[2].lockState == 1);
        }
        else
        {
            succientAtt3.SetSuccientPropertyAttData(data.artifactBagInfo, -1, -1, -1, false);
        }

        if (data.artifactBagInfo.succinctPropList.Count > 3)
        {
            succientAtt4.SetSuccientPropertyAttData(data.artifactBagInfo, data.artifactBagInfo.succinctPropList[3].propKind, data.artifactBagInfo.succinctPropList[3].propValue, data.artifactBagInfo.succinctPropList[3].attributeGrade, data.artifactBagInfo.succinctPropList[3].lockState == 1);
        }
        else
        {
            succientAtt4.SetSuccientPropertyAttData(data.artifactBagInfo, -1, -1, -1, false);
        }

        // Runs after all four slots are set, because it reads their lock state.
        ResetLockNumber();

        // The next-grade preview button appears only when a grade template exists for the next
        // grade; for example, grade 5 needs a template for grade 6.
        previewNextBtn.SetActive(StaticDataCenter.GetArtifactGradeTemplateVO(data.artifactBagInfo.artifactGrade + 1) != null);
    }

    /// <summary>
    /// Counts the locked slots, looks up the refine cost for that count, and shows the diamond and
    /// item costs, hiding each part whose cost is zero.
    /// </summary>
    public void ResetLockNumber()
    {
        lockNum = 0;
        // The count checks ignore lock flags on slots with no property behind them; for example,
        // with 2 properties and slots 1 and 3 locked, lockNum is 1.
        if (defaultOpenArtifact.artifactBagInfo.succinctPropList.Count > 0 && succientAtt1.IsLock == true) lockNum++;
        if (defaultOpenArtifact.artifactBagInfo.succinctPropList.Count > 1 && succientAtt2.IsLock == true) lockNum++;
        if (defaultOpenArtifact.artifactBagInfo.succinctPropList.Count > 2 && succientAtt3.IsLock == true) lockNum++;
        if (defaultOpenArtifact.artifactBagInfo.succinctPropList.Count > 3 && succientAtt4.IsLock == true) lockNum++;

        // The cost depends only on the number of locked slots, not on which ones are locked.
        costTemp = StaticDataCenter.GetArtifactRefineCostTemplateVO(lockNum);
        // A zero diamond cost hides the label instead of showing 0.
        if (costTemp.costDiamond > 0)
        {
            lblRefineCostDiamond.gameObject.SetActive(true);
            lblRefineCostDiamond.text = costTemp.costDiamond.ToString();
        }
        else
        {
            lblRefineCostDiamond.gameObject.SetActive(false);
        }

        if (costTemp.costItem > 0)
        {
            lblRefineCostItem.text = costTemp.costItem.ToString();
            // The owned count of the refine item, whose id comes from the const table, is shown
            // next to the required count.
            lblRefineCostOwnItem.text = BagDataCenter.GetItemNumByID(StaticDataCenter.GetConstVO().artifactsuccinctitemid).ToString();
            ItemTemplateVO itemtemp = ItemTemplateVODataCenter.GetTemplateVO(StaticDataCenter.GetConstVO().artifactsuccinctitemid, true);
            // If no item template is found, both icons keep the visibility and image they had
            // before.
            if (itemtemp != null)
            {
                imgRefineCostItem.gameObject.SetActive(true);
                imgRefineCostItem.SetImage(itemtemp.piture);
                imgRefineCostOwnItem.gameObject.SetActive(true);
                imgRefineCostOwnItem.SetImage(itemtemp.piture);
            }
        }
        else
        {
            // With no item cost, both counts are cleared and both icons are hidden.
            lblRefineCostItem.text = string.Empty;
            lblRefineCostOwnItem.text = string.Empty;
            imgRefineCostItem.gameObject.SetActive(false);
            imgRefineCostOwnItem.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Allows another lock only while at least one property would stay unlocked. With 4 properties
    /// lockNum can reach 3; with 1 or 0 properties this returns false.
    /// </summary>
    public bool CanLockAtt()
    {
        return lockNum < defaultOpenArtifact.artifactBagInfo.succinctPropList.Count - 1;
    }
    #region 按钮事件
    /// <summary>
    /// Shows previous unless the index is at the start, and next unless it is at the end; for
    /// example, with 3 artifacts and index 2, only previous shows.
    /// </summary>
    void UpdateChangeArtifactButtonState(params object[] objs)
    {
        preBtn.gameObject.SetActive(curArtifactIndex > 0);
        nextBtn.gameObject.SetActive(curArtifactIndex < ArtifactDataCenter.GetServerArtifactList().Count - 1);
    }

    public void OnPreArtifactBtnClicked()
    {
        if (curArtifactIndex > 0)
        {
            // The index moves first and defaultOpenArtifact follows, so the lookup in UpdateGridUI
            // finds the new entry.
            curArtifactIndex--;
            defaultOpenArtifact = ArtifactDataCenter.GetServerArtifactList()[curArtifactIndex];
            UpdateGridUI();
        }
    }

    public void OnNextArtifactBtnClicked()
    {
        if (curArtifactIndex < ArtifactDataCenter.GetServerArtifactList().Count - 1)
        {
            curArtifactIndex++;
            defaultOpenArtifact = ArtifactDataCenter.GetServerArtifactList()[curArtifactIndex];
            UpdateGridUI();
        }
    }

    /// <summary>
    /// Checks run in order: refine items, then diamonds, then the warning about high-grade
    /// properties that would be rerolled. The first shortage opens the material source panel and
    /// stops.
    /// </summary>
    public void onRefineClick()
    {
     
        if (costTemp.costItem > BagDataCenter.GetItemNumByID(StaticDataCenter.GetConstVO().artifactsuccinctitemid))
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel",StaticDataCenter.GetConstVO().artifactsuccinctitemid,EItemType.NormalItem);
            return;
        }

        if (costTemp.costDiamond > RoleDataCenter.roleInfoData.roleResBean.diamond)
        {
            // For the diamond shortage, 0 is passed as the item id together with the Diamond type.
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel",0,EItemType.Diamond);
            return;
        }

        if (defaultOpenArtifact != null)
        {
            // A non-empty text means at least one unlocked slot holds a property at or above the
            // prompt grade. In that case the request is sent only from the notice's confirm
            // callback.
            if (!string.IsNullOrEmpty(GetRefineAlreadyExistHighAtt()))
            {
                // The lambda calls GetRefineAttList when it runs, so it uses the lock state at
                // confirm time.
                MUtils.ShowNotice(string.Format(StormLocalization.Get("ArtifactRefine_NotLock_HighAtt"), GetRefineAlreadyExistHighAtt()), () => { ArtifactCGMessage.CG_Succinct_Artifact(defaultOpenArtifact.artifactBagInfo.artifactKey, GetRefineAttList(),true); }, null);
                return;
            }
            ArtifactCGMessage.CG_Succinct_Artifact(defaultOpenArtifact.artifactBagInfo.artifactKey, GetRefineAttList(),true);
        }
    }

    public void OnPreviewSuccientAttClicked()
    {
        // The preview panel receives the artifact id, which its _OnOpen casts to int.
        UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactBaptizePreviewPanel", defaultOpenArtifact.artifactBagInfo.artifactId);
    }

    public void OnHelpClicked()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("ArtifactBaptizeUIpanel_help"));
    }

    /// <summary>
    /// Returns the codes 3 to 6 for slots 1 to 4 that are opened and not locked. For example, with
    /// all slots opened and slot 1 locked, it returns [4, 5, 6].
    /// </summary>
    List<int> GetRefineAttList()
    {
        List<int> list = new List<int>();
        if (!succientAtt1.isLock && succientAtt1.isOpened)
        {
            list.Add(3);
        }

        if (!succientAtt2.isLock && succientAtt2.isOpened)
        {
            list.Add(4);
        }

        if (!succientAtt3.isLock && succientAtt3.isOpened)
        {
            list.Add(5);
        }

        if (!succientAtt4.isLock && succientAtt4.isOpened)
        {
            list.Add(6);
        }

        return list;
    }

    /// <summary>
    /// Builds comma-separated text naming each opened, unlocked slot whose grade is at least
    /// artifactsuccinctprompt from the const table. It returns empty when no slot qualifies.
    /// </summary>
    string GetRefineAlreadyExistHighAtt()
    {
        string returnStr = string.Empty;

        if (succientAtt1.isOpened && !succientAtt1.isLock && succientAtt1.propertyGrade >= StaticDataCenter.GetConstVO().artifactsuccinctprompt)
        {
            // Kinds 1, 2, 3 and 10 show the raw value, 105 shows value / 10.0f, and 106 shows no
            // value. Any other kind shows value / 100.0f with % appended after the localized text;
            // for example, 1250 becomes 12.5%.
            if (succientAtt1.propertyKind == 1 ||
                succientAtt1.propertyKind == 2 ||
                succientAtt1.propertyKind == 3 ||
                succientAtt1.propertyKind == 10)
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt1.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"), MUtils.GetGradeChineseStr(succientAtt1.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt1.propertyKind), succientAtt1.propertyValue));
            }
            else if (succientAtt1.propertyKind == 105)
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt1.propertyGrade),
                    string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"), MUtils.GetGradeChineseStr(succientAtt1.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt1.propertyKind), succientAtt1.propertyValue / 10.0f));
            }
            else if (succientAtt1.propertyKind == 106)
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt1.propertyGrade),
                    string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"), MUtils.GetGradeChineseStr(succientAtt1.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt1.propertyKind), string.Empty));
            }
            else
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt1.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail") + "%", MUtils.GetGradeChineseStr(succientAtt1.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt1.propertyKind), succientAtt1.propertyValue / 100.0f));
            }
            // Every entry ends with a comma, and the return line removes the last one.
            returnStr += ",";
        }

        if (succientAtt2.isOpened && !succientAtt2.isLock && succientAtt2.propertyGrade >= StaticDataCenter.GetConstVO().artifactsuccinctprompt)
        {
            if (succientAtt2.propertyKind == 1 ||
                succientAtt2.propertyKind == 2 ||
                succientAtt2.propertyKind == 3 ||
                succientAtt2.propertyKind == 10)
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt2.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"), MUtils.GetGradeChineseStr(succientAtt2.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt2.propertyKind), succientAtt2.propertyValue));
            }
            else if (succientAtt2.propertyKind == 105)
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt2.propertyGrade),
                    string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"), MUtils.GetGradeChineseStr(succientAtt2.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt2.propertyKind), succientAtt2.propertyValue / 10.0f));
            }
            else if (succientAtt2.propertyKind == 106)
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt2.propertyGrade),
                    string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"), MUtils.GetGradeChineseStr(succientAtt2.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt2.propertyKind), string.Empty));
            }
            else
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt2.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail") + "%", MUtils.GetGradeChineseStr(succientAtt2.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt2.propertyKind), succientAtt2.propertyValue / 100.0f));
            }
            returnStr += ",";
        }

        if (succientAtt3.isOpened && !succientAtt3.isLock && succientAtt3.propertyGrade >= StaticDataCenter.GetConstVO().artifactsuccinctprompt)
        {
            if (succientAtt3.propertyKind == 1 ||
                succientAtt3.propertyKind == 2 ||
                succientAtt3.propertyKind == 3 ||
                succientAtt3.propertyKind == 10)
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt3.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"), MUtils.GetGradeChineseStr(succientAtt3.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt3.propertyKind), succientAtt3.propertyValue));
            }
            else if (succientAtt3.propertyKind == 105)
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt3.propertyGrade),
                    string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"), MUtils.GetGradeChineseStr(succientAtt3.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt3.propertyKind), succientAtt3.propertyValue / 10.0f));
            }
            else if (succientAtt3.propertyKind == 106)
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt3.propertyGrade),
                    string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"), MUtils.GetGradeChineseStr(succientAtt3.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt3.propertyKind), string.Empty));
            }
            else
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt3.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail") + "%", MUtils.GetGradeChineseStr(succientAtt3.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt3.propertyKind), succientAtt3.propertyValue / 100.0f));
            }
            returnStr += ",";
        }

        if (succientAtt4.isOpened && !succientAtt4.isLock && succientAtt4.propertyGrade >= StaticDataCenter.GetConstVO().artifactsuccinctprompt)
        {
            if (succientAtt4.propertyKind == 1 ||
                succientAtt4.propertyKind == 2 ||
                succientAtt4.propertyKind == 3 ||
                succientAtt4.propertyKind == 10)
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt4.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"), MUtils.GetGradeChineseStr(succientAtt4.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt4.propertyKind), succientAtt4.propertyValue));
            }
            else if (succientAtt4.propertyKind == 105)
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt4.propertyGrade),
                    string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"), MUtils.GetGradeChineseStr(succientAtt4.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt4.propertyKind), succientAtt4.propertyValue / 10.0f));
            }
            else if (succientAtt4.propertyKind == 106)
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt4.propertyGrade),
                    string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"), MUtils.GetGradeChineseStr(succientAtt4.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt4.propertyKind), string.Empty));
            }
            else
            {
                returnStr += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt4.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail") + "%", MUtils.GetGradeChineseStr(succientAtt4.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt4.propertyKind), succientAtt4.propertyValue / 100.0f));
            }
            returnStr += ",";
        }
        // Drops the final character, the trailing comma, so "A,B," becomes "A,B"; an empty string
        // is returned as it is.
        return returnStr.Length > 1 ? returnStr.Substring(0,returnStr.Length - 1) : returnStr;
    }

    /// <summary>
    /// 拆分装备：引导类
    /// </summary>
    public void OnClickSplitArtifactButton()
    {
        if (defaultOpenArtifact != null)
        {
            // Passes the artifact data object itself, not its key.
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArifactSplitResultPanel", defaultOpenArtifact);
        }
    }

    /// <summary>
    /// 升星升阶点击事件：引导类
    /// </summary>
    public void OnClickStrengthArtifactButton()
    {
        if (defaultOpenArtifact != null)
        {
            // Hands the current artifact to the upgrade and advance panel and calls CloseClick on
            // this panel.
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel", defaultOpenArtifact);
            CloseClick();
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel", defaultOpenArtifact);
        }
    }

    /// <summary>
    /// 传承点击事件：引导类
    /// </summary>
    public void OnClickInheritArtifactButton()
    {
        if (defaultOpenArtifact != null)
        {
            // Same pattern as the upgrade button, for the inheritance panel.
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactInheritancePanel", defaultOpenArtifact);
            CloseClick();
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactInheritancePanel", defaultOpenArtifact);
        }
    }

    public void OnClickPreviewNextArtifactButton()
    {
        if (defaultOpenArtifact != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactPreviewNextArtifactPanel", defaultOpenArtifact, 0);
        }
    }
    #endregion

}
