/*
 * Runs the same scroll-and-finish loop as the player notice, against UISystemHornPanel. It moves
 * by moveSpeed each FixedUpdate, hides the panel in battle, and reports SYSTEM_NOTICE once its
 * right edge passes bottomLeft.
 */
using UnityEngine;

public class TopSystemNotice : TopHornNoticeBase
{ 
    private void FixedUpdate()
    {
        if (!showing)
            return;

        if (UISystemHornPanel.instance != null)
        {
            if (Main.IsInBattle())
            {
                UISystemHornPanel.instance.gameObject.SetActive(false);
                return;
            }
            Vector3 pos = transform.localPosition + Time.deltaTime * moveSpeed;
            transform.localPosition = pos;
            float deleteX = UISystemHornPanel.instance.bottomLeft.localPosition.x;
            float windowContainerX = pos.x+ textWidth;
            if (windowContainerX < deleteX)
            {
                showing = false;
                // Reporting the finish clears the panel's playingNotice and starts its cooldown,
                // after which the next queued notice plays.
                UISystemHornPanel.instance.OnOneNoticeFinished((int)NoticeType.SYSTEM_NOTICE);
                Destroy(gameObject);
            }
        }

    }
}
