/*
 * Plays back sweep results one row at a time. SetShowDataFromServer queues the reward entries of a
 * GC_War_End_Msg. Once per updateOneItemTime, Update moves one entry into saoDangResultLst,
 * rebuilds the grid from that list and centers the newest row. When the queue is empty, it appends
 * an empty entry that rows render as the end label, stops the grid from centering and opens the
 * level-up panel if one is pending; showToEnd then stops the timer. InitData resets all of this on
 * Awake and on close.
 */
using System.Collections.Generic;
using UnityEngine;


public class FbSaoDangResultpanel : UIPanelCtrlBase
{
    public const float updateOneItemTime = 1f;

    public UILabel lblSaoDangTimes;   // 成功扫荡次数
    public UIButton btnOK;

    public GameObject BattleFieldClearingResultItemPrefab;    //活动区域预制件
    public GameObject ResultEndItemPrefab;
    public UIScrollView scrollSaoDangResult;  // 结果面板
    public UISuperGrid superGridResultPanel;
    public GameObject doubleRewardTip;

    private float num;
    private bool instancedEndItem = false;

    private Queue<RewardsInfo> saoDangResult;        //服务器返回数据
    private List<RewardsInfo> saoDangResultLst;
    private bool IsWaitingRev = false;               //正在等待服务器数据
    private bool showToEnd = true;

    #region Override
    protected override void _OnOpen(params object[] obj)
    {
        isOpened = true; //首先处理，并且考虑其他的交互情况中为什么不需要处理此状态，理论上来说是同一类消息的返回，这里就不做处理了
        if (obj != null && obj.Length > 0)
        {
            this.SetShowDataFromServer((GC_War_End_Msg)obj[0]);
        }
    }
    /// <summary>
    /// Public and static; set on open and cleared on close.
    /// </summary>
    public static bool isOpened = false;
    #region Unity

    void Awake()
    {
        InitData();
    }
    #endregion
    protected override void _OnClose()
    {
        isOpened = false;
        InitData();
    }
    #endregion

    #region FUN
    private void InitData()
    {
        this.num = 0;
        this.IsWaitingRev = false;
        this.saoDangResult = null;
        this.instancedEndItem = false;
        // showToEnd false restarts playback, and num 0 makes the first row appear on the next
        // Update.
        this.showToEnd = false;        
        // ShowResultEnd destroys UICenterOnChild, so it is re-added here for the next run.
        if (this.superGridResultPanel.GetComponent<UICenterOnChild>() == null)
        {
            this.superGridResultPanel.gameObject.AddComponent<UICenterOnChild>();
        }
        this.superGridResultPanel.GetComponent<UICenterOnChild>().springStrength = 8f;

        int count = superGridResultPanel.transform.childCount;
        // Unity destroys objects at the end of the frame, so every index stays valid during this
        // loop.
        for (int i = count; i > 0; i--)
        {
            Destroy(superGridResultPanel.transform.GetChild(i - 1).gameObject);//child
        }

        this.superGridResultPanel.ClearObjList();
    }

    public void SetShowDataFromServer(GC_War_End_Msg msg)
    {
        TDDebug.LogNet("打开结果界面", DebugLevel.Detail);
        #region Update
        this.IsWaitingRev = true;
        // The test is true right after the assignment, so it depends only on the panel being
        // active. When the panel is inactive, the message is ignored and IsWaitingRev stays true.
        if (this.gameObject.activeInHierarchy && this.IsWaitingRev)//react to message of list
        {
            // The number of reward entries is shown as the sweep count.
            this.lblSaoDangTimes.text = string.Format(StormLocalization.Get("Fb_Complete_SD_Times"), msg.RewardsList.Count.ToString());
            this.saoDangResult = new Queue<RewardsInfo>();
            foreach (var item in msg.RewardsList)
            {
                this.saoDangResult.Enqueue(item);
            }
            this.saoDangResultLst = new List<RewardsInfo>();
            this.IsWaitingRev = false;
        }

        doubleRewardTip.SetActive(OperationActivityDataCenter.IsActivityOpen(ActivityType.WAR_REWARD_DOUBLE));
        #endregion
    }


    void Update()
    {
        if (isUIActive)
        {
            if (!showToEnd)
            {
                num -= Time.deltaTime;
                if (num < 0)
                {
                    num = updateOneItemTime;
                    UpdateRewardDisplay();
                    if (saoDangResult == null || saoDangResult.Count == 0)
                    {
                        // Equals instancedEndItem. After the last row, the first empty tick leaves
                        // this false, and the next tick adds the end row and stops. With 3 rows,
                        // they appear at about 0, 1 and 2 seconds and the end row at 3.
                        showToEnd = true && this.instancedEndItem;
                    }
                }
            }
        }
    }

    private void UpdateRewardDisplay()
    {
        if (this.saoDangResult != null && this.saoDangResult.Count > 0)
        {
            this.ShowOneReward(this.saoDangResult.Dequeue());
        }
        else
        {
            if (!instancedEndItem)
            {
                ShowResultEnd();
                instancedEndItem = true;
            }
         }
    }
    private void ShowOneReward(RewardsInfo reward)
    {
        TDDebug.LogNet("结果 ShowOneReward", DebugLevel.Detail);

        this.saoDangResultLst.Add(reward);

        superGridResultPanel.SetInfoList<RewardsInfo>(saoDangResultLst, this.BattleFieldClearingResultItemPrefab, true, false);

        // The grid is rebuilt from the whole list each time. Later rows are centered through their
        // UICenterOnClick and the first row by selection. That component is then removed from the
        // newest row.
        if (this.saoDangResultLst.Count > 1)
        {
            superGridResultPanel.itemObjList[superGridResultPanel.itemObjList.Count - 1].GetComponent<UICenterOnClick>().SetCenter();
        }
        else
        {
            superGridResultPanel.SelectItem(saoDangResultLst.Count - 1);
        }
        Destroy(superGridResultPanel.itemObjList[superGridResultPanel.itemObjList.Count - 1].GetComponent<UICenterOnClick>());
    }
    private void ShowResultEnd()
    {
        RewardsInfo r = new RewardsInfo {};
        this.saoDangResultLst.Add(r);

        superGridResultPanel.SetInfoList<RewardsInfo>(saoDangResultLst, this.BattleFieldClearingResultItemPrefab, true, true);

        // Removing UICenterOnChild lets the list scroll freely once all rows are in.
        Destroy(superGridResultPanel.GetComponent<UICenterOnChild>());
        Destroy(superGridResultPanel.itemObjList[superGridResultPanel.itemObjList.Count - 1].GetComponent<UICenterOnClick>());
        superGridResultPanel.SelectItem(saoDangResultLst.Count - 1);

        this.ShowLevelUpNotePanel();
    }
    /// <summary>
    /// Does nothing while RoleDataCenter.isShowLevelUpPanel is set. Otherwise it destroys the grid
    /// rows and closes.
    /// </summary>
    public void OnClosePanel()
    {
        if (RoleDataCenter.isShowLevelUpPanel)
        {
            return;
        }

        int count = superGridResultPanel.transform.childCount;
        for (int i = count; i > 0; i--)
        {
            Destroy(superGridResultPanel.transform.GetChild(i - 1).gameObject);
        }
        CloseClick();
    }

    private void ShowLevelUpNotePanel()
    {
        if (RoleDataCenter.isShowLevelUpPanel)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("LevelUpNotepanel");
        }
    }
    #endregion
}
