/*
 * Runs the task list window. Opening hides both guide mount points, and TaskLogic requests fresh
 * task data on resume and removes it on close. ShowTaskList fills the grid and pins the mount
 * points to the first item's commit and go buttons. ShowTaskReward opens the result panel with the
 * rewards.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITaskPanel : UIPanelCtrlBase
{
    public UISuperGrid itemList;
    public UIMoneyCtrl moneyCtrl;
    public GameObject listItemPrefab;

    public TaskResultPanel resultPanel;

    public GuideMountPointCtrl deliverMountPoint;   //交任务引导挂载点
    public GuideMountPointCtrl gotoMountPoint;  //前往引导挂载点


	protected override void _OnOpen (params object[] obj)
	{
        // The mount points stay hidden until ShowTaskList gets at least one task, so an empty list
        // leaves no guide target.
        deliverMountPoint.gameObject.SetActive(false);
        gotoMountPoint.gameObject.SetActive(false);

		base._OnOpen (obj);
		
	}


    /// <summary>
    /// 重置场景恢复时
    /// 刷新界面数据
    /// </summary>
    protected override void _OnResume()
    {
        base._OnResume();
        TaskLogic.GetInstance().RequestTaskData();//时时保持界面刷新
    }

    protected override void _OnClose()
    {
        base._OnClose();
        TaskLogic.GetInstance().RemoveTaskData();
    }

	//显示任务物品
	public void ShowTaskList(List<UITaskInfoData> infoDatas){
        itemList.SetInfoList<UITaskInfoData>(infoDatas, listItemPrefab, false, false);

        //引导挂载点挂载
        if (infoDatas.Count > 0)
        {
            // This relies on SetInfoList having built the first item with a UITaskListItemCtrl.
            // The mount point copies the button's world position and binds to it.
            GameObject go = itemList.itemObjList[0];
            UITaskListItemCtrl uiItem=go.GetComponent<UITaskListItemCtrl>();
            Transform tran = uiItem.commitBtn.transform;
            deliverMountPoint.transform.position = tran.position;
            deliverMountPoint.bindOjbect = tran.gameObject;
            deliverMountPoint.gameObject.SetActive(true);

            tran = uiItem.goBtn.transform;
            gotoMountPoint.transform.position = tran.position;
            gotoMountPoint.bindOjbect = tran.gameObject;
            gotoMountPoint.gameObject.SetActive(true);
        }
		
	}
    /// <summary>
    /// 显示任务完成的结果
    /// </summary>
    public void ShowTaskReward(List<RewardData> rewardInfo)
    {
        resultPanel.gameObject.SetActive(true);
        resultPanel.SetContent(rewardInfo);
    }
}
