/*
 * Shows every owned beast soul below level 10 in a grid. From there the player can combine three
 * copies into the next level, buy missing copies with diamonds, or combine everything at once when
 * the VIP level allows it. Selecting a grid item fills the material slots and the next-level
 * preview through ShowCompoundInfo. A request sets isCompound, and when new soul data arrives the
 * panel plays the combine animation and rebuilds the list with SetData, restoring the selection
 * from selectedSoulId. The static instance lets ConfirmCompoundBeastSoulPanel reach the open
 * panel.
 */
using UnityEngine;
using System.Collections.Generic;
using FlagTemplateVODataCenterSpace;
using RoleDataCenterSpace;
using FlagCGMessageSpace;
using Protocol;
using GodBeastDataCenterSpace;
using MoneyVODataCenterSpace;

public class CompoundBeastSoulItemCtrl : UISuperGridItemCtrl
{
    public UIIconCtrl iconCtrl;
    public GameObject selectedMark;
    public GameObject equipedMark;

    public BeastSoulData soulData;

    private UISuperGridItemInfo itemInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        itemInfo = data;
        soulData = (BeastSoulData)data.mDataBase;
        iconCtrl.SetInfo(soulData.tmpl.flagLv.ToString(), soulData.svrData.count, soulData.tmpl.picture, soulData.tmpl.grade, 0, null, false, false,-1);
        equipedMark.SetActive(GodBeastDataCenter.IsBeastSoulEquiped(soulData.tmpl.ID));
        selectedMark.SetActive(itemInfo.bSelectedState);
    }

    public override void SetSelectedState(bool tf)
    {
        selectedMark.SetActive(tf);
        itemInfo.bSelectedState = tf;
    }
}

public class CompoundBeastSoulPanel : UIPanelCtrlBase
{
    public ConfirmCompoundBeastSoulPanel confirmCompoundBeastSoulPanel;//二次确认合成魂
    public UISuperGrid listGrid;
    public GameObject listItemPrefab;
    public CompoundBeastStuffCtrl[] compondStuffArray;
    public UIIconCtrl nextLvSoulIcon;
    public UIParticleEffect nextLvSoulEffect;
    public UILabel compoundAllActiveTip;
    public GameObject compoundBtn;
    public GameObject buyBtn;
    public UILabel buyTip1;
    public UILabel buyTip2;
    public GameObject rejectInputMask;
    /// <summary>
    /// Set in _OnOpen and cleared in _OnClose. ConfirmCompoundBeastSoulPanel uses it to mark a
    /// combine in progress.
    /// </summary>
    public static CompoundBeastSoulPanel instance;

    private CompoundBeastSoulItemCtrl selecedItemCtrl;
    /// <summary>
    /// Soul ID that SetData tries to reselect after a rebuild. CalculateSelectItem moves it ahead
    /// of the server reply.
    /// </summary>
    private int selectedSoulId = 0;
    private int selectedItemIndex = 0;

    [HideInInspector]
    public bool isCompoundAll = false;
    [HideInInspector]
    public bool isCompound = false;
    /// <summary>
    /// While set, the data callbacks return early, so the rebuild done in _OnOpen is not repeated.
    /// </summary>
    private bool isInOnOpen = false;
    /// <summary>
    /// Suppresses the max-level popup while the list is being rebuilt.
    /// </summary>
    private bool isInSetData = false;
    /// <summary>
    /// Next-level soul ID that opens in BeastSoulDetailPanel once the combine animation ends. A
    /// value of 0 means none.
    /// </summary>
    private int compoundedSoulID = 0;
    /// <summary>
    /// Diamond cost of the missing copies, or -1 when buying is not offered.
    /// </summary>
    private int buyPrice = -1;

