/*
 * Drives the ornament refine screen. It shows one ornament's refine level, attribute gains, unlock
 * hint, materials and gold cost, lets the player step through refinable ornaments and sends the
 * refine request. OpenAndSetData stores the target, hides the success dialog and registers
 * UpdateData for ORNAMENT_IN_SLOT data. UpdateData rebuilds and sorts the list of refinable bag
 * ornaments, finds the target's index and calls SetTargetData, which re-reads the ornament by key
 * and redraws everything. The previous and next handlers move through that list,
 * OrnamentRefineUped opens the success dialog for a matching key, and ClosePanel hides the panel
 * and unregisters the callback. The field defaultOpenOrnament, shared by all of these, holds the
 * ornament on display.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 饰品洗练界面
/// </summary>
public class OrnamentRefiningPanel : MonoBehaviour
{

    #region 引用
    public OrnamentRefineSucessDlg refineSuccessDlg;    //洗练成功界面

    public UIButton btnPreOrnament;                    //切换饰品选中按钮：前一个
    public UIButton btnNextOrnament;                   //切换饰品选中按钮：后一个

    public UIIconCtrl refiningItem;                      //将要洗练的饰品

    public UILabel lblEnhanceLev;                        //饰品强化等级
    public UILabel lblStarLev;                          //洗练等级

    public UILabel lblNextRefineLev;                     //下一个洗练所需的强化等级提示

    public UILabel lblrefiningLevNow;                    //当前饰品洗练等级
    public UILabel lblrefiningLevNext;                    //下一个饰品洗练等级

    public UILabel lbltOrnamentAndHeroName;               //当前饰品及当前英雄

    public UILabel lblProperty1;                                //属性名
    public UILabel lbl1Now;                                     //属性当前值
    public UILabel lbl1Next;                                    //属性下一洗练值

    public UILabel lblProperty2;                                //属性名
    public UILabel lbl2Now;                                     //属性当前值
    public UILabel lbl2Next;                                    //属性下一洗练值

    public UILabel lblProperty3;                                //属性名
    public UILabel lbl3Now;                                     //属性当前值
    public UILabel lbl3Next;                                    //属性下一洗练值

    public UIButton btnRefining;                                //洗练按钮
    public UILabel lblconsumeMoney;                             //洗练消耗金币

    public GameObject objReachMaxLev;                          //已达到最大洗练
    public GameObject objRefineNextAtt;                        //洗练下一个属性需开启的

    public OrnamentRefineMaterialCollection ornRefineMaterialCollection;  //洗练材料集合管理类
    #endregion

    [HideInInspector]
    public RefineTemplateVO refineTmp;       //对应装备可洗练下一级的的优化材料集合模板VO

    /// <summary>
    /// Set by OpenAndSetData and the navigation handlers, then replaced by a fresh lookup by key in
    /// SetTargetData.
    /// </summary>
    private OrnamentDataInfo defaultOpenOrnament;

    private List<OrnamentDataInfo> dataInfoList;

    /// <summary>
    /// Position of defaultOpenOrnament in dataInfoList; -1 when it was not found.
    /// </summary>
    private int curOrnamentIndex = -1;

    /// <summary>
    /// Refine cap for the displayed ornament's grade, set in SetTargetData and read by
    /// SetPropertyAttData.
    /// </summary>
    private int refineUpLevel;
    #region 方法
    /// <summary>
    /// 传入具体饰品对象洗练
    /// </summary>
    /// <param name="data"></param>
    public void OpenAndSetData(OrnamentDataInfo data = null)
    {
        // Any success dialog left from a previous refine is hidden whenever the panel is opened.
        refineSuccessDlg.gameObject.SetActive(false);

        if (data != null)
        {
            defaultOpenOrnament = data;
            // A provisional template keyed by grade and enhance level + 1; SetTargetData replaces
            // it once data arrives.
            refineTmp = StaticDataCenter.GetRefineTemplateData(defaultOpenOrnament.ornamentsTempVO.grade, defaultOpenOrnament.OrnamentBagInfo.lv + 1); 
        }

        gameObject.SetActive(true);
        // UpdateData is the callback for slot ornament data and stays registered until ClosePanel
        // removes it.
        DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, UpdateData, true);
    }

    private void UpdateData(params object[] objs)
    {
        //幻化出的饰品可以洗练
        dataInfoList = OrnamentDataCenter.GetShiPingsInBagExcludeExpAndCanRefine();

        // Hero sort values are refreshed on every entry first, so the sort below uses their state
        // at this moment.
        foreach (OrnamentDataInfo dataInfo in dataInfoList)
        {
            dataInfo.UpdateHeroSortValue();
        }

        dataInfoList.Sort(OrnamentDataInfo.BagListSortFunc);
        // If the target is null or absent from the list, the index is -1. The previous arrow then
        // hides, the next arrow shows for any non-empty list, and pressing next jumps to index 0.
        curOrnamentIndex = dataInfoList.IndexOf(defaultOpenOrnament);

        UpdateChangeOrnamentButtonState();

        // SetTargetData draws from the field defaultOpenOrnament, so every caller assigns that
        // field before calling it.
        SetTargetData(defaultOpenOrnament);
    }

    /// <summary>
    /// 饰品洗练升级成功
    /// </summary>
    public void OrnamentRefineUped(OrnamentsInfo oldData, OrnamentsInfo newData)
    {
        // Results for any other ornament are ignored, so a refine reply only opens the dialog
        // while its ornament is still the one shown.
        if (defaultOpenOrnament != null && defaultOpenOrnament.OrnamentBagInfo.key == oldData.key)
        {
            refineSuccessDlg.SetData(oldData, newData);
            refineSuccessDlg.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 设置当前洗练的装备的，显示信息
    /// </summary>
    /// <param name="data"></param>
    private void SetTargetData(OrnamentDataInfo data)
    {
        // Nothing is redrawn when no ornament is selected or it has no bag record.
        if (defaultOpenOrnament != null && defaultOpenOrnament.OrnamentBagInfo != null)
        {
            // Must be set before SetPropertyAttData, which reads it. Grade 3 uses
            // bluerefiningLimit and other grades use refiningLimit.
            refineUpLevel = defaultOpenOrnament.ornamentsTempVO.grade == 3 ? StaticDataCenter.GetConstVO().bluerefiningLimit : StaticDataCenter.GetConstVO().refiningLimit;
            // The ornament is fetched again by key so the view shows the latest refine and enhance
            // levels. If the key is gone it becomes null, and the view is left as it is.
            defaultOpenOrnament = OrnamentDataCenter.GetShiPingByKey(defaultOpenOrnament.OrnamentBagInfo.key);
            if (defaultOpenOrnament == null)
            {
                return;
            }

            refineTmp = StaticDataCenter.GetRefineTemplateData(defaultOpenOrnament.ornamentsTempVO.grade, defaultOpenOrnament.OrnamentBagInfo.lv + 1);

            #region 设置属性刷新
            // Runs before the level section because it needs refineUpLevel and the refreshed
            // defaultOpenOrnament.
            SetPropertyAttData();
            #endregion

            #region 设置洗练等级
            if (defaultOpenOrnament != null)
            {
                // Highest refine level the role can reach now for this grade: the largest refineLv
                // among same-grade templates whose LimitLv is at most the role level, never below
                // the current level. Example: refinelv 2, templates at refineLv 3 and 4 with
                // LimitLv 30 and 40, and role level 35 give 3.
                int nextShowRefineLev = defaultOpenOrnament.OrnamentBagInfo.refinelv;

                foreach (var item in RefineTemplateVODataCenter.instance.array)
                {
                    if (item != null)
                    {
                        if (item.LimitLv <= RoleDataCenter.roleInfoData.roleInfoBean.lv)
                        {
                            if (item.grade == defaultOpenOrnament.ornamentsTempVO.grade)
                            {
                                if (nextShowRefineLev < item.refineLv)
                                {
                                    nextShowRefineLev = item.refineLv;
                                }
                            }
                        }
                    }
                }

                // Below the cap, the next-attribute block shows and costs come from the next
                // level's template. At the cap, the max-level block shows and the current level's
                // template is used.
                if (defaultOpenOrnament.OrnamentBagInfo.refinelv < refineUpLevel)
                {
                    objReachMaxLev.SetActive(false);
                    objRefineNextAtt.SetActive(true);

                    refineTmp = StaticDataCenter.GetRefineTemplateData(defaultOpenOrnament.ornamentsTempVO.grade, defaultOpenOrnament.OrnamentBagInfo.refinelv + 1);
                }
                else
                {
                    objReachMaxLev.SetActive(true);
                    objRefineNextAtt.SetActive(false);

                    refineTmp = StaticDataCenter.GetRefineTemplateData(defaultOpenOrnament.ornamentsTempVO.grade, defaultOpenOrnament.OrnamentBagInfo.refinelv);
                }

                // There are three cases. A reachable next level enables the button. A next level
                // whose LimitLv is above the role level disables the button and shows the required
                // level. At the cap the button is hidden.
                if (defaultOpenOrnament.OrnamentBagInfo.refinelv < nextShowRefineLev)
                {
                    lblNextRefineLev.text = string.Empty;
                    lblrefiningLevNext.text = string.Format("[5eff19]{0}[-] / {1}", defaultOpenOrnament.OrnamentBagInfo.refinelv + 1, nextShowRefineLev);

                    btnRefining.gameObject.SetActive(true);
                    btnRefining.isEnabled = true;
                }
                else if (defaultOpenOrnament.OrnamentBagInfo.refinelv < refineUpLevel)
                {
                    // Falls back to the role level if no template of this grade has refineLv equal
                    // to the next level.
                    int needStrenthLev = RoleDataCenter.roleInfoData.roleInfoBean.lv;
                    foreach (var item in RefineTemplateVODataCenter.instance.array)
                    {
                        if (item.refineLv == defaultOpenOrnament.OrnamentBagInfo.refinelv + 1)
                        {
                            if (item.grade == defaultOpenOrnament.ornamentsTempVO.grade)
                            {
                                needStrenthLev = item.LimitLv;
                                break;
                            }
                        }
                    }

                    // The localized string's {0} receives the LimitLv of the next level's
                    // template.
                    lblNextRefineLev.text = string.Format(StormLocalization.Get("OrnamentRefine_Get{0}Lev_CanContinue"), needStrenthLev);//"需强化至" + needStrenthLev + "级后可继续洗练";
                    lblrefiningLevNext.text = string.Format("[5eff19]{0}[-] / {1}", defaultOpenOrnament.OrnamentBagInfo.refinelv + 1, nextShowRefineLev);

                    btnRefining.gameObject.SetActive(true);
                    btnRefining.isEnabled = false;
                }
                else
                {
                    lblNextRefineLev.text = string.Empty;
                    // At the cap the next label shows the current level, not level + 1.
                    lblrefiningLevNext.text = string.Format("[5eff19]{0}[-] / {1}", defaultOpenOrnament.OrnamentBagInfo.refinelv, nextShowRefineLev);
                    btnRefining.gameObject.SetActive(false);
                }

                #region 饰品旧版
                refiningItem.SetOrnamentWithOutName(defaultOpenOrnament);
                lblEnhanceLev.text = string.Format("Lv.{0}", defaultOpenOrnament.OrnamentBagInfo.lv);
                lblStarLev.text = defaultOpenOrnament.OrnamentBagInfo.refinelv.ToString();

                // Shown as the current level over the reachable level found above, e.g. 2 / 3.
                lblrefiningLevNow.text = string.Format("{0} / {1}", defaultOpenOrnament.OrnamentBagInfo.refinelv, nextShowRefineLev);

                #region 装备是否已穿戴
                // An equipped ornament gets its wearer's name in parentheses after its own, each
                // colored by its own grade. An unequipped one shows only its name.
                HeroData hero = HeroDataCenter.GetHeroDataByHeroKey(defaultOpenOrnament.OrnamentBagInfo.heroKey);
                if (hero != null)
                {
                    lbltOrnamentAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(defaultOpenOrnament.ornamentsTempVO.grade), StormLocalization.Get(defaultOpenOrnament.ornamentsTempVO.nameID)) + string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(hero.heroTmpl.grade), StormLocalization.Get(hero.heroTmpl.nameType));
                }
                else
                {
                    lbltOrnamentAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(defaultOpenOrnament.ornamentsTempVO.grade), StormLocalization.Get(defaultOpenOrnament.ornamentsTempVO.nameID));
                }
                #endregion
                #endregion

                // Materials and gold cost appear only when a template exists and the ornament is
                // below the cap. Otherwise the collection is given null and the cost label hides.
                if(refineTmp != null && defaultOpenOrnament.OrnamentBagInfo.refinelv < refineUpLevel)
                {
                    ornRefineMaterialCollection.SetData(refineTmp, defaultOpenOrnament);
                    lblconsumeMoney.text = refineTmp.money.ToString();
                    lblconsumeMoney.gameObject.SetActive(true);
                }
                else 
                {
                    ornRefineMaterialCollection.SetData(null, defaultOpenOrnament);
                    lblconsumeMoney.gameObject.SetActive(false);
                }
            }
            #endregion
        }
    }

    /// <summary>
    /// 属性刷新
    /// </summary>
    public void SetPropertyAttData()
    {
        // Depends on defaultOpenOrnament being non-null and on refineUpLevel already matching its
        // grade. The labels are cleared because each row is claimed by the first empty property
        // label.
        lblProperty1.text = string.Empty;
        lbl1Now.text = string.Empty;
        lbl1Next.text = string.Empty;
        lblProperty2.text = string.Empty;
        lbl2Now.text = string.Empty;
        lbl2Next.text = string.Empty;
        lblProperty3.text = string.Empty;
        lbl3Now.text = string.Empty;
        lbl3Next.text = string.Empty;

        OrnamentsTemplateVO ornamentsVO = defaultOpenOrnament.ornamentsTempVO;
        OrnamentsInfo ornamentInfo = defaultOpenOrnament.OrnamentBagInfo;

        OrnamentsRefineTemplateVO RefineAttNow = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornamentsVO.ornamentsID, ornamentInfo.refinelv);
        OrnamentsRefineTemplateVO RefineAttNext = null;
        // At or above the cap no next template is read, so the next values stay zero.
        if (ornamentInfo.refinelv < refineUpLevel)
        {
            RefineAttNext = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornamentsVO.ornamentsID, ornamentInfo.refinelv + 1);
        }

        int[] nowAttList = new int[8];
        if (RefineAttNow != null)
        {
            nowAttList[0] = RefineAttNow.attackUp2;
            nowAttList[1] = RefineAttNow.hpUp2;
            nowAttList[2] = RefineAttNow.hitUp2;
            nowAttList[3] = RefineAttNow.critUp2;
            nowAttList[4] = RefineAttNow.dodgeUp2;
            nowAttList[5] = RefineAttNow.tenacityup2;
            nowAttList[6] = RefineAttNow.blockUp2;
            nowAttList[7] = RefineAttNow.stormUp2;
        }

        int[] nextAttList = new int[8];
        if (RefineAttNext != null)
        {
            nextAttList[0] = RefineAttNext.attackUp2;
            nextAttList[1] = RefineAttNext.hpUp2;
            nextAttList[2] = RefineAttNext.hitUp2;
            nextAttList[3] = RefineAttNext.critUp2;
            nextAttList[4] = RefineAttNext.dodgeUp2;
            nextAttList[5] = RefineAttNext.tenacityup2;
            nextAttList[6] = RefineAttNext.blockUp2;
            nextAttList[7] = RefineAttNext.stormUp2;
        }
        


        // Keys line up by index with the attribute arrays above.
        string[] attTypeStr = new string[] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9" };
        for (int i = 0; i < nowAttList.Length; i++)
        {
            // The first three non-zero current attributes, in array order, fill rows 1 to 3; the
            // rest are not displayed.
            if (nowAttList[i] != 0)
            {
                if (string.IsNullOrEmpty(lblProperty1.text))
                {
                    lblProperty1.text = StormLocalization.Get(attTypeStr[i]) + ":";
                    lbl1Now.text = (nowAttList[i] / 100f).ToString() + "%";
                    // Shows the next value plus its gain, both divided by 100: now 250 and next
                    // 300 give "3% + 0.5%", with the gain part wrapped in NGUI color markup. A
                    // zero next value repeats the current text.
                    lbl1Next.text = nextAttList[i] == 0 ? lbl1Now.text : string.Format("{0}% [5eff19]+ {1}%[-]", nextAttList[i] / 100f, (nextAttList[i] - nowAttList[i]) / 100f);
                }
                else if (string.IsNullOrEmpty(lblProperty2.text))
                {
                    lblProperty2.text = StormLocalization.Get(attTypeStr[i]) + ":";
                    lbl2Now.text = (nowAttList[i] / 100f).ToString() + "%";
                    lbl2Next.text = nextAttList[i] == 0 ? lbl2Now.text : string.Format("{0}% [5eff19]+ {1}%[-]", nextAttList[i] / 100f, (nextAttList[i] - nowAttList[i]) / 100f);
                }
                else if (string.IsNullOrEmpty(lblProperty3.text))
                {
                    lblProperty3.text = StormLocalization.Get(attTypeStr[i]) + ":";
                    lbl3Now.text = (nowAttList[i] / 100f).ToString() + "%";
                    lbl3Next.text = nextAttList[i] == 0 ? lbl3Now.text : string.Format("{0}% [5eff19]+ {1}%[-]", nextAttList[i] / 100f, (nextAttList[i] - nowAttList[i]) / 100f);
                }
            }
        }
    }
    #endregion

    #region 事件
    public void OnPreEquipBtnClicked()
    {
        // At index 0 or -1 nothing happens.
        if (curOrnamentIndex > 0)
        {
            curOrnamentIndex--;
            defaultOpenOrnament = dataInfoList[curOrnamentIndex];
            UpdateChangeOrnamentButtonState();
            SetTargetData(defaultOpenOrnament);
        }
    }

    public void OnNextEquipBtnClicked()
    {
        // Needs dataInfoList from UpdateData. At the last index nothing happens, while -1 moves to
        // the first entry.
        if (curOrnamentIndex < dataInfoList.Count - 1)
        {
            curOrnamentIndex++;
            defaultOpenOrnament = dataInfoList[curOrnamentIndex];
            UpdateChangeOrnamentButtonState();
            SetTargetData(defaultOpenOrnament);
        }
    }

    private void UpdateChangeOrnamentButtonState()
    {
        //左右移按钮的显示与关闭
        btnPreOrnament.gameObject.SetActive(curOrnamentIndex > 0);
        // Also requires dataInfoList to be set by UpdateData beforehand.
        btnNextOrnament.gameObject.SetActive(curOrnamentIndex < dataInfoList.Count - 1);
    }


    /// <summary>
    /// 获取消耗类型对应的图片
    /// </summary>
    /// <param name="coinType"></param>
    /// <returns></returns>
    public int GetCostImageId(int coinType)
    {
        // Returns the picture id of the coin template for the given coin type.
        coinTemplateVO coinVO = coinTemplateVODataCenter.GetTemplateVO(coinType);
        return coinVO.piture;
    }
    #endregion

    public void ClosePanel()
    {
        gameObject.SetActive(false);

        // Unregistering stops later slot data updates from redrawing the hidden panel.
        DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, UpdateData);
    }

    /// <summary>
    /// 洗練
    /// </summary>
    public void OnJingLianClicked()
    {
        // A missing template or too little gold sends the player to MaterialOriginPanel for gold.
        // Material shortage is checked only after the gold check passes.
        if (refineTmp!=null&&RoleDataCenter.roleInfoData.roleResBean.gold >= refineTmp.money)
        {
            // Both flags come from the material collection filled in SetTargetData.
            if (ornRefineMaterialCollection.isConsumeOtherMaterialEnough && ornRefineMaterialCollection.isConsumeSelfMaterialEnough)
            {
                // Sends the request for the displayed ornament, identified by its bag key.
                OrnamentCGMessage.CG_Refine_Ornaments(defaultOpenOrnament.OrnamentBagInfo.key, true);
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Ornament_RefineMaterial_NotEnough"), true);
            }
        }
        else
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Gold);
        }
    }
}
