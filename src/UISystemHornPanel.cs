/*
 * System horn panel that queues notices the same way as the player panel through its static
 * instance and feeds a static pool of SystemBroadcastWithCD timers. It has one background, which
 * grows and shrinks vertically.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISystemHornPanel : UIHornPanelBase
{
    public static UISystemHornPanel instance;
    public static List<SystemBroadcastWithCD> systemNoticePoolLst = new List<SystemBroadcastWithCD>();
    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        if (obj != null)
        {
            if (obj.Length > 0)
            {
                // Re-enters AddTVNotice with instance set, so the notice passed on open gets
                // queued.
                AddTVNotice(obj[0] == null ? null : (Broadcast)obj[0]);
            }
        }
    }

    public static void AddTVNotice(Broadcast notice)
    {
        if (Main.IsInBattle())
            return;
        if (instance == null)
        {
            // While instance is null, opening the panel is how a notice gets queued. A null notice
            // here does nothing.
            if (notice != null)
                UIPanelManagerGlobal.GetInstance().OpenPanelIndependent("UISystemHornPanel", notice);
            return;
        }
        else
        {
            if (notice != null)
                instance.waitingLst.Add(notice);
            else
                instance.gameObject.SetActive(true);
        }

        instance.RemoveLowPriorityNotice();
        instance.ListSort("desc");
        TDDebug.LogUI("+waitingLst:=" + instance.waitingLst.Count);
        if (instance.CanShowNextNotice())
        {
            instance.ShowNextNotice();
        }
    }

    public static void RemoveNoticeFromPool(SystemBroadcastWithCD broad)
    {
        if (systemNoticePoolLst != null && systemNoticePoolLst.Contains(broad))
        {
            systemNoticePoolLst.Remove(broad);
        }
    }

    public static void AddTVNoticeToPool(Broadcast notice)
    {
        // Each pooled broadcast has its own GameObject. SystemBroadcastWithCD removes itself and
        // destroys the object when its lifetime ends.
        GameObject tempobj = new GameObject();
        SystemBroadcastWithCD pbwcd = tempobj.AddComponent<SystemBroadcastWithCD>();
        tempobj.transform.parent = UIPanelManagerGlobal.GetInstance().GetSystemBroadCastRoot();
        tempobj.name = "SystemBroadcastWithCD";
        pbwcd.SetBroadcastWithCD(notice);
        systemNoticePoolLst.Add(pbwcd);
        pbwcd.Play();
    }

    protected override void ShowBgPanel(bool isShow, int type = 1)
    {
        if (isShow)
        {
            backBg.gameObject.SetActive(true);
            // Grows the y scale from 0 to 1 over 0.2 s. Hiding shrinks it back over 0.1 s and
            // leaves the background active.
            backBg.transform.localScale = new Vector3(1, 0, 1);
            TweenScale.Begin(backBg.gameObject, 0.2f, new Vector3(1, 1, 1));
        }
        else
        {
            backBg.transform.localScale = new Vector3(1, 1, 1);
            TweenScale.Begin(backBg.gameObject, 0.1f, new Vector3(1, 0, 1));
        }
    }

    public override void ClearLogicRef()
    {
        // instance is cleared here, so later AddTVNotice calls open the panel again.
        ResetImpl();
        instance = null;
    }
}
