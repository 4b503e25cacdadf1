/*
 * Runs the mystery shop panel: six shop slots, the hero soul balance, refresh counts and the
 * button that refreshes the stock. On open it registers four DynamicDataCenter callbacks and sends
 * a show request. The show reply fills refresh counts and the cooldown timer, the list reply
 * rebuilds the slot data, and a buy reply marks the bought slot. _OnClose removes the same four
 * callbacks. The refresh button chooses between a free refresh, an order item and diamonds, and
 * may ask once for confirmation before spending diamonds.
 */
using SG;
using System.Collections.Generic;
using UnityEngine;
using PelsaVia_StaticData;

public class UIMysteryShopPanel : UIPanelCtrlBase
{
	/// <summary>
	/// Rebuilt from each list reply; its order matches itemGridList slot by slot.
	/// </summary>
	private List<MysteryShopItem> itemList = new List<MysteryShopItem>();

    public UILabel herosoulLabel;
    public UILabel tadayrfresh;
    public UILabel freerefresh;
    public UILabel refreshNumLabel;
    public UILabel vipDesc;
    public VipPrivilegeTipCtrl vipPrivilegeCtrl;
    public UICountDownTimer countDownTimer;
    public const int heroSoulId = 15;
    public UIImageCtrl heroSoulIcon;

    public GameObject refreshBtn;
    public GameObject refreshOrderBtn;
    public GameObject refreshGoldBtn;

    public GameObject itemGrid;
    public GameObject itemPerfab;

    private int freeRefreshTime;
    private int refreshTime;

    /// <summary>
    /// Static, so once the diamond confirmation has been shown it is skipped for the rest of the
    /// process, across panel openings.
    /// </summary>
    private static bool isPromptRefreshGold = false;

    public List<UIMysteryShopItem> itemGridList;

    /// <summary>
    /// Two shop entries match when both are MysteryShopItem with the same shopId; anything else,
    /// including null, is unequal.
    /// </summary>
    public bool IsShopItemDataEquel(object leftObj,object rightObj)
    {
        MysteryShopItem left = leftObj as MysteryShopItem;
        MysteryShopItem right = rightObj as MysteryShopItem;
        if (left == null || right == null)
            return false;
        if (left.info.shopId == right.info.shopId)
            return true;
        return false;
    }



	override protected void _OnOpen(params object[] obj)
	{
        base._OnOpen(obj);
        coinTemplateVO coin = coinTemplateVODataCenter.GetTemplateVO(heroSoulId);
        heroSoulIcon.SetImage(coin.piture);
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, RefreshPlayInfo);
        DynamicDataCenter.RequestData(EmDataType.MYSTERY_SHOP_SHOW, RefreshShopShow);
        DynamicDataCenter.RequestData(EmDataType.MYSTERY_SHOP_LIST, RefreshShopList);
        DynamicDataCenter.RequestData(EmDataType.MYSTERY_SHOP_BUY, RefreshShopBuy);

        // Hidden until RefreshShopList receives data, so old slot contents are not shown while
        // waiting.
        itemGrid.SetActive(false);
        MysteryShopCGMessage.CG_Show_MysteryShop();

