/*
 * Replays one system broadcast until its lifetime, invalidtime minus createtime, runs out. A
 * repeating timer subtracts the elapsed milliseconds on each tick and re-queues the broadcast on
 * UISystemHornPanel while time remains. Once the time is spent, the object leaves the pool and
 * destroys itself.
 */
using UnityEngine;

public class SystemBroadcastWithCD : MonoBehaviour
{
    public Broadcast broadCast;
    public float lastUpdateTime;
    public long playEndTimeCD;

    public void SetBroadcastWithCD(Broadcast bc)
    {
        lastUpdateTime = Time.time;
        this.broadCast = bc;
        playEndTimeCD = bc.invalidtime - bc.createtime;
    }

    public void Play()
    {
        if (broadCast.intervaltime == 0)
        {
            broadCast.intervaltime = 5000;
        }

        InvokeRepeating("ShowBroadCast", 0, broadCast.intervaltime / 1000f);
    }

    public void ShowBroadCast()
    {
        if (Main.IsInBattle())
            return;
        float updateTime = Time.time;
        if (broadCast != null)
        {
            if (playEndTimeCD > 0)
            {
                // Elapsed time is measured from the last tick that got past the battle check, so
                // time spent in battle is still subtracted. For example, a 10000 ms lifetime with
                // a 5000 ms interval plays at 0 and 5 s and expires at 10 s.
                playEndTimeCD -= (long)((updateTime - lastUpdateTime) * 1000);
                TDDebug.LogUI("system Broadcast end play cd = " + playEndTimeCD);
                // Landing exactly on 0 becomes -1 so the check below still expires it.
                if (playEndTimeCD == 0)
                    playEndTimeCD = -1;
            }
            if (playEndTimeCD < 0)
            {
                TDDebug.LogUI("移除~~~~~~system Broadcast");
                playEndTimeCD = 0;
                CancelInvoke("ShowBroadCast");
                UISystemHornPanel.RemoveNoticeFromPool(this);
                Destroy(gameObject);
                return;
            }
            lastUpdateTime = updateTime;
            UISystemHornPanel.AddTVNotice(broadCast);
        }
    }
}
