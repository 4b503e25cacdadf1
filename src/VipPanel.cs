/*
 * VIP privileges panel that lets the player browse levels 0 to maxLv. Opening reads maxLv,
 * registers SetData for shop-buy data and calls it once right away; SetData refreshes the score
 * control and jumps to the player's own VIP level. Previous and next buttons and swipes step
 * displayingLevel and call SetVipBenefits. That method fills the privilege text, the buy or bought
 * state and the gift icon grid. Gift icons are pooled, with iconCtrlList[0] as the template for
 * clones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VipPanel : UIPanelCtrlBase
{
    public VipScoreCtrl scoreCtrl;

    public UILabel privilegeText;

    public UILabel privilegeTitle;

    public UILabel vipBuyState;

    public UILabel gifBagTitle;

    public UIGrid iconCtrlListGrid;

    public GameObject buyBtn;

    public GameObject boughtBtn;

    public GameObject prevBtn;

    public GameObject nextBtn;

    public UIScrollView scrollView;

    public GameObject scrollGo;

    public GameObject rechargeGo;

    public List<UIIconCtrl> iconCtrlList = new List<UIIconCtrl>();

    private int maxLv;

    private int displayingLevel;

    private void Awake()
    {
        // On platform types 0x1A, 0x1C and 0x1E, the clip region height becomes 270 with x, y and
        // z kept, the scroll view's parent moves to local y 0, and the recharge object is shown.
        if (Main.platformType == 0x1A || Main.platformType == 0x1C || Main.platformType == 0x1E)
        {
            Vector4 baseClipRegion = this.scrollView.panel.baseClipRegion;
            Vector4 vector2 = new Vector4(baseClipRegion.x, baseClipRegion.y, baseClipRegion.z, 270f);
            this.scrollView.panel.baseClipRegion = vector2;
            Vector3 localPosition = this.scrollView.transform.parent.transform.localPosition;
            Vector3 vector4 = new Vector3(localPosition.x, 0f, localPosition.z);
            this.scrollView.transform.parent.transform.localPosition = vector4;
            this.rechargeGo.SetActive(true);
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        this.maxLv = StaticDataCenter.GetConstVO().vip;
        this.displayingLevel = 0;
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, new DynamicDataCenter.DataReceiveDelegate(this.SetData), true);
        // The direct call fills the panel at once instead of waiting for the data callback.
        this.SetData(new object[0]);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, new DynamicDataCenter.DataReceiveDelegate(this.SetData));
    }

    public void SetData(params object[] paras)
    {
        this.scoreCtrl.SetData();
        this.SetVipBenefits(RoleDataCenter.roleInfoData.roleInfoBean.vipLv);
    }

    public void SetVipBenefits(int vipLv)
    {
        // Out-of-range levels return early and leave displayingLevel unchanged.
        if ((vipLv < 0) || (vipLv > this.maxLv))
        {
            return;
        }
        this.displayingLevel = vipLv;
        this.privilegeTitle.text = string.Format("V{0}{1}", vipLv, StormLocalization.Get("Vip_Privilege"));
        this.gifBagTitle.text = string.Format("V{0}{1}", vipLv, StormLocalization.Get("VIP_Title_welfare"));
        string str = string.Empty;
        giftTemplateVO templateVO = null;
        // Privilege templates are keyed one above the VIP level, e.g. V0 reads template 1. The
        // gift is resolved in two steps: from the item id to its useID, then to the gift template.
        VipPrivilegeTemplateVO templateVO2 = VipPrivilegeTemplateVODataCenter.GetTemplateVO(vipLv + 1, true);
        if (templateVO2 != null)
        {
            str = StormLocalization.Get(templateVO2.vipPrivilegeTypeID);
            ItemTemplateVO itemTemplateVO = StaticDataCenter.GetItemTemplateVO(templateVO2.vipGift);
            if (itemTemplateVO != null)
            {
                templateVO = giftTemplateVODataCenter.GetTemplateVO(itemTemplateVO.useID, true);
            }
        }
        this.privilegeText.text = str;
        // Stops at the first gift shop entry matching this level: entries with a positive
        // purchaseQuantity match when tmpl.vip equals the template's vipLv, and others match when
        // tmpl.vip + 1 does. Buy shows when at least one purchase remains; otherwise bought shows.
        foreach (ShopData data in ShopDataCenter.giftShopList)
        {
            if (data.tmpl.purchaseQuantity > 0)
            {
                if (templateVO2.vipLv == data.tmpl.vip)
                {
                    this.buyBtn.SetActive(data.GetCanBuyNum() > 0);
                    this.boughtBtn.SetActive(data.GetCanBuyNum() < 1);
                    break;
                }
            }
            else if (templateVO2.vipLv == (data.tmpl.vip + 1))
            {
                this.buyBtn.SetActive(data.GetCanBuyNum() > 0);
                this.boughtBtn.SetActive(data.GetCanBuyNum() < 1);
                break;
            }
        }
        // A player below the template's vipLv always sees buy rather than bought, whatever the
        // shop entry says.
        if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < templateVO2.vipLv)
        {
            this.buyBtn.SetActive(true);
            this.boughtBtn.SetActive(false);
        }
        // Ten gift slots, each row holding type, id and count; without a gift template all rows
        // stay zero and no icons show.
        int[,] numArray = new int[10, 3];
        if (templateVO != null)
        {
            numArray[0, 0] = templateVO.itmeType1;
            numArray[0, 1] = templateVO.itmeID1;
            numArray[0, 2] = templateVO.number1;
            numArray[1, 0] = templateVO.itmeType2;
            numArray[1, 1] = templateVO.itmeID2;
            numArray[1, 2] = templateVO.number2;
            numArray[2, 0] = templateVO.itmeType3;
            numArray[2, 1] = templateVO.itmeID3;
            numArray[2, 2] = templateVO.number3;
            numArray[3, 0] = templateVO.itmeType4;
            numArray[3, 1] = templateVO.itmeID4;
            numArray[3, 2] = templateVO.number4;
            numArray[4, 0] = templateVO.itmeType5;
            numArray[4, 1] = templateVO.itmeID5;
            numArray[4, 2] = templateVO.number5;
            numArray[5, 0] = templateVO.itmeType6;
            numArray[5, 1] = templateVO.itmeID6;
            numArray[5, 2] = templateVO.number6;
            numArray[6, 0] = templateVO.itmeType7;
            numArray[6, 1] = templateVO.itmeID7;
            numArray[6, 2] = templateVO.number7;
            numArray[7, 0] = templateVO.itmeType8;
            numArray[7, 1] = templateVO.itmeID8;
            numArray[7, 2] = templateVO.number8;
            numArray[8, 0] = templateVO.itmeType9;
            numArray[8, 1] = templateVO.itmeID9;
            numArray[8, 2] = templateVO.number9;
            numArray[9, 0] = templateVO.itmeType10;
            numArray[9, 1] = templateVO.itmeID10;
            numArray[9, 2] = templateVO.number10;
        }
        int num = 0;
        // Only slots with a positive count are shown, and they are packed together, e.g. if slots
        // 1 and 4 have counts, they fill icons 0 and 1.
        for (int i = 0; i < 10; i++)
        {
            if (numArray[i, 2] > 0)
            {
                num++;
            }
        }
        int num3 = num - this.iconCtrlList.Count;
        for (int j = 0; j < num3; j++)
        {
            // Clones copy iconCtrlList[0], so the list needs at least one entry.
            UIIconCtrl uIIconCtrl = UnityEngine.Object.Instantiate<UIIconCtrl>(this.iconCtrlList[0]);
            uIIconCtrl.transform.parent = this.iconCtrlListGrid.transform;
            uIIconCtrl.name = "IconCtrl" + (this.iconCtrlList.Count + 1);
            uIIconCtrl.transform.localScale = Vector3.one;
            this.iconCtrlList.Add(uIIconCtrl);
        }
        int num5 = 0;
        int index = 0;
        while (num5 < 10)
        {
            if (numArray[num5, 2] > 0)
            {
                this.iconCtrlList[index].gameObject.SetActive(true);
                // Arguments go in the order id, type, count.
                this.iconCtrlList[index].SetInfo(numArray[num5, 1], numArray[num5, 0], numArray[num5, 2], null);
                index++;
            }
            num5++;
        }
        // Icons from index num onward belong to no slot and are hidden.
        for (int k = num; k < this.iconCtrlList.Count; k++)
        {
            this.iconCtrlList[k].gameObject.SetActive(false);
        }
        this.iconCtrlListGrid.Reposition();
        // Previous shows only above level 0 and next only below maxLv.
        this.prevBtn.SetActive(this.displayingLevel > 0);
        this.nextBtn.SetActive(this.displayingLevel < this.maxLv);
        this.scrollView.ResetPosition();
    }

    public void OnRechargeBtnClicked()
    {
        // While function 7 is not open, its click tip is shown instead of recharging.
        if (!RoleDataCenter.IsFunctionOpened(7))
        {
            NewFunctionTemplateVO templateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(7, true);
            MUtils.ShowNotice(StormLocalization.Get(templateVO.clickTips), null, null);
        }
        else
        {
            BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
            // The external SDK's Pay is used only when a platform controller exists and the
            // platform type is 0x1A, 0x1C or 0x1E; otherwise the in-game recharge panel opens.
            if ((currentPlatformController != null) && ((Main.platformType == 0x1A) || (Main.platformType == 0x1C) || (Main.platformType == 0x1E)))
            {
                EFUNFUNGameSDK.Pay();
            }
            else
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel, new object[0]);
            }
        }
    }

    public void OnBuyBtnClicked()
    {
        // With function 0x1c open, TotalShop opens with the argument 2; otherwise its click tip
        // shows if the template exists.
        if (RoleDataCenter.IsFunctionOpened(0x1c))
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("TotalShop", new object[] { 2 });
        }
        else
        {
            NewFunctionTemplateVO templateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(0x1c, true);
            if (templateVO != null)
            {
                UIPopTipsManager.PopText(StormLocalization.Get(templateVO.clickTips), true, "ffffff");
            }
        }
    }

    public void OnPreBtnCliced()
    {
        // Guards keep displayingLevel within 0 to maxLv; SetVipBenefits checks the range again.
        if (this.displayingLevel != 0)
        {
            this.displayingLevel--;
            this.SetVipBenefits(this.displayingLevel);
        }
    }

    public void OnNextBtnCliced()
    {
        if (this.displayingLevel != this.maxLv)
        {
            this.displayingLevel++;
            this.SetVipBenefits(this.displayingLevel);
        }
    }

    /// <summary>
    /// A swipe left goes to the next level and a swipe right to the previous one.
    /// </summary>
    public void OnSlide(EmSlideDirection direction)
    {
        switch (direction)
        {
            case EmSlideDirection.left:
                this.OnNextBtnCliced();
                break;

            case EmSlideDirection.right:
                this.OnPreBtnCliced();
                break;
        }
    }
}
