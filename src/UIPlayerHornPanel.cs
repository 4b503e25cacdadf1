/*
 * Player-facing horn panel with a static instance and a static pool of repeating
 * PlayerBroadcastWithCD timers. AddTVNotice is the entry point. If the panel is closed, it opens
 * the panel with the notice, and _OnOpen feeds that notice back into AddTVNotice once instance is
 * set. Otherwise the notice is queued, trimmed, sorted and started if nothing is playing.
 * ShowBgPanel swaps between a normal and a red-packet background by tweening their x scale.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPlayerHornPanel : UIHornPanelBase
{
    public static UIPlayerHornPanel instance;
    public static List<PlayerBroadcastWithCD> playerNoticePoolLst = new List<PlayerBroadcastWithCD>();

    public GameObject redpacketBackBg;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        if (obj != null)
        {
            if (obj.Length > 0)
            {
                // This re-entry is what queues the first notice after AddTVNotice opens the panel.
                AddTVNotice(obj[0] == null ? null : (Broadcast)obj[0]);
            }
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        instance = null;
    }

    public static void AddTVNotice(Broadcast notice)
    {
        if (Main.IsInBattle())
        {
            return;
        }
        if (instance == null)
        {
            // A null notice while the panel is closed does nothing.
            if (notice != null)
                UIPanelManagerGlobal.GetInstance().OpenPanelIndependent("UIPlayerHornPanel", notice);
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

    public static void RemoveNoticeFromPool(PlayerBroadcastWithCD broad)
    {
        if (playerNoticePoolLst != null && playerNoticePoolLst.Contains(broad))
        {
            playerNoticePoolLst.Remove(broad);
        }
    }

    public static void AddTVNoticeToPool(Broadcast notice)
    {
        // Each pooled broadcast gets its own GameObject under the system broadcast root.
        // PlayerBroadcastWithCD leaves the pool and destroys it after its last play.
        GameObject tempobj = new GameObject();
        PlayerBroadcastWithCD pbwcd = tempobj.AddComponent<PlayerBroadcastWithCD>();
        tempobj.transform.parent = UIPanelManagerGlobal.GetInstance().GetSystemBroadCastRoot();
        tempobj.name = "PlayerBroadcastWithCD";
        pbwcd.SetBroadcastWithCD(notice);
        playerNoticePoolLst.Add(pbwcd);
        pbwcd.Play();
    }

    protected override void ShowBgPanel(bool isShow, int type = 1)
    {
        if (isShow)
        {
            // Red-packet notices grow redpacketBackBg from zero width over 0.2 s and collapse
            // backBg at once. Other types do the reverse.
            if (type == (int)NoticeType.SYSTEM_REDPACket_NOTICE)
            {
                redpacketBackBg.gameObject.SetActive(true);
                redpacketBackBg.transform.localScale = new Vector3(0, 1, 1);
                TweenScale.Begin(redpacketBackBg.gameObject, 0.2f, new Vector3(1, 1, 1));
                backBg.transform.localScale = new Vector3(0, 1, 1);
            }
            else
            {
                backBg.gameObject.SetActive(true);
                backBg.transform.localScale = new Vector3(0, 1, 1);
                TweenScale.Begin(backBg.gameObject, 0.2f, new Vector3(1, 1, 1));
                redpacketBackBg.transform.localScale = new Vector3(0, 1, 1);
            }
        }
        else
        {
            // Hiding collapses the matching background over 0.1 s and sets the other to zero width
            // at once. Both objects stay active.
            if (type == (int)NoticeType.SYSTEM_REDPACket_NOTICE)
            {
                backBg.transform.localScale = new Vector3(0, 1, 1);
                redpacketBackBg.transform.localScale = new Vector3(1, 1, 1);
                TweenScale.Begin(redpacketBackBg.gameObject, 0.1f, new Vector3(0, 1, 1));
            }
            else
            {
                redpacketBackBg.transform.localScale = new Vector3(0, 1, 1);
                backBg.transform.localScale = new Vector3(1, 1, 1);
                TweenScale.Begin(backBg.gameObject, 0.1f, new Vector3(0, 1, 1));
            }
        }
    }

    public override void ClearLogicRef()
    {
        // Clears the queue and the current notice, and drops the static instance so AddTVNotice
        // opens the panel again next time.
        ResetImpl();
        instance = null;
    }
}
