/*
 * Shows the world-boss kill-gift preview and a grid of every damage reward row. OpenPanel
 * activates the panel and rebuilds it. RefreshAwardGrid clears the grid and shows the kill-gift
 * item from the constant table in awardCtrl. It then wraps each reward template row in
 * BossAwardData and hands the list to the grid with the item prefab.
 */
using UnityEngine;

/// <summary>
/// 伤害奖励panel
/// </summary>
public class WorldBossAwardPanel : MonoBehaviour 
{
    public UISuperGrid gridAward;
    public GameObject prefabAwardItem;
    public AwardCtrl awardCtrl;
    private System.Collections.Generic.List<BossRankData> harmRankData;  //伤害排名列表
    private System.Collections.Generic.List<BossRole> rankMsgData;       //伤害排名集合      

    public void OpenPanel( )
    {
        this.gameObject.SetActive(true);
        ShowAwardPanel();
    }

    public void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }

    //界面显示
    void ShowAwardPanel()
    {

        //刷新格子
        RefreshAwardGrid();
    }

    //刷新奖励格子
    void RefreshAwardGrid()
    {
        // Clearing first stops repeated opens from adding rows onto the old ones.
        gridAward.ClearObjList();
        //奖励预览

        RewardData data = new RewardData();
        data.rewardKind = (int)EItemType.NormalItem;
        data.rewardId = StaticDataCenter.GetConstVO().worldBossKillgift;
        // The preview shows the item with a count of 0.
        data.rewardCount = 0;
        awardCtrl.SetRewardData(data);

        System.Collections.Generic.List<BossAwardData> allAward = new System.Collections.Generic.List<BossAwardData>();

        // One grid entry per template row, in the template array's order.
        foreach (WorldBossRewardTemplateVO tempVo in WorldBossRewardTemplateVODataCenter.instance.array)
        {
            BossAwardData da = new BossAwardData();
            da.rewardInfo = tempVo;
            allAward.Add(da);
        }

        gridAward.SetInfoList<BossAwardData>(allAward, prefabAwardItem, false, false);
    }

}
