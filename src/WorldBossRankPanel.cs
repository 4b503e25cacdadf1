/*
 * Shows the world-boss damage ranking. OpenPanel stores the given BossRole list and rebuilds the
 * grid. RefreshRankGrid wraps each entry in BossRankData, reusing one list, and hands it to the
 * grid with the item prefab.
 */
using UnityEngine;

/// <summary>
/// 列表panel
/// </summary>
public class WorldBossRankPanel : MonoBehaviour 
{
    public UISuperGrid gridRank;
    public GameObject prefabRankItem;

    private System.Collections.Generic.List<BossRankData> harmRankData;  //伤害排名列表
    private System.Collections.Generic.List<BossRole> rankMsgData;       //伤害排名集合      

    public void OpenPanel(System.Collections.Generic.List<BossRole> rankMsg)
    {
        this.gameObject.SetActive(true);
        rankMsgData = rankMsg;
        ShowPreBossRankPanel();

    }

    public void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }

	//界面显示
	void ShowPreBossRankPanel()
	{
		//刷新格子
		RefreshRankGrid();
	}

	//刷新排名格子
    public void RefreshRankGrid()
    {
        gridRank.ClearObjList();
        // The wrapper list is created once and cleared on each refresh.
        if (null == harmRankData)
        {
            harmRankData = new System.Collections.Generic.List<BossRankData>();
        }
        harmRankData.Clear();
        // rankMsgData is only set by OpenPanel, so RefreshRankGrid needs OpenPanel to have run
        // first.
        foreach (BossRole rankBean in rankMsgData)
        {
            BossRankData rData = new BossRankData();
            rData.rankInfo = rankBean;
            harmRankData.Add(rData);
        }
        // Grid rows follow the order of the list passed to OpenPanel.
        gridRank.SetInfoList<BossRankData>(harmRankData, prefabRankItem, false, false);
    }
}