        if(FunctionOpenMgr.hideInReview)
        {
            vipDesc.text = string.Empty;
        }
        else
        {
            int vip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
            vipDesc.text = string.Format(StormLocalization.Get("MysteryShopVipDesc"), vip);
        }
    }

    override protected void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, RefreshPlayInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.MYSTERY_SHOP_SHOW, RefreshShopShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.MYSTERY_SHOP_LIST, RefreshShopList);
        DynamicDataCenter.RemoveCallBack(EmDataType.MYSTERY_SHOP_BUY, RefreshShopBuy);
    }

    private void RefreshPlayInfo(params object[] paras)
    {
        herosoulLabel.text = RoleDataCenter.roleInfoData.roleResBean.herosoul.ToString();
    }

    void RefreshShopShow(params object[] paras)
    {
        if(paras.Length == 0)
        {
            return;
        }

        // The first parameter is the show message; a call with no parameters does nothing.
        GC_Show_MysteryShop_Msg msg = (GC_Show_MysteryShop_Msg)paras[0];
        tadayrfresh.text = string.Format(StormLocalization.Get("MysteryShopVip"), msg.refreshTimes);

        long cdTime = msg.freecdTime;
        if (cdTime > 0)
        {
            countDownTimer.gameObject.SetActive(true);
            // The timer calls back by the method name "OnCountDownEnd" on this object, so renaming
            // that method would stop the re-request when the cooldown ends.
            countDownTimer.StartCountDown(cdTime, this.gameObject, "OnCountDownEnd", UICountDownTimer.TimerType.SystemTime);
        }
        else
        {
            countDownTimer.gameObject.SetActive(false);
        }
        refreshTime = msg.refreshTimes;
        freeRefreshTime = msg.freeRefreshTimes;
        UpdateFreeRefreshTime(freeRefreshTime);
    }

    void RefreshShopList(params object[] paras)
    {
        if (paras.Length == 0)
        {
            return;
        }
        itemGrid.SetActive(true);
        GC_MysteryShop_List_Msg msg = (GC_MysteryShop_List_Msg)paras[0];
        itemList.Clear();
        foreach (var info in msg.MysteryShopInfoList)
        {
            MysteryShopItem item = new MysteryShopItem();
            item.info = info;
            item.tmpl = MysticalShopTemplateVODataCenter.GetTemplateVO(info.shopId);
            itemList.Add(item);
        }
        RefreshGrid();
    }

    void RefreshShopBuy(params object[] paras)
    {
        if (paras.Length == 0)
        {
            return;
        }
        GC_Buy_MysteryShop_Msg msg = (GC_Buy_MysteryShop_Msg)paras[0];
        // Only a feedback of 1000 marks the item bought, and every entry with that shopId is
        // marked; other replies leave the grid as it is.
        if(msg.feedback == 1000)
        {
            foreach(var item in itemList)
            {
                if(item.info.shopId == msg.shopid)
                {
                    item.info.isBuy = 1;
                }
            }
            RefreshGrid();
        }
    }

    private void UpdateFreeRefreshTime(int time)
    {
        // Settings record 1 names the order item used for refreshing and its diamond cost.
        MysticalShopSettingTemplateVO order = MysticalShopSettingTemplateVODataCenter.GetTemplateVO(1);
        VipPrivilegeTemplateVO vip = RoleDataCenter.GetVipPrivilegeTemplateVo();
        freerefresh.text = string.Format(StormLocalization.Get("MysteryShopRefreshFree"), time, vip == null ? 0 : vip.mysticalShopFree);
        long orderNum = ShopUtil.GetItemNum((EItemType)order.itemType, order.itemID);
        refreshNumLabel.text = string.Format(StormLocalization.Get("MysteryShopRefreshOrder"), orderNum);
        vipPrivilegeCtrl.SetCtrl();

        // Button priority: free refreshes left, then owned order items, then diamonds. Example: 0
        // free and 2 orders shows the order button.
        if(time > 0)
        {
            refreshBtn.SetActive(true);
            refreshGoldBtn.SetActive(false);
            refreshOrderBtn.SetActive(false);
        }
        else if(orderNum > 0)
        {
            refreshBtn.SetActive(false);
            refreshGoldBtn.SetActive(false);
            refreshOrderBtn.SetActive(true);
        }
        else
        {
            refreshBtn.SetActive(false);
            refreshGoldBtn.SetActive(true);
            refreshOrderBtn.SetActive(false);
        }
    }

    private void RefreshGrid()
    {
        // Only a list of exactly six entries is drawn; any other count leaves the slots showing
        // their previous data. itemGridList needs at least six entries.
        if (itemList.Count != 6)
        {
            return;
        }
        for(int i = 0;i < itemList.Count; i++)
        {
            itemGridList[i].Refresh(itemList[i]);
        }
    }

    /// <summary>
    /// 购买道具按钮
    /// </summary>
    private void OnItemClick(UIMysteryShopItem itemCtrl)
    {
       
    }

    private void OnCountDownEnd()
    {
        MysteryShopCGMessage.CG_Show_MysteryShop();
    }


    /// <summary>
    /// 点击获得英雄之魂
    /// </summary>
    public void OnGetHeroSoulClick()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("RetrievePanel");
    }

    public void OnRefreshBtnClick()
    {
        MysticalShopSettingTemplateVO order = MysticalShopSettingTemplateVODataCenter.GetTemplateVO(1);
        long orderNum = ShopUtil.GetItemNum((EItemType)order.itemType, order.itemID);
        // Checks run in order: no refreshes of either kind left, then too few diamonds when
        // neither a free nor an order refresh applies, then the one-time confirmation. Any case
        // that passes all three sends the request directly.
        if (refreshTime <= 0 && freeRefreshTime <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("MysteryShop_Prompt_VIP"), true, "ffffff");
            return;
        }
        if(orderNum<=0 && freeRefreshTime <= 0 && RoleDataCenter.roleInfoData.roleResBean.diamond<order.goldConsumption)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
            return;
        }
        if (orderNum <= 0 && freeRefreshTime <= 0 && !isPromptRefreshGold)
        {
            // The flag is set before the answer, so cancelling still counts as having been asked.
            isPromptRefreshGold = true;
            MUtils.ShowNotice(StormLocalization.Get("Mystery_shop_refresh_gold"), delegate { MysteryShopCGMessage.CG_Refresh_MysteryShop(); },null);
            return;
        }
        MysteryShopCGMessage.CG_Refresh_MysteryShop();
    }

}
