/*
 * Replays one player broadcast a set number of times. Play starts a repeating timer, and each tick
 * outside battle pushes the broadcast to UIPlayerHornPanel and counts down. After the last play,
 * the object removes itself from the pool and is destroyed.
 */
using UnityEngine;

public class PlayerBroadcastWithCD : MonoBehaviour
{
    public Broadcast broadCast;

    public int playLeftTimes;

    public void SetBroadcastWithCD(Broadcast bc)
    {
        this.broadCast = bc;
        playLeftTimes = bc.count;
    }

    public void Play()
    {
        if (broadCast.intervaltime == 0)
        {
            // intervaltime is in milliseconds. A value of 0 falls back to 5 s, and that value is
            // written back into the Broadcast object.
            broadCast.intervaltime = 5000;
        }

        InvokeRepeating("ShowBroadCast", 0, broadCast.intervaltime / 1000f);
    }

    public void ShowBroadCast()
    {
        // Ticks during battle are skipped without using up a play.
        if (Main.IsInBattle())
            return;
        if (broadCast != null)
        {
            // A count of 3 with a 2000 ms interval plays at 0, 2 and 4 s, then removes itself.
            playLeftTimes--;
            TDDebug.LogUI("player play Left Times:" + playLeftTimes);
            UIPlayerHornPanel.AddTVNotice(broadCast);

            if (playLeftTimes <= 0)
            {
                TDDebug.LogUI("移除~~~~~~player Broadcast");
                playLeftTimes = 0;

                CancelInvoke("ShowBroadCast");
                UIPlayerHornPanel.RemoveNoticeFromPool(this);
                Destroy(gameObject);
                return;
            }

        }
    }
}
