/*
 * Lists the stages of one daily-instance type and starts the chosen one. Opening with a type
 * builds DialyInstanceItem entries from templates visible at the role's level, sorts them and
 * fills the grid. Clicking an item fills the detail pane and sets curInstanceItem. The challenge
 * button checks selection, remaining times, stamina and a PvP-check template before sending the
 * request. The DAILY_INSTANCE_CHALLEGE callback registered on open starts the battle for
 * curInstanceItem when the reply succeeds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Sort order for stages: unlocked stages come before locked ones, and inside each group higher
/// openLv comes first, with ties broken by higher ID. For role level 20 and openLv values 10, 15,
/// 25, 30 the order is 15, 10, 30, 25.
/// </summary>
public class DialyInstanceItem :IComparable
{
    public DailyInstanceTemplateVO instance;
    public BattleNormalSetVO battleNoramlSet;

    //用于排序
    #region IComparable Members
    public int CompareTo(object obj)
    {
        // The role level is read on each comparison, so the order follows the level at the moment
        // Sort runs.
        int roleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        DialyInstanceItem otherItem = (DialyInstanceItem)obj;

        //如果两个实例都已达到开启等级，则开启等级高的优先
        if (instance.openLv <= roleLevel && otherItem.instance.openLv <= roleLevel)
        {
            if (instance.openLv == otherItem.instance.openLv)
            {
                return -instance.ID.CompareTo(otherItem.instance.ID);
            }
            else
            {
                return -instance.openLv.CompareTo(otherItem.instance.openLv);
            }

            
        }

        //如果只有一个已达到开启等级，则已开启的实例优先
       

        if (instance.openLv > roleLevel && otherItem.instance.openLv <= roleLevel)
        {
            return 1;
        }

        if (instance.openLv <= roleLevel && otherItem.instance.openLv > roleLevel)
        {
            return -1;
        }

     

        //否则两个都未达到开启等级，则开启等级高的实例优先
        if (instance.openLv == otherItem.instance.openLv)
        {
            return -instance.ID.CompareTo(otherItem.instance.ID);
        }
        else
        {
            return -instance.openLv.CompareTo(otherItem.instance.openLv);
        }

    }
    #endregion
}




public class UIDailyInstanceChoice : UIPanelCtrlBase
{
    public UISuperGrid instanceItemGrid;

    public GameObject instancePerfab;
    public UILabel fightLabel;
    public UILabel rewardLabel;
    public UIImageCtrl rewardIcon;

    public UILabel titleLabel;
    public UIButton challegeBtn;

    private List<DialyInstanceItem> instanceList;
    private DialyInstanceItem curInstanceItem;
    WarDailyPvp warDailyPvp;

    GridAdapter itemGridAdapter;

	/// <summary>
	/// Keeps only templates of the requested type whose showLv the role has reached. openLv still
	/// locks such an entry, which the grid row and detail pane then show as locked.
	/// </summary>
	private void initData(int type)
	{
        instanceList = new List<DialyInstanceItem>();

        //转换
        foreach (DailyInstanceTemplateVO dailVo in DailyInstanceTemplateVODataCenter.instance.array)
        {
            if (type != dailVo.instanceType)
                continue;

            if (dailVo.showLv > RoleDataCenter.roleInfoData.roleInfoBean.lv)
                continue;

            DialyInstanceItem item = new DialyInstanceItem();
            item.instance = dailVo;
            item.battleNoramlSet = StaticDataCenter.GetBattleNormalTemplate(dailVo.battleID);

            instanceList.Add(item);
        }
        //排序
        instanceList.Sort();
	}

    /// <summary>
    /// Reports every pair of items as unequal.
    /// </summary>
    private bool isInstanceItemEquel(System.Object leftObj, System.Object rightObj)
    {
        return false;
    }


    protected override void _OnOpen(params object[] obj)
    {
        // With no arguments the panel neither builds data nor registers the challenge callback.
        if (obj.Length == 0)
            return;
        int type = (int)obj[0];

        // The adapter is added once and kept for later openings, but it is re-initialised with the
        // grid each time.
        if (itemGridAdapter == null)
        {
            //初始化Adapter
            itemGridAdapter = gameObject.AddComponent<GridAdapter>();
        }
        itemGridAdapter.Init(instanceItemGrid, new GridAdapter.IsItemDataEquel(isInstanceItemEquel));
        initData(type);
        RefreshGrid();

        // Paired with RemoveCallBack in _OnClose.
        DynamicDataCenter.RequestData(EmDataType.DAILY_INSTANCE_CHALLEGE, Challege, true);
    }

    protected override void _OnClose()
    {
        if (instanceList != null)
        {
            instanceList.Clear();
            instanceList = null;
        }

        DynamicDataCenter.RemoveCallBack(EmDataType.DAILY_INSTANCE_CHALLEGE, Challege);
    }

    private void Challege(params object[] paras)
    {
        if (paras.Length <= 0)
            return;
        // Feedback 1000 is the value the daily-task store also treats as success. The battle uses
        // curInstanceItem, which OnChallegeClick requires to be set before it sends the request.
        GC_WarDaily_Challenge_Msg msg = (GC_WarDaily_Challenge_Msg)paras[0];

        if (msg.feedback == 1000)
        {
            DailyInstanceDataCenter.SetInstance(curInstanceItem.instance);
            Main.StartBattleScene(BattleType.DAILY_BATTLE, curInstanceItem.battleNoramlSet.waveID);
        }
    }

    public void RefreshGrid()
    {
        itemGridAdapter.ClearObjList();

        if (instanceList == null || instanceList.Count <= 0)
            return;

        itemGridAdapter.SetInfoList<DialyInstanceItem>(instanceList, instancePerfab, gameObject, "OnInstanceItemClick", true);
    }
    /// <summary>
    /// Called by name through the grid adapter, receiving the clicked row's UIDailyInstanceItem.
    /// </summary>
    private void OnInstanceItemClick(UIDailyInstanceItem typeDetail)
    {
        TDDebug.LogUI("OnInstanceItemClick");
        RefreshDetail(typeDetail.instance);
    }

    private void RefreshDetail(DialyInstanceItem instance)
    {
        TDDebug.LogUI("RefreshDetail");
        curInstanceItem = instance;
        // Cached for the PvP check in OnChallegeClick, which also tests it for null.
        warDailyPvp = DailyInstanceDataCenter.GetWarDailyWaveInfo(curInstanceItem.battleNoramlSet.waveID);
        rewardLabel.text = StormLocalization.Get(curInstanceItem.instance.battleAwards);
        RewardTemplateVO rewardTemp = RewardTemplateVODataCenter.GetTemplateVO(curInstanceItem.instance.rewardType);
        CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(rewardTemp.itemType, rewardTemp.itemID , false);
        rewardIcon.SetImage(bundle.iconID);
        titleLabel.text = StormLocalization.Get(curInstanceItem.instance.instanceNameID2);

        // Locked stages can be inspected but not challenged.
        if (curInstanceItem.instance.openLv > RoleDataCenter.roleInfoData.roleInfoBean.lv)
        {
            challegeBtn.isEnabled = false;
        }
        else
        {
            challegeBtn.isEnabled = true;
        }
    }


    public void OnChallegeClick()
    {
        if (curInstanceItem == null)
        {
            MUtils.ShowNotice(StormLocalization.Get("DailyInstance_NotChoose_Wave"));
            return;
        }

        // Checks run in order and the first failure stops the request: remaining challenge times,
        // then stamina against the stage's powerCast, then the PvP-check template.
        if (DailyInstanceDataCenter.ChanllegeTimes <= 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("DailyInstanceChallegeLess"));
            return;
        }

        int physical = RoleDataCenter.strengthEnergyInfo.physical;
        if (physical < curInstanceItem.battleNoramlSet.powerCast)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 5);
            return;
        }

        // A missing wave record counts as non-PvP. In that case a matching BattlePvPCheck template
        // sends the player to FbChallengeUIpanel instead of sending the challenge.
        if (null == warDailyPvp || warDailyPvp.isPvp == 0)
        {
            BattlePvPCheckTemplateVO templateVO = BattlePvPCheckTemplateVODataCenter.GetTemplateVO(curInstanceItem.battleNoramlSet.waveID, false);
            if (null != templateVO)
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel("FbChallengeUIpanel", templateVO);
                return;
            }
          
        }

		WarDailyCGMessage.CG_WarDaily_Challenge(curInstanceItem.instance.ID , true);

    }




    public void OnHelpClick()
    {
        // curInstanceItem is set on open: the grid selects its first stage.
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get(curInstanceItem.instance.battleMode));
    }
}