    private static bool isShowSecondConfirm = true;
    /// <summary>
    /// Read from PlayerPrefs on every get and stored per role. A stored 0, which is also the
    /// default for a missing key, means ask; 1 means skip the confirmation.
    /// </summary>
    public static bool IsShowSecondConfirm
    {
        get
        {
            isShowSecondConfirm = PlayerPrefs.GetInt("IsShowSecondConfirm" + RoleDataCenter.roleInfoData.roleInfoBean.roleKey) == 0;
            return isShowSecondConfirm;
        }
        set
        {
            isShowSecondConfirm = value;
            PlayerPrefs.SetInt("IsShowSecondConfirm" + RoleDataCenter.roleInfoData.roleInfoBean.roleKey, isShowSecondConfirm ? 0 : 1);
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        isInOnOpen = true;
        isCompound = false;
        isCompoundAll = false;
        SetData(true);
        isInOnOpen = false;

        instance = this;

        confirmCompoundBeastSoulPanel.OnClosePanel();

        // Both callbacks stay registered until _OnClose removes them, and each reply rebuilds the
        // list.
        DynamicDataCenter.RequestData(EmDataType.BeastData, OnBeatDataReceived, true);
        DynamicDataCenter.RequestData(EmDataType.BeasSoulData, OnBeatSoulDataReceived, true);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.BeastData, OnBeatDataReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.BeasSoulData, OnBeatSoulDataReceived);

        instance = null;
    }

    protected override void _OnPause()
    {
    }

    protected override void _OnResume()
    {
        // Returning from another panel rebuilds with repositionList false, so the previous
        // selection is kept.
        SetData(false);
    }

