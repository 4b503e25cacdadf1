/*
 * Scrolls one player horn notice by the inherited moveSpeed each FixedUpdate. Once its right edge,
 * x plus textWidth, passes the panel's bottomLeft x, it tells UIPlayerHornPanel it has finished
 * and destroys itself.
 */
using UnityEngine;

public class TopPlayerNotice : TopHornNoticeBase
{

    private void FixedUpdate()
    {
        if (!showing)
            return;

        if (UIPlayerHornPanel.instance != null)
        {
            // In battle the whole panel is hidden and the notice stops moving. AddTVNotice with a
            // null notice makes the panel active again.
            if (Main.IsInBattle())
            {
                UIPlayerHornPanel.instance.gameObject.SetActive(false);
                return;
            }
            Vector3 pos = transform.localPosition + Time.deltaTime * moveSpeed;
            transform.localPosition = pos;
            if (UIPlayerHornPanel.instance != null)
            {
                float deleteX = UIPlayerHornPanel.instance.bottomLeft.localPosition.x;
                float windowContainerX = pos.x + textWidth;
                if (windowContainerX < deleteX)
                {
                    showing = false;
                    UIPlayerHornPanel.instance.OnOneNoticeFinished((int)NoticeType.PLAYER_NOTICE);
                    Destroy(gameObject);
                }
            }
        }

    }
}
