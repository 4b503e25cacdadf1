/*
 * Main arena screen. Opening fills power, honor, current and next rank rewards and the opponent
 * list when arena info exists. It also requests energy data with SetEnergy as the callback, which
 * closing must remove again. After a rank change, ShowRankUp opens the rank-up panel, whose OK
 * button calls back into ShowBreakRecordAwrad. That method shows the one-time break-record tip, or
 * only the level-up note when there is no tip. The static instance is set while the panel is open
 * and cleared on close.
 */
using UnityEngine;

public class ArenaPanel : UIPanelCtrlBase
{
    public static bool isOpenningPanel = false;

    #region 变量区
    public static ArenaPanel instance = null;
    public UILabel power;
    public UILabel honor;
    public UILabel curRank;
    public UILabel curRankGold;
    public UILabel curRankHonor;
    public UILabel nextRank;
    public UILabel nextRankGold;
    public UILabel nextRankHonor;
    public GameObject nextRankGroup;
    public GameObject firstsNextRank;
    public ArenaBreakRecordTip breakRecordTip;
    public UILabel energy;

    public UISuperGrid playerSuperGrid;
    public GameObject prefabPlayerListItem;
    public GuideMountPointCtrl challengeMountPoint;

    public UIPanel scrollPanel;
    public GameObject goldBg;
    public GameObject diamondBg;
    public GameObject energyBg;
    #endregion

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;

