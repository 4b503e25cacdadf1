/*
 * Shows a panel for buying and using one item whose id is passed in when the panel opens. _OnOpen
 * stores the item id and the strength/energy flag. It then registers SetData for player
 * strength/energy updates and bag-slot updates, and OnShopUpdate for shop purchases. _OnClose
 * removes those same three callbacks. SetData fills the title, icon, description, owned count,
 * price and VIP buy-count line from the item template and the shop record. The buy button buys one
 * unit through the cached shop record. The use button either opens the item's configured panel,
 * uses a single item directly or opens the batch-use panel.
 */
using UnityEngine;
using System;
using FengBao.uinet;

public class StrengthEnergyBuyPanel : UIPanelCtrlBase
{
    /// <summary>
    /// 体力物品
    /// </summary>
    public const int STRENGTH_ITEM_ID = 5;

    /// <summary>
    /// 精力物品
    /// </summary>
    public const int ENERY_ITEM_ID = 6;


    //-------------------功能接口区---------
    public UILabel lableTitle;

    public UILabel labelTip;

    public UILabel labelVip;

    public UIVIPCtrl vipCtrl;

    public VipPrivilegeTipCtrl privilegeTipCtrl;

    public UILabel labelPrice;

    public UILabel labelItemCount;

    public UIIconCtrl itemIcon;

    private int itemId;

    ShopData shopData;

    /// <summary>
    /// true为体力，false为精力
    /// </summary>
    private bool isEnergyOrStrength;