    /// <summary>
    /// Rebuilds the grid and reselects an item. With repositionList true or no remembered soul,
    /// index 0 is selected. Otherwise the last row whose ID equals selectedSoulId is selected,
    /// falling back to 0 when that soul is gone.
    /// </summary>
    public void SetData(bool repositionList)
    {
        isInSetData = true;

        selecedItemCtrl = null;

        List<BeastSoulData> dataList = new List<BeastSoulData>(GodBeastDataCenter.beastSoulDict.Values.Count);
        foreach (BeastSoulData data in GodBeastDataCenter.beastSoulDict.Values)
        {
            //去掉10级的魂
            if (data.tmpl.flagLv < 10)
                dataList.Add(data);
        }
        dataList.Sort(CompareFunc);

        listGrid.SetInfoList(dataList, listItemPrefab, false, true);
        // Grid clicks are routed by method name to OnListItemClicked.
        listGrid.SetCallBackFunction(this.gameObject, "OnListItemClicked", true);

        selecedItemCtrl = null;
        selectedItemIndex = 0;
        if (!repositionList && selectedSoulId > 0)
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i].tmpl.ID == selectedSoulId)
                {
                    selectedItemIndex = i;
                }
            }
        }
        if (dataList.Count > 0)
        {
            listGrid.SelectItem(selectedItemIndex);
        }
        // An empty list gives no item object, so the info side is cleared instead.
        GameObject itemObject = listGrid.GetItemObjectByDataIndex(selectedItemIndex);
        if (itemObject != null)
        {
            CompoundBeastSoulItemCtrl itemCtrl = itemObject.GetComponent<CompoundBeastSoulItemCtrl>();
            OnListItemClicked(itemCtrl);
        }
        else
        {
            ShowCompoundInfo(null);
        }

        isInSetData = false;
    }

    /// <summary>
    /// With null, clears every material slot, hides both buttons and blanks the preview. Otherwise
    /// slot i is drawn gray when count &lt;= i: with 3 slots and a count of 2, slots 0 and 1 are
    /// filled and slot 2 is gray.
    /// </summary>
    public void ShowCompoundInfo(BeastSoulData soul)
    {
        if (soul == null)
        {
            for (int i = 0; i < compondStuffArray.Length; i++)
            {
                compondStuffArray[i].SetData(null, true);
            }
            nextLvSoulIcon.SetNone();
            nextLvSoulIcon.userDataArray = null;
        }
        else
        {
            for (int i = 0; i < compondStuffArray.Length; i++)
            {
                compondStuffArray[i].SetData(soul.tmpl, soul.svrData.count <= i);
            }

            FlagTemplateVO nextLvVO = null;
            if (soul.tmpl.flagLv < 10)
            {
                // The next level is looked up as ID + 1, so the levels of one soul need
                // consecutive template IDs.
                nextLvVO = FlagTemplateVODataCenter.GetTemplateVO(soul.tmpl.ID + 1,true);
            }
            else
            {
                // A level-10 soul previews itself. The max-level popup shows only on the user's
                // own selection, not during SetData.
                nextLvVO = soul.tmpl;
                if(!isInSetData)
                {
                    UIPopTipsManager.PopText(StormLocalization.Get("GodBeast_MaxSoulLv"), true, "ffffff");
                }
            }
            string attributeString = string.Format("{0}：{1:0.#}%", GodBeastDataCenter.GetAttributeName(nextLvVO.flagMold), nextLvVO.effectValue / 100.0f);
            nextLvSoulIcon.SetInfo(attributeString, nextLvVO.flagLv, nextLvVO.picture, nextLvVO.grade, 0, null, false, false,-1);
            nextLvSoulIcon.userDataArray = new object[] { nextLvVO.ID };
        }

        buyPrice = -1;
        if (soul == null)
        {
            compoundBtn.SetActive(false);
            buyBtn.SetActive(false);
        }
        else
        {
            // Owning at least as many copies as there are slots shows the combine button;
            // otherwise the buy button shows.
            if (soul.svrData.count >= compondStuffArray.Length)
            {
                compoundBtn.SetActive(true);
                buyBtn.SetActive(false);
            }
            else
            {
                compoundBtn.SetActive(false);
                buyBtn.SetActive(true);

                if (soul.tmpl.flagLv < 10)
                {
                    // The cost covers only the missing copies: buyItemCount 20 with 3 slots and a
                    // count of 1 gives 20 × 2 = 40.
                    buyPrice = soul.tmpl.buyItemCount * (compondStuffArray.Length - soul.svrData.count);
                    buyTip1.gameObject.SetActive(true);
					buyTip1.text = string.Format(StormLocalization.Get("GodBeast_BuyCompoundTip"), buyPrice);
                    buyTip2.text = string.Format(StormLocalization.Get("GodBeast_BuyCompoundTip2"), compondStuffArray.Length - soul.svrData.count, soul.tmpl.flagLv);
                }
                else
                {
                    buyTip1.gameObject.SetActive(false);
                }
            }
        }

        VipPrivilegeTemplateVO vipTmpl = RoleDataCenter.GetVipPrivilegeTemplateVo();
        // The VIP hint is blank once combine-all is unlocked. Otherwise it names the VIP level
        // that unlocks it.
        if (vipTmpl.synthesisAllOpen == 1)
        {
            compoundAllActiveTip.text = string.Empty;
        }
        else
        {
            compoundAllActiveTip.text = string.Format(StormLocalization.Get("GodBeast_CompoundAllActiveTip"), GetCompoundAllActiveVip());
        }
    }

    /// <summary>
    /// Order: equipped souls first, then those with at least three copies, then lower priority,
    /// then more copies, then lower level.
    /// </summary>
    private int CompareFunc(BeastSoulData d1, BeastSoulData d2)
    {
        bool isEquiped1 = GodBeastDataCenter.IsBeastSoulEquiped(d1.tmpl.ID);
        bool isEquiped2 = GodBeastDataCenter.IsBeastSoulEquiped(d2.tmpl.ID);
        if (isEquiped1 && !isEquiped2)
            return -1;
        if (!isEquiped1 && isEquiped2)
            return 1;
        if (d1.svrData.count >= 3 && d2.svrData.count < 3)
            return -1;
        if (d1.svrData.count < 3 && d2.svrData.count >= 3)
            return 1;
        if (d1.tmpl.priority != d2.tmpl.priority)
            return d1.tmpl.priority.CompareTo(d2.tmpl.priority);
        if (d1.svrData.count != d2.svrData.count)
            return d2.svrData.count.CompareTo(d1.svrData.count);
        if (d1.tmpl.flagLv != d2.tmpl.flagLv)
            return d1.tmpl.flagLv.CompareTo(d2.tmpl.flagLv);
        return 0;
    }

    /// <summary>
    /// Returns the vipLv of the first template in array order that has combine-all open, or -1 if
    /// none has it.
    /// </summary>
    private int GetCompoundAllActiveVip()
    {
        foreach (VipPrivilegeTemplateVO tmpl in VipPrivilegeTemplateVODataCenter.instance.array)
        {
            if (tmpl.synthesisAllOpen == 1)
                return tmpl.vipLv;
        }
        return -1;
    }

    public void OnBeatDataReceived(params object[] args)
    {
        if (isInOnOpen)
            return;
        SetData(false);
    }

    public void OnBeatSoulDataReceived(params object[] args)
    {
        if (isInOnOpen)
            return;
        // isCompound is set by a combine request, so this reply is its result. The animation plays
        // once and the flag is cleared before the rebuild.
        if (isCompound)
        {
            //播放合成一个魂的动效
            PlayCompoundAnimation();
            isCompound = false;
        }

        SetData(false);
    }

    /// <summary>
    /// Lists only gains as rewards, compared with the count GodBeastDataCenter currently holds. A
    /// flag with no local data shows its full count, and a held flag shows the increase: 2 held and
    /// 5 reported shows 3. Unchanged or lower counts are left out.
    /// </summary>
    public void OnCompoundAllFinished(GC_Get_FlagList_Msg msg)
    {
        isCompoundAll = false;

        CommonRewardPanel.Clear();
        for (int i = 0; i < msg.flagList.Count; i++)
        {
            Flag flag = msg.flagList[i];
            BeastSoulData data = GodBeastDataCenter.GetBeasSoulDataById(flag.id);
            if (data == null || (data != null && data.svrData.count < flag.count))
            {
                if (data == null)
                {
                    CommonRewardPanel.NewItem((int)EItemType.flag, flag.id, flag.count);
                }
                else
                {
                   CommonRewardPanel.NewItem((int)EItemType.flag, flag.id, flag.count - data.svrData.count);
                }
            }
        }
        CommonRewardPanel.ShowList(null);
    }

    public void OnListItemClicked(CompoundBeastSoulItemCtrl ctrl)
    {
        if (selecedItemCtrl != null)
        {
            selecedItemCtrl.SetSelectedState(false);
        }

        selecedItemCtrl = ctrl;
        // The index and ID are kept so SetData can restore this selection after a rebuild.
        selectedItemIndex = ctrl.nDataIndex;
        selectedSoulId = ctrl.soulData.tmpl.ID;
        selecedItemCtrl.SetSelectedState(true);

        ShowCompoundInfo(ctrl.soulData);
    }

    public void OnCompoundBtnClicked()
    {
        if (selecedItemCtrl == null)
            return;

        // Blocks another request while one combine is waiting for its reply.
        if (isCompound)
            return;

        BeastSoulData soulData = selecedItemCtrl.soulData;
        if (soulData.tmpl.flagLv >= 10)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("GodBeast_MaxSoulLv"), true, "ffffff");
            return;
        }
        // With fewer than three copies, this only logs an error and sends nothing.
        if (soulData.svrData.count < 3)
        {
            Debug.LogError("soul count is not engough: " + soulData.svrData.count);
            return;
        }

        // isCompound is set right after sending, so OnBeatSoulDataReceived treats the next soul
        // data as this combine's result.
        FlagCGMessage.CG_Compose_Flag(soulData.svrData.id,true);
        isCompound = true;

        CalculateSelectItem(false);
    }

    public void OnCompoundAllBtnClicked()
    {
        if (!GodBeastDataCenter.ThereIsBeastSoulToCompound())
        {
            UIPopTipsManager.PopText(StormLocalization.Get("GodBeast_NoSoulToCompound"), true, "ffffff");
            return;
        }

        string message = string.Empty;
        VipPrivilegeTemplateVO vipTmpl = RoleDataCenter.GetVipPrivilegeTemplateVo();
        if (vipTmpl.synthesisAllOpen == 1)
        {
            message = StormLocalization.Get("GodBeast_CompoundAllTip");
        }
        else
        {
            message = string.Format(StormLocalization.Get("GodBeast_CompoundAllActiveTip2"), GetCompoundAllActiveVip());
        }

        // The notice always appears, and its OK handler chooses between combining and opening
        // recharge.
        MUtils.ShowNotice(message, new UILogPanel.handlefunc(OnCompoundAllConfirmDlgOkClicked), null);
    }

    public void OnCompoundAllConfirmDlgOkClicked()
    {
        if (isCompoundAll)
            return;

        VipPrivilegeTemplateVO vipTmpl = RoleDataCenter.GetVipPrivilegeTemplateVo();
        if (vipTmpl.synthesisAllOpen == 1)
        {
            FlagCGMessage.CG_Compose_All_Flag(true);
            isCompoundAll = true;
            // Clearing the remembered soul makes the rebuild after combine-all select the first
            // row.
            selectedSoulId = 0;
        }
        else
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
        }
    }

    public void OnBuyBtnClicked()
    {
        if (selecedItemCtrl == null)
            return;

        if (isCompound)
            return;

        // With the second confirmation on, the confirm panel sends the request; otherwise it is
        // sent here. Without enough diamonds, the material source panel opens for diamonds.
        if (RoleDataCenter.roleInfoData.roleResBean.diamond >= buyPrice)
        {
            if (IsShowSecondConfirm)
            {
                confirmCompoundBeastSoulPanel.OnOpenPanel(buyPrice, selecedItemCtrl.soulData);
            }
            else
            {//直接合成
                isCompound = true;
                FlagCGMessage.CG_Compose_Flag(selecedItemCtrl.soulData.svrData.id, true);
            }
        }
        else
        {
			UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", new object[] { 0, EItemType.Diamond });
        }
        CalculateSelectItem(true);
    }

    public void OnRightSoulItemClicked(UIIconCtrl ctrl)
    {
        // Blank preview or slot icons carry no user data, so their clicks are ignored.
        if (ctrl.userDataArray == null)
            return;

        CompoundBeastStuffCtrl stuffCtrl = ctrl.GetComponent<CompoundBeastStuffCtrl>();
        // A gray material slot opens where to get that soul. A filled slot or the preview opens
        // the soul's details.
        if (stuffCtrl != null && stuffCtrl.isEmpty)
        {
			UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", new object[] { ctrl.userDataArray[0], EItemType.flag });
        }
        else
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("BeastSoulDetailPanel", ctrl.userDataArray);
        }
    }

    /// <summary>
    /// Predicts which soul to reselect after the combine. A count divisible by 3 means this combine
    /// uses up the last copies: a count of 3 leaves 0, so the next level (ID + 1) is selected,
    /// while 4 leaves 1 and the same soul stays. A purchase always moves on to the next level.
    /// </summary>
    private void CalculateSelectItem(bool isBuy)
    {
        BeastSoulData soulData = selecedItemCtrl.soulData;
        if (soulData.svrData.count % 3 == 0 || isBuy)
        {
            selectedSoulId = soulData.tmpl.ID + 1;
        }
        else
        {
            selectedSoulId = soulData.tmpl.ID;
        }
        compoundedSoulID = soulData.tmpl.ID + 1;
    }

    private void PlayCompoundAnimation()
    {
        for (int i = 0; i < compondStuffArray.Length; i++)
        {
            compondStuffArray[i].PlayAnimation();
        }
        nextLvSoulEffect.Play(0.5f, OnCompoundAnimationFinished);
        // The mask blocks input until OnCompoundAnimationFinished removes it.
        rejectInputMask.SetActive(true);
    }

    public void OnCompoundAnimationFinished()
    {
        rejectInputMask.SetActive(false);
        // Shows the new soul's details once, then clears the ID so a later animation does not
        // reopen them.
        if (compoundedSoulID > 0)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("BeastSoulDetailPanel", new object[] { compoundedSoulID });
            compoundedSoulID = 0;
        }
    }
}