        if (ArenaDataCenter.HasArenaInfo())
        {
            SetData();
            SetPlayerList();
        }
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, SetEnergy);
    }
    protected override void _OnClose()
    {
        instance = null;
        //关闭当前面板的时候 把对应的Event绑定去掉
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, SetEnergy);
        if (challengeMountPoint != null && challengeMountPoint.gameObject != null)
            challengeMountPoint.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置信息：战力 荣誉 历史排名
    /// </summary>
    public void SetData()
    {
        //战力
        power.text = ArenaDataCenter.GetMyPower().ToString();

        //荣誉 
        honor.text = RoleDataCenter.roleInfoData.roleResBean.exploit.ToString();

        //当前排名
        curRank.text = ArenaDataCenter.GetMyRank().ToString();

        //奖励
        ArenaRewardTemplateVO tmp1 = ArenaDataCenter.GetArenaAwardTemplateByRank(ArenaDataCenter.GetMyRank());

        if (tmp1 != null)
        {
            //当前奖励信息
            curRankGold.text = tmp1.itemRewardAmount2.ToString();
            // itemRewardAmount2 feeds the gold label and itemRewardAmount1 the honor label, both
            // here and for the next rank.
            curRankHonor.text = tmp1.itemRewardAmount1.ToString();

            if (ArenaDataCenter.GetMyRank() > 1)
            {
                nextRankGroup.SetActive(true);
                firstsNextRank.gameObject.SetActive(false);
                //下一排名
                nextRank.text = (tmp1.rankedCap - 1).ToString();
                ArenaRewardTemplateVO tmp2 = ArenaDataCenter.GetArenaAwardTemplateByRank(tmp1.rankedCap - 1);

                //下一奖励信息
                if (tmp2 != null)
                {
                    // If no template exists for that rank, the two reward labels keep their
                    // previous values.
                    nextRankGold.gameObject.SetActive(true);
                    nextRankHonor.gameObject.SetActive(true);

                    nextRankGold.text = tmp2.itemRewardAmount2.ToString();
                    nextRankHonor.text = tmp2.itemRewardAmount1.ToString();
                }
            }
            else
            {
                // Rank 1 has nothing above it, so the next-rank group is swapped for a separate
                // view.
                nextRankGroup.SetActive(false);
                firstsNextRank.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 设置属性数组
    /// </summary>
    public void SetPlayerList()
    {
        if (ArenaDataCenter.arenaInfoList != null)
        {
            playerSuperGrid.SetInfoList<ArenaInfo>(ArenaDataCenter.arenaInfoList, prefabPlayerListItem, false, true);

            // Must run after SetInfoList so the grid has items to select and to bind the guide
            // mount point to.
            LocateSuitableListItem();
            scrollPanel.RefreshClipping();
        }

    }

    /// <summary>
    /// 设置引导系统的挂接点的位置
    /// </summary>
    /// <param name="pos">当前玩家的排名</param>
    private void SetGuideMountPointer(int pos)
    {
        // Negative values come from LocateSuitableListItem when the player is not found or is
        // within the first two entries.
        if (pos < 0 )
            return;
            

        if (ArenaDataCenter.arenaInfoList.Count > 0)
        {
            // The grid may have no object for that index; in that case the mount point is left as
            // it was.
            GameObject item = playerSuperGrid.GetItemObjectByDataIndex(pos);
            if (item == null)
                return;
            ArenaPlayerListItem listItem = item.GetComponent<ArenaPlayerListItem>();
            challengeMountPoint.bindOjbect = listItem.challengeBtn;
            challengeMountPoint.transform.position = challengeMountPoint.bindOjbect.transform.position;
            challengeMountPoint.gameObject.SetActive(true);
        }



    }

    /// <summary>
    /// 设置在UI打开时，自动跳转到适合的显示区域，以便让玩家看到自身或所要挑战的玩家
    /// </summary>
    private void LocateSuitableListItem()
    {
        if (ArenaDataCenter.arenaInfoList == null)
            return;
        var arenaInfoList = ArenaDataCenter.arenaInfoList;
        //从大到小查找
        int i = arenaInfoList.Count - 1;
        ArenaInfo temp = null;
        for (; i >= 0; i--)
        {
            temp = arenaInfoList[i];
            if (temp.roleKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
                break;
        }
        playerSuperGrid.SelectItem(i);
        // With the player at index 4, the mount point goes on the challenge button at index 2.
        SetGuideMountPointer(i - 2); //让挑战按钮在当前排名上一个
    }

    /// <summary>
    /// 设置战斗力
    /// </summary>
    public void SetPower()
    {
        power.text = ArenaDataCenter.GetMyPower().ToString();
    }
    public void SetEnergy(params object[] paras)
    {
        // Each missing piece of data logs an error and leaves the energy label unchanged.
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            Debug.LogError("There is no player info data");
            return;
        }
        if (RoleDataCenter.strengthEnergyInfo == null)
        {
            Debug.LogError("There is no player strength and energy data");
            return;
        }
        int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        PlayerExpTemplateVO playerExpTemplateVo = StaticDataCenter.GetPlayerExpTemplateVO(lv);
        if (playerExpTemplateVo == null)
        {
            Debug.LogError(string.Format("player exp template id = {0} is not found", lv));
            return;
        }

        // Shows current energy over the cap from the level's exp template, for example 30/60.
        energy.text = string.Format("{0}/{1}", RoleDataCenter.strengthEnergyInfo.energy,
            playerExpTemplateVo.energy);
    }
    /// <summary>
    /// 显示突破排名相关消息
    /// </summary>
    public void ShowBreakRecordAwrad()
    {
        if (ArenaDataCenter.breakRecordAward != null)
        {
            breakRecordTip.gameObject.SetActive(true);
            breakRecordTip.SetData(ArenaDataCenter.breakRecordAward);
            // Cleared after display so each award is shown at most once; ArenaRankUpPanel reads
            // the same value when it opens, before this runs.
            ArenaDataCenter.breakRecordAward = null;
            AudioMgr.PlaySound(200014);
        }
        else
        {
            //直接播放显示升级面板
            breakRecordTip.ShowLevelUpNote();
        }
    }

    /// <summary>
    /// 排名上升后，播放界面动画
    /// </summary>
    public void ShowRankUp()
    {
        // The rank gain is reset once the panel opens, so a later call does not open it again.
        if (ArenaDataCenter.rankUp > 0)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaRankUpPanel");
            ArenaDataCenter.rankUp = 0;
        }
        //若是竞技场界面尚未显示，则直接弹出三倍经验界面，因在ShowBreakRecordAwrad()中检查会无法显示
        else
        {
            // When the rank-up panel is active, its OK button leads to ShowBreakRecordAwrad, so
            // the level-up note is left to that path.
            UIPanelCtrlBase go = UIPanelManagerMainCity.GetInstance().GetPanelSimply("ArenaRankUpPanel");
            if (go == null || !go.isUIActive)
            {
                breakRecordTip.ShowLevelUpNote();
            }
        }

    }


    #region 相应事件处理

    public override void CloseClick()
    {
        base.CloseClick();
        // Closing the arena also starts the city scene.
        Main.StartCityScene();
    }

    /// <summary>
    /// 排阵按钮的单击事件
    /// </summary>
    public void OnFormationBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaLineUpPanel");
    }

    /// <summary>
    /// 兑换商店按钮的单击事件
    /// </summary>
    public void OnShopBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaShop");
    }

    /// <summary>
    /// 排名按钮的点击事件
    /// </summary>
    public void OnRankBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaRankingPanel");
    }

    /// <summary>
    /// 挑战玩家列表中的item的点击时间
    /// </summary>
    public void OnPlayerListItemClicked(ArenaPlayerListItem item)
    {
        if (item == null)
            return;

        // Opens the hero panel for the clicked entry's roleKey.
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel",item.playerInfo.roleKey);
    }

    #endregion


    public void OnGoldBtnClick()
    {
         // Places the tips panel slightly below the gold icon; the diamond and energy buttons use
         // the same offset.
         var   tmp = new Vector3(goldBg.transform.position.x, goldBg.transform.position.y - 0.140625f, goldBg.transform.position.z);
        UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", StormLocalization.Get("GoldTips"), tmp);
    }


    public void OnDiamondBtnClick()
    {
        var   tmp = new Vector3(diamondBg.transform.position.x, diamondBg.transform.position.y - 0.140625f, diamondBg.transform.position.z);
        UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", StormLocalization.Get("DiamondTips"), tmp);
    }


    public void OnEnergyBtnClick()
    {
         var   tmp = new Vector3(energyBg.transform.position.x, energyBg.transform.position.y - 0.140625f, energyBg.transform.position.z);
        UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonTipsPanel", StormLocalization.Get("EnergyTips"), tmp);
    }
}