    /// <summary>
    /// 面板初始化
    /// </summary>
    /// <param name="obj"></param>
    protected override void _OnOpen(params object[] obj)
    {
        // An empty argument array only logs an error. No callbacks are registered, and itemId
        // keeps whatever value it had before.
        if (obj.Length == 0)
        {
            Debug.LogError("There is no params for StrengthEnergyBuyPanel");
            return;
        }
        else
        {
            //第一个参数是道具id
            itemId = (int)obj[0];
            // Defaults to the strength case when no second argument is given. obj[0] must be a
            // boxed int and obj[1] a boxed bool, or the casts throw InvalidCastException.
            isEnergyOrStrength = true;
            if (obj.Length > 1)
            {
                //第二个参数，true为体力,false为精力
                isEnergyOrStrength = (bool)obj[1];
            }
            //体力精力用一个物品取json模板
            DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, SetData, true);
            //背包中需要使用物品
            DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, SetData, true);
            //购买物品需要相应
            DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, OnShopUpdate, true);

        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    protected override void _OnClose()
    {
        // Uses the same data types and delegates that _OnOpen registered, so each registration
        // made on open is removed here.
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, SetData);
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, SetData);
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, OnShopUpdate);
    }

    /// <summary>
    /// 设置界面数据
    /// </summary>
    /// <param name="paras"></param>
    public void SetData(params object[] paras)
    {
        // Returns without touching the UI if the template or the shop record is missing. When the
        // shop record is missing, shopData is left null, which also makes OnBuyBtnClicked and
        // OnShopUpdate do nothing.
        ItemTemplateVO tmpl = StaticDataCenter.GetItemTemplateVO(itemId);
        if (tmpl == null)
        {
            return;
        }
        shopData = ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, itemId);
        if (shopData == null)
        {
            return;
        }
        // The price shown is for a single unit, matching the quantity that OnBuyBtnClicked buys.
        int needDR = shopData.GetPrice(1);
        //还能购买的次数
        int buyNum = shopData.GetCanBuyNum();

        string name = StormLocalization.Get("id_item_buy_item");
        string des = StormLocalization.Get(shopData.tmpl.buyDescribe);

        lableTitle.text = name;
        RefreshVip();
        itemIcon.SetInfo(MUtils.GetItemQualityColor(tmpl.trait) + StormLocalization.Get(tmpl.nameID), 0, tmpl.piture, tmpl.trait, tmpl.uppicture, null, false, false, -1);
        labelTip.text = des;
        string color = string.Empty;
      
        //拥有的数量
        int ownNum = BagDataCenter.GetItemNumByID(itemId);
        // The owned count is wrapped in color markup. A count of 3 becomes "[ffd535]3[-]", while
        // zero or any lower value is shown as a red "0".
        if (ownNum > 0)
        {
            color = string.Format("[ffd535]{0}[-]", ownNum);
        }
        else
        {
            color = "[ff0000]0[-]";
        }

        labelItemCount.text = string.Format(StormLocalization.Get("Id_General_OwnCount2"), color);

        labelPrice.text = needDR.ToString();

    }

    /// <summary>
    /// 购买按钮响应
    /// </summary>
    public void OnBuyBtnClicked()
    {
        // Buys one unit through the record cached by the latest SetData. Nothing happens until
        // SetData has found a shop record.
        if (shopData != null)
        {
            shopData.Buy(1);
        }
    }

    /// <summary>
    /// 道具使用按钮,
    /// 本道具可以自动使用，不需要打开任何面板，直接跳为打开面板,
    /// 如果道具为需要打开的面板
    /// </summary>
    public void OnUseBtnClicked()
    {
        // A missing bag entry and a zero count both show the same insufficient-item tip, and the
        // panel stays open in both cases.
        ItemDataInfo itemInfo = BagDataCenter.GetItemByID(itemId);
        if (itemInfo != null)
        {
            int num = BagDataCenter.GetItemNumByID(itemId);
            if (num > 0)
            {
                //物品使用面板不为空
                if (!string.IsNullOrEmpty(itemInfo.itemTemplateVO.usePanel))
                {
                    //判断功能是否开启
                    if (RoleDataCenter.IsFunctionOpened(itemInfo.itemTemplateVO.usePanelID))
                    {                        
                        // usePanel holds either "name" or "name,index". For example, "PanelA,2"
                        // opens PanelA with index 2. Without a second part, panelIndex stays -1
                        // and the panel opens without an index; -1 is also the fallback passed to
                        // MUtils.PraseInt.
                        string[] panelNameAndIndex = itemInfo.itemTemplateVO.usePanel.Split(',');
                        string panelName = panelNameAndIndex[0];
                        int panelIndex = -1;
                        if (panelNameAndIndex.Length > 1)
                        {
                            panelIndex = MUtils.PraseInt(panelNameAndIndex[1], -1);
                        }
                        if (panelIndex == -1)
                        {
                            UIPanelManagerMainCity.GetInstance().OpenPanel(panelName);
                        }
                        else
                        {
                            UIPanelManagerMainCity.GetInstance().OpenPanel(panelName, panelIndex);
                        }

                    }
                    else
                    {
                        UIPopTipsManager.PopText(StormLocalization.Get("BagItemFunctionOpen"), true, "ffffff");
                    }
                    // The panel closes after this branch even when the function is not opened and
                    // only the tip was shown.
                    CloseClick();
                }
                //支持使用(num==1)：直接发消息，使用消耗品
                //批量使用(num>1):调用批量使用面板
                //两个条件有一个成立 就不再判断后面的条件
                else if (num == 1)
                {
                    //当前只有第一个槽中可以使用
                    BagInfoCGMessage.CG_UseItem_BagInfo(itemInfo.itemBagInfo.key, 1, true);
                    CloseClick();
                }
                else
                {
                    // With more than one item, the batch-use panel receives the whole ItemDataInfo
                    // and this panel closes.
                    UIPanelManagerMainCity.GetInstance().OpenPanel("BagBatchUse", itemInfo);
                    CloseClick();
                }
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientItem"), true, "ffffff");
            }
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientItem"), true, "ffffff");
        }

    }

    /// <summary>
    /// 收到背包更新后刷新数量
    /// </summary>
    private void OnBagUpdated(params object[] objs)
    {
        labelItemCount.text = string.Format(StormLocalization.Get("Id_General_OwnCount"), BagDataCenter.GetItemNumByID(itemId));
    }

    /// <summary>
    /// 购买后更新vip购买次数
    /// </summary>
    public void OnShopUpdate(params object[] objs)
    {
        // RefreshVip reads shopData, so shop updates that arrive before SetData has found a record
        // are ignored.
        if (shopData != null)
        {
            RefreshVip();
        }
    }

    private void RefreshVip()
    {
        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        // A missing mallInfo counts as zero purchases. The line shows the limit minus the
        // purchases made, so a limit of 10 with 3 bought shows 7 of 10.
        int buyedBum = shopData.mallInfo == null ? 0 : shopData.mallInfo.buyCount;
        vipCtrl.SetVIP(vipLv);
        // The strength/energy flag picks which VIP privilege the tip control describes. SetCtrl is
        // called after the privilege is assigned.
        if (isEnergyOrStrength)
        {
            privilegeTipCtrl.vipPrivilege = EmVipPriVilege.StrengthEnergyBuyTimes;
        }
        else
        {
            privilegeTipCtrl.vipPrivilege = EmVipPriVilege.WorldOutItemBuyTimes;
        }
        privilegeTipCtrl.SetCtrl();
        labelVip.text = string.Format(StormLocalization.Get("id_item_vip_buytime"),shopData.GetLimitBuyNum()-buyedBum,shopData.GetLimitBuyNum());
        labelVip.gameObject.SetActive(!FunctionOpenMgr.hideInReview);
    }
}
