/*
 * Drives the treasure-draw screen, which has two views: a broadcast log and a detail pane.
 * selectedIndex chooses between them, and -1 shows the log. On open it registers
 * UpdateTreasureInfo with DynamicDataCenter for three data types. Each callback pairs the server
 * lottery list with templates, sorts it, fills the item controls in order and re-applies the
 * current selection. Selecting a control fills the detail pane with costs and free-draw state, and
 * Update counts down the free cooldown. The draw buttons send CG_Lottery only after
 * IsConsumeEnough passes, and closing removes the callbacks and resets selection and cooldown
 * state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TreasureUIpanel : UIPanelCtrlBase
{
    /// <summary>
    /// Index into treasureItemCollection of the entry shown in the detail pane, or -1 for the log
    /// view. It survives data refreshes so UpdateTreasureInfo can re-select the same slot.
    /// </summary>
    public int selectedIndex = -1;

    #region Const
    /// <summary>
    /// Compared against treasureTempVO.freeType. Type 1 grants a daily count of free single draws
    /// once freeCdTime is zero or below. Type 2 makes the single draw free whenever freeCdTime is
    /// zero or below.
    /// </summary>
    public const int FREE_TYPE_DAILY_FREE = 1; // 每日免费
    public const int FREE_TYPE_CD_FREE = 2; // CD免费
    #endregion

    #region internal
    /// <summary>
    /// Assigned in Start, so it refers to the most recently started panel.
    /// </summary>
    public static TreasureUIpanel Instance;
    public GameObject prefabLogItem;
    public TreasureLogPanel treasureLogPanel;
    public TreasurePreviewUIPanel previewPanel;
    /// <summary>
    /// Item controls in scene order. Start numbers them 0..n-1, and that number is what
    /// selectedIndex refers to.
    /// </summary>
    public List<TreasureItemCtrl> treasureItemCollection;

    public GameObject objTreasureLogInfo;

    public GameObject objDetailTreasureInfo;
    public UIButton btnPlayOneTimes;
    public UIButton btnPlayTenTimes;
    public UILabel lblConsumeOneInfo;
    public GameObject objConOneGoldIcon;
    public UIImageCtrl objConOneItemIcon;
    public GameObject objFreeLabel;

    public UILabel lblConsumeTenInfo;
    public GameObject objConTenGoldIcon;
    public UIImageCtrl objConTenItemIcon;

    public UILabel lblConsumeCD;
    public GameObject objConsumeCD;

    public UILabel lblTodayFreeTimes;
    public GameObject objTodayFreeTimes;

    public UILabel lblCurTreasureItemNum;
    public UIImageCtrl imgCurTreasureItem;
    public GameObject objCurTreasureItemNum;

    #endregion

    #region private
    private TreasureItemCtrl curSlectedTreasureItem;
    /// <summary>
    /// Bag count of the selected entry's cost item, set when details are shown. The single-draw
    /// check in IsConsumeEnough reads this cached value.
    /// </summary>
    private int treasureItemCount = 0;
    private List <TreasureItemData > dataList;
    private TreasureItemData treasureItemData;// 当前详细的数据
    /// <summary>
    /// Remaining free cooldown in milliseconds. Update only counts down while it is above zero, and
    /// -1 marks it as stopped.
    /// </summary>
    private long freeCDTime = -1;// 免费探宝cd时间
    #endregion


    void Start()
    {
        Instance = this;

        // Numbering each control by its list position lets SlectedTreasureItem turn a clicked
        // control back into selectedIndex.
        int i=0;
        foreach (var item in treasureItemCollection)
        {
            item.itemIndex = i;
            i++;
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        treasureLogPanel.ShowTreasureLogList(null);
        // A broadcast message passed in is shown directly. In that branch neither the log request
        // nor the data-center registration happens here.
        if (null != obj && obj.Length > 0 )
        {
            // 从buff过来时探宝日志消息，不要再去请求消息
            this.OnTreasureLogReceived(obj[0] as GC_Get_Lottery_BroadCast_Msg);
        }
        else
        {
            // Requests the log broadcast and registers for treasure, slot item and player data.
            // Replies come back through OnTreasureLogReceived and UpdateTreasureInfo.
            LotteryCGMessage.CG_Get_Lottery_BroadCast(true);
            this.RequestDataFromDataCenter(true);
        }
        // 选中的id不是-1，不显示探宝日志
        if ( null != curSlectedTreasureItem )
        {
            treasureLogPanel.gameObject.SetActive(false);
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        // Unregistering stops data-center updates from rebuilding a closed panel, and it pairs
        // with the registration in _OnOpen.
        this.RequestDataFromDataCenter(false);
        CleaData();
    }

    private void CleaData()
    {
        treasureItemData = null;
        
        // Refreshes the shown entry's cooldown info before the selection is dropped. The checks
        // cover a null control or missing data.
        if (selectedIndex != -1 && treasureItemCollection[selectedIndex] != null && treasureItemCollection[selectedIndex].treasureItemData != null)
        {
            TreasureDataCenter.UpdateTreasureCDInfo(treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.id);
        }

        if (curSlectedTreasureItem != null)
        {
            curSlectedTreasureItem.SetSelectedState(false);
        }
        
        // Clearing selection and cooldown makes Update idle and makes the next open start from the
        // log view.
        curSlectedTreasureItem = null;
        freeCDTime = -1;
        treasureItemCount = 0;

        this.selectedIndex = -1; // 重置为显示探宝日志状态

        treasureLogPanel.treasureLogItemList.Stop();
    }
    
    public void OnTreasureLogReceived(GC_Get_Lottery_BroadCast_Msg msg)
    {
        // Sorts the received list in place, newest first, before handing it to the log panel.
        msg.lotteryMsgList.Sort(SortTreasureLogByTime);
        treasureLogPanel.ShowTreasureLogList(msg.lotteryMsgList);
    }

    // msgTime降序
    private static int SortTreasureLogByTime(LotteryBroadCastInfo beanA, LotteryBroadCastInfo beanB)
    {
        // Negating CompareTo reverses ascending order. For times 5 and 9, CompareTo is negative
        // and the negation positive, so 9 sorts ahead of 5.
        return -1 * beanA.msgTime.CompareTo(beanB.msgTime);
    }
    void Update()
    {
        // Counts down only while the panel is visible, a cooldown is pending and an entry is
        // selected.
        if (this.gameObject.activeInHierarchy && freeCDTime > 0 && selectedIndex != -1)
        {
            if (treasureItemCollection[selectedIndex] != null && treasureItemCollection[selectedIndex].treasureItemData != null)
            {
                // Seconds since the data center last refreshed this entry, measured with
                // realtimeSinceStartup.
                float cacheTime = Time.realtimeSinceStartup - TreasureDataCenter.lastUpdateTreasureDataTimeLst[treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.id];
                // Remaining time is recomputed every frame from the stored freeCdTime rather than
                // decremented. The cast truncates to whole seconds first, so freeCdTime 65000 with
                // 5.7 s elapsed gives 65000 - 5*1000 = 60000 ms.
                freeCDTime = this.treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.freeCdTime - (long)cacheTime * 1000;

                this.lblConsumeCD.text = MUtils.GetTimeString( freeCDTime / 1000);

                // Once the cooldown has run out, the entry's cooldown info is refreshed and
                // freeCDTime becomes -1, which ends the countdown until details are shown again.
                if (freeCDTime < 0 )
                {
                    TreasureDataCenter.UpdateTreasureCDInfo(treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.id);
                    freeCDTime = -1;
                }
            }            
        }
    }

    #region 请求数据，获取数据
    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            // The same callback serves all three types, so a change to treasure, slot item or
            // player data each triggers a full rebuild of list and details.
            DynamicDataCenter.RequestData(EmDataType.TREASURE_INFO, this.UpdateTreasureInfo);
            DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, this.UpdateTreasureInfo);
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, this.UpdateTreasureInfo);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.TREASURE_INFO, this.UpdateTreasureInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, this.UpdateTreasureInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, this.UpdateTreasureInfo);
        }
    }

    /// <summary>
    /// 更新探宝数据条目
    /// </summary>
    /// <param name="objs"></param>
    private void UpdateTreasureInfo(params object[] objs)
    {
        /// 合并数据
        dataList = new List<TreasureItemData>();
        // Without server data the method only sends a lottery info request and leaves the controls
        // unchanged.
        if (TreasureDataCenter.GetTreasureServerData() == null)
        {
            LotteryCGMessage.CG_Show_Lottery(true);
            return;
        }

        List<LotteryInfo> list = TreasureDataCenter.GetTreasureServerData().lotteryList;

        if (null != list)
        {
            // Each server entry is paired with its template by id.
            foreach (LotteryInfo info in list)
            {
                TreasureItemData itemData = new TreasureItemData();
                itemData.treasureInfo = info;
                itemData.treasureTempVO = LotteryTemplateVODataCenter.GetTemplateVO(info.id);

                this.dataList.Add(itemData);
            }
        }
         

        // 排序
        this.Rank(ref dataList);

        // Fills controls in order; controls beyond the number of entries in dataList are skipped.
        int i = 0;
        foreach (TreasureItemCtrl treasureItem in treasureItemCollection)
        {
            if (i >= dataList.Count)
            {
                break;
            }
            treasureItem.SetInfo(dataList[i]);
            treasureItem.SetClickInfo(this.gameObject, "SlectedTreasureItem");
            treasureItem.SetCDShowState(false);
            i++;
        }
        // Re-applies selectedIndex so a refresh keeps the current view. -1 stays on the log;
        // otherwise the same slot's details are redrawn with the new data.
        if (dataList.Count != 0)
        {
            this.SlectedTreasureDataItem(selectedIndex);
        }
    }

    private void Rank(ref List<TreasureItemData> dataList)
    {
        // An empty list returns early, because the sort range would otherwise be 0 to -1.
        if (null == dataList || dataList.Count == 0)
        {
            return;
        }

        // Sorts in place over the whole list, with the ordering MUtils.QuickSort applies to
        // TreasureItemData.
        MUtils.QuickSort<TreasureItemData>(dataList,0,dataList.Count -1);
    }
    #endregion



    /// <summary>
    /// 设置探宝条目选中，显示探宝的详细信息及奖励预览
    /// </summary>
    /// <param name="data"></param>
    private void SlectedTreasureDataItem(int dataIndex)
    {
        // dataIndex must be -1 or a valid index into treasureItemCollection.
        selectedIndex = dataIndex ;

        if (selectedIndex != -1)
        {
            objTreasureLogInfo.SetActive(false);
            objDetailTreasureInfo.SetActive(true);
            // SlectedTreasureItem sets selectedIndex again from the control's itemIndex.
            this.SlectedTreasureItem(treasureItemCollection[selectedIndex]);
        }
        else
        {
            objTreasureLogInfo.SetActive(true);
            objDetailTreasureInfo.SetActive(false);
        }
    }

    /// <summary>
    /// /// 设置探宝条目选中，显示探宝的详细信息及奖励预览
    /// </summary>
    /// <param name="data"></param>
    private void SlectedTreasureItem(TreasureItemCtrl data)
    {
        if (data == null)
        {
            return;
        }

        // Any selection turns on the cooldown display of every control. UpdateTreasureInfo turns
        // it off for filled controls before re-selecting.
        foreach (TreasureItemCtrl treasureItem in treasureItemCollection)
        {
            treasureItem.SetCDShowState(true);
        }

        objDetailTreasureInfo.SetActive(true);
        objTreasureLogInfo.SetActive(false);
        // Comparing with the previous control lets a repeated selection keep its selected state
        // instead of clearing it.
        bool isSame = (data == curSlectedTreasureItem);
        selectedIndex = data.itemIndex;
        // Refreshes this entry's cooldown info before its details are read.
        TreasureDataCenter.UpdateTreasureCDInfo(data.treasureItemData.treasureInfo.id);

        if (curSlectedTreasureItem != null)
        {
            if (!isSame)
            {
                curSlectedTreasureItem.SetSelectedState(false);
            }            
        }
        

        curSlectedTreasureItem = data ;
        
        if ( ! isSame)
        {
            curSlectedTreasureItem.SetSelectedState(true);
        }

        this.ShowTreasureItemDetailData(data.treasureItemData);
    }

    /// <summary>
    /// 显示选中的探宝条目的详细数据，准备相应的数据，然后调用显示处的函数显示到UI界面
    /// </summary>
    /// <param name="data"></param>
    private void ShowTreasureItemDetailData(TreasureItemData itemData)
    {
        // Cost widgets are first reset to gold prices. The free-draw rules and then the bag item
        // count override them in that order, so later sections win.
        this.treasureItemData = itemData;
        /// -----------------------------------*****-----------------------lbl1
        objConOneGoldIcon.SetActive(true);
        objConOneItemIcon.gameObject.SetActive(false);
        objFreeLabel.SetActive(false);
        lblConsumeOneInfo.gameObject.SetActive(true);
        lblConsumeOneInfo.text = treasureItemData.treasureTempVO.oneNum.ToString();

        previewPanel.RefreshPreviewHeroData(treasureItemData.treasureTempVO.ID);

        /// ------------------------------*****-----------------------lbl2
        objConTenGoldIcon.SetActive(true);
        objConTenItemIcon.gameObject.SetActive(false);
        lblConsumeTenInfo.text = treasureItemData.treasureTempVO.tenNum.ToString();

        /// ------------------------------*****-----------------------lbl3
        this.freeCDTime = treasureItemData.treasureInfo.freeCdTime;
        bool isFree = false;
        // For daily-free entries past the cooldown, leftTimes decides the single cost. With
        // leftTimes 2 and freeNum 3 the label reads 2/3 and the free label replaces the gold
        // price, while leftTimes 0 shows the gold price again.
        if (treasureItemCollection[selectedIndex].treasureItemData.treasureTempVO.freeType == FREE_TYPE_DAILY_FREE) // 判断是否是免费探宝
        {
            if (treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.freeCdTime <= 0) // 判断是否达到正式免费的时间
            {
                // 每日免费
                this.objTodayFreeTimes.SetActive(true);
                objConsumeCD.SetActive(false);
                this.objConOneGoldIcon.SetActive(treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.leftTimes == 0);
                this.lblConsumeOneInfo.gameObject.SetActive(treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.leftTimes == 0);
                this.objFreeLabel.SetActive(treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.leftTimes > 0);
                lblTodayFreeTimes.text = string.Format("{0}/{1}", treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.leftTimes, treasureItemCollection[selectedIndex].treasureItemData.treasureTempVO.freeNum);
                isFree = (treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.leftTimes > 0);
            }
            else
            {
                // While the daily cooldown runs, the countdown label replaces the free counter.
                this.objTodayFreeTimes.SetActive(false);
                objConsumeCD.SetActive(true);
            }
        }
        else if (treasureItemCollection[selectedIndex].treasureItemData.treasureTempVO.freeType == FREE_TYPE_CD_FREE) // CD免费
        {
            // CD-free entries are free exactly when freeCdTime is zero or below.
            if (treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.freeCdTime <= 0) // 倒计时到0显示免费
            {
                isFree = true;
                this.objConOneGoldIcon.SetActive(false);
                this.objFreeLabel.SetActive(true);
                this.objConsumeCD.SetActive(false);
                this.objTodayFreeTimes.SetActive(false);
            }
            else
            {
                this.objTodayFreeTimes.SetActive(false);
                objConsumeCD.SetActive(true);
            }
        }

        /// ------------------------------*****-----------------------图标&&lbl4
        ItemTemplateVO itemTempVO = ItemTemplateVODataCenter.GetTemplateVO(treasureItemData.treasureTempVO.itemID);
        this.objCurTreasureItemNum.SetActive(false);
        // Without a template for the cost item, only an error is logged and the gold prices stay.
        if (null != itemTempVO)
        {
            // lbl
            treasureItemCount = BagDataCenter.GetItemNumByID(itemTempVO.itmeID);
            this.objCurTreasureItemNum.SetActive(true);
            imgCurTreasureItem.SetImage(itemTempVO.piture);
            lblCurTreasureItemNum.text = treasureItemCount.ToString();

            /// ---------------------------------------
            /// 判定gold icon和icon是否显示
            if (treasureItemCount >= treasureItemData.treasureTempVO.itemTenNum || treasureItemData.treasureTempVO.isDiamond == 0)
            {
                // The ten-draw cost switches to the item when the bag holds enough, or when
                // isDiamond is 0 and no diamond price applies. For itemTenNum 10 and 12 in the
                // bag, it shows the item icon and 10.
                objConTenGoldIcon.SetActive(false);
                objConTenItemIcon.gameObject.SetActive(true);
                objConTenItemIcon.SetImage(itemTempVO.piture);
                lblConsumeTenInfo.text = treasureItemData.treasureTempVO.itemTenNum.ToString();

            }
            if (treasureItemCount >= treasureItemData.treasureTempVO.itemNum || treasureItemData.treasureTempVO.isDiamond == 0)
            {
                // A free single draw keeps its free label, so the item price appears only when the
                // draw costs something.
                if (!isFree)
                {
                    objConOneGoldIcon.SetActive(false);
                    objConOneItemIcon.gameObject.SetActive(true);
                    lblConsumeOneInfo.gameObject.SetActive(true);
                    objConOneItemIcon.SetImage(itemTempVO.piture);
                    lblConsumeOneInfo.text = treasureItemData.treasureTempVO.itemNum.ToString();
                }
            }
        }
        else
        {
            UnityEngine.Debug.LogError("探宝消耗的道具不存在，id=" + treasureItemData.treasureTempVO.itemID);
        }
        // Final decision on the single-cost label, regardless of the branches above: hidden when
        // the draw is free, shown otherwise.
        lblConsumeOneInfo.gameObject.SetActive(!isFree);
    }
    #region 探宝抽卡
    /// <summary>
    /// 单次探宝
    /// </summary>
    public void TreasureOneTimes()
    {
        // Needs a valid selectedIndex. The draw request goes out only when data exists and
        // IsConsumeEnough passes.
        if (treasureItemCollection[selectedIndex].treasureItemData != null && treasureItemCollection[selectedIndex].treasureItemData.treasureInfo != null && this.IsConsumeEnough(1))
        {
            LotteryCGMessage.CG_Lottery(treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.id, 1);
        } 
    }

    /// <summary>
    /// 是否足够支付购买
    /// </summary>
    /// <param name="count">1或者10</param>
    /// <returns></returns>
    private bool IsConsumeEnough(int count)
    {
        bool result = true;
        // Free single draws return true before any cost check, while ten draws always take the
        // cost path.
        if (count == 1 && treasureItemCollection[selectedIndex].treasureItemData.treasureTempVO.freeType == FREE_TYPE_DAILY_FREE) // 每日免费
        {
            // A daily free draw needs both a remaining count and an expired cooldown.
            if (treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.leftTimes > 0 && treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.freeCdTime <= 0)
            {
                return result;
            }
        }
        else if(count == 1 && treasureItemCollection[selectedIndex].treasureItemData.treasureTempVO.freeType == FREE_TYPE_CD_FREE) // CD免费
        {
           
            if (treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.freeCdTime <= 0)
            {
                return result;
            }
        }
        // Items are checked first, and diamonds only when items fall short and isDiamond is 1.
        // Either shortfall opens MaterialOriginPanel and returns false.
        int num = 0;
        if (count == 10)
        {
            num = this.treasureItemData.treasureTempVO.itemTenNum;
            // The ten-draw path re-reads the bag count, while the single-draw path uses the value
            // cached when details were shown.
            treasureItemCount = BagDataCenter.GetItemNumByID(treasureItemData.treasureTempVO.itemID);
            // 优先扣除道具
            if (treasureItemCount < num )
            {
                // 扣元宝
                if (treasureItemData.treasureTempVO.isDiamond == 1 )
                {
                    num = this.treasureItemData.treasureTempVO.tenNum;
                    if (RoleDataCenter.roleInfoData.roleResBean.diamond < num )
                    {
                        UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
                        result = false;
                    }
                }
                else // 扣道具数量
                {
                    UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", this.treasureItemData.treasureTempVO.itemID, this.treasureItemData.treasureTempVO.itemType);
                    result = false;
                }
            }
        }
        else
        {
            // Example: itemNum 1, bag count 0, isDiamond 1, oneNum 200 and 150 diamonds fails the
            // diamond check, opens the diamond source panel and returns false.
            num = this.treasureItemData.treasureTempVO.itemNum;
            if (treasureItemCount < num )
            {
                // 扣元宝
                if (treasureItemData.treasureTempVO.isDiamond == 1)
                {
                    num = this.treasureItemData.treasureTempVO.oneNum;
                    if (RoleDataCenter.roleInfoData.roleResBean.diamond < num)
                    {
                        UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
                        result = false;
                    }
                }
                else // 扣道具数量
                {
                    UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", this.treasureItemData.treasureTempVO.itemID, this.treasureItemData.treasureTempVO.itemType);
                    result = false;
                }
            }
        }
        
        return result;
    }

    /// <summary>
    /// 10次探宝
    /// </summary>
    public void TreasureTenTimes()
    {
        // Same guards as the single draw, with the count of 10 sent to the server.
        if (treasureItemCollection[selectedIndex].treasureItemData != null && treasureItemCollection[selectedIndex].treasureItemData.treasureInfo != null && this.IsConsumeEnough(10))
        {
            LotteryCGMessage.CG_Lottery(treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.id, 10);
        }
    }

    /// <summary>
    /// 打开探宝预览面板
    /// </summary>
    public void OpenTreasureDropPreviewPanel()
    {
        // With no selection the preview uses the first control's entry, so that control's data
        // must be set.
        if (selectedIndex == -1 )
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("TreasurePreviewUIPanel", treasureItemCollection[0].treasureItemData.treasureInfo.id);
        }
        else if (treasureItemCollection[selectedIndex].treasureItemData != null && treasureItemCollection[selectedIndex].treasureItemData.treasureInfo != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("TreasurePreviewUIPanel", treasureItemCollection[selectedIndex].treasureItemData.treasureInfo.id);
        }
    }
    #endregion

    #region 界面按钮处理函数
    public void OnBtnHelpClicked()
    {
        // Passes the localized help text as the first open argument, which UIHelpPanel shows in
        // its label.
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("TreasureHelp"));
    }

    public void OnBtnTreasureShopClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("TreasureShop");
    }
    #endregion

}
