/*
 * Holds the shared queue logic for the scrolling horn panels. Broadcasts wait in waitingLst,
 * sorted by priority and trimmed, and they are shown one at a time as a TopHornNoticeBase
 * instantiated at the panel's right edge. When that notice scrolls off, it calls
 * OnOneNoticeFinished, which clears playingNotice and starts a cooldown. Update counts the
 * cooldown down and then shows the head of the queue. Subclasses supply AddTVNotice and the
 * background animation in ShowBgPanel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIHornPanelBase : UIPanelCtrlBase
{
    public Transform bottomLeft;
    public Transform bottomRight;
    //设置文字内容的大小
    public Vector3 textSize;

    public GameObject backBg;
    //窗口父容器
    public GameObject containerPanel;
    //跑马灯预设
    public GameObject labelprefab;
    public GameObject redpacketItemPrefab;

    /// <summary>
    /// The single notice on screen. Null means a new one may start.
    /// </summary>
    protected TopHornNoticeBase playingNotice;
    /// <summary>
    /// Set after each finished notice; Update then counts playNextCDTime down before showing the
    /// next one.
    /// </summary>
    protected bool isInCD;
    protected List<Broadcast> waitingLst = new List<Broadcast>();
    //播放下条广播的CD
    protected float playNextCDTime = 0.5f;
    /// <summary>
    /// One removal runs per add, so when notices arrive one at a time the queue stays at five or
    /// fewer after trimming.
    /// </summary>
    public const int MESSAGE_POOL_MAX_COUNT = 5;


    private void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            if (isInCD)
            {
                if (playNextCDTime > 0)
                {
                    // Subtracts deltaTime each frame, so the cooldown counts scaled seconds.
                    playNextCDTime -= Time.deltaTime;
                    if (playNextCDTime <= 0)
                    {
                        // Reloaded from config in milliseconds, so hornintervaltime 2000 gives 2
                        // s. Only the first cooldown uses the initial 0.5 s.
                        playNextCDTime = StaticDataCenter.GetConstVO().hornintervaltime / 1000f;
                        isInCD = false;
                        if (CanShowNextNotice())
                        {
                            ShowNextNotice();
                        }
                    }
                }
            }
        }
    }

    protected void ShowTVNotice(Broadcast info)
    {
        // Removed before the prefab checks, so a broadcast that cannot be shown is still dropped
        // from the queue.
        waitingLst.Remove(info);
        {
            if (containerPanel != null && labelprefab != null)
            {
                ShowBgPanel(true, info.type);
                // Type 3 picks the red-packet prefab. Either way, labelprefab must be set to pass
                // the check above.
                GameObject go = GameObject.Instantiate(info.type == 3 ? redpacketItemPrefab : labelprefab) as GameObject;
                if (go != null)
                {
                    go.layer = containerPanel.layer;
                    go.transform.parent = containerPanel.transform;
                    go.transform.localScale = textSize;
                    TopHornNoticeBase notice = go.GetComponent<TopHornNoticeBase>();
                    // If the prefab has no TopHornNoticeBase, playingNotice stays null and the
                    // next notice may start at once.
                    if (notice != null)
                    {
                        notice.SetInfo(info);
                        InitNoticePosition(notice);
                        playingNotice = notice;
                    }
                }
            }
        }
    }

    private void InitNoticePosition(TopHornNoticeBase notice)
    {
        // Starts at bottomRight's x with z set to -2, so the notice begins at the panel's right
        // edge.
        Vector3 initPos = new Vector3(bottomRight.localPosition.x, 0, -2);
        notice.transform.localPosition = initPos;
    }


    //根据跑马灯缓冲情况判断是否开始立刻播下一则
    protected bool CanShowNextNotice()
    {
        // Only playingNotice is checked, not isInCD, so a notice added during the cooldown can
        // start immediately.
        return playingNotice == null;
    }


    /// <summary>
    /// 根据优先级对列表统一进行降序 
    /// </summary>
    protected void ListSort(string rule)
    {
        if (string.IsNullOrEmpty(rule))
            return;
        if (rule.ToLower().Equals("desc") && rule.ToLower().Equals("asc"))
            return;
        try
        {
            // Any rule other than asc sorts descending: priorities 1, 5, 3 become 5, 3, 1, and
            // ShowNextNotice plays index 0 first. List.Sort is not stable, so equal priorities may
            // swap places.
            waitingLst.Sort(delegate(Broadcast info1, Broadcast info2)
            {
                if (rule.ToLower().Equals("asc"))
                    //顺序排列
                    return info1.priority.CompareTo(info2.priority);
                else
                   //倒序排列
                    return info2.priority.CompareTo(info1.priority);
            });
        }
        catch (Exception err)
        {
            Debug.LogError(err.Message);
        }
    }
    /// <summary>
    /// 如果请求队列中包含了5条以上记录则移除优先级最低的一条提示
    /// </summary>
    protected void RemoveLowPriorityNotice()
    {
        if (waitingLst == null)
            return;
        // Trims only when there are six or more entries.
        if (waitingLst.Count <= MESSAGE_POOL_MAX_COUNT)
            return;
        Broadcast lowestPriNotice = waitingLst[0];
        // The strict less-than keeps the first of several tied lowest priorities: for 4, 2, 7, 2,
        // 9, 5, the 2 at index 1 is removed.
        foreach (Broadcast info in waitingLst)
        {
            if (info.priority < lowestPriNotice.priority)
                lowestPriNotice = info;
        }
        waitingLst.Remove(lowestPriNotice);
    }

    public void OnOneNoticeFinished(int type)
    {
        ShowBgPanel(false, type);
        PlayNextNoticeCD();
        // Each finished notice sets the horn request time to now plus hornrequesttime, converted
        // from milliseconds.
        RoleDataCenter.requestLouderTime = Time.time + (StaticDataCenter.GetConstVO().hornrequesttime / 1000f);
        TDDebug.LogXiaoLaba("-waitingLst:=" + waitingLst.Count, DebugLevel.Info);
        TDDebug.LogXiaoLaba("一个消息的处理滚屏完毕了,设置请求喇叭池小喇叭的时间:=" + RoleDataCenter.requestLouderTime, DebugLevel.Info);
        playingNotice = null;
    }

    protected void PlayNextNoticeCD()
    {
        isInCD = true;
    }

    protected virtual void ShowBgPanel(bool isShow, int type = 1)
    {

    }

    protected void ShowNextNotice()
    {
        if (waitingLst.Count > 0)
        {
            ShowTVNotice(waitingLst[0]);
        }
        else
        {
            // An empty queue also schedules the next horn request from hornrequesttime.
            RoleDataCenter.requestLouderTime = Time.time + (StaticDataCenter.GetConstVO().hornrequesttime / 1000f);
            TDDebug.LogXiaoLaba("没有可以播放的小喇叭,设置请求喇叭池小喇叭的时间:=" + RoleDataCenter.requestLouderTime, DebugLevel.Info);
        }
    }

	/// <summary>
	/// Clears the queue and destroys the current notice. isInCD and playNextCDTime are left as they
	/// are.
	/// </summary>
	protected void ResetImpl()
    {
        waitingLst.Clear();
        if (playingNotice != null)
        {
            Destroy(playingNotice.gameObject);
            playingNotice = null;
        }
    }

}
