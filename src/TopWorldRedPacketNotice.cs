using UnityEngine;


/// <summary>
/// Scrolls a red-packet notice on the player horn panel at its own fixed speed. Once the notice is
/// fully past bottomLeft, it reports SYSTEM_REDPACket_NOTICE so the panel collapses the red-packet
/// background rather than the normal one.
/// </summary>
public class TopWorldRedPacketNotice : TopHornNoticeBase
{
    /// <summary>
    /// Static and shared by every red-packet notice: 200 local units per second to the left,
    /// independent of the inherited moveSpeed.
    /// </summary>
    public static Vector3 redpacketMoveSpeed = new Vector3(-200, 0, 0);
    private void FixedUpdate()
    {
        if (!showing)
            return;

        if (UIPlayerHornPanel.instance != null)
        {
            if (Main.IsInBattle())
            {
                UIPlayerHornPanel.instance.gameObject.SetActive(false);
                return;
            }
            Vector3 pos = transform.localPosition + Time.deltaTime * redpacketMoveSpeed;
            transform.localPosition = pos;
            if (UIPlayerHornPanel.instance != null)
            {
                float deleteX = UIPlayerHornPanel.instance.bottomLeft.localPosition.x;
                float windowContainerX = pos.x + textWidth;
                if (windowContainerX < deleteX)
                {
                    showing = false;
                    UIPlayerHornPanel.instance.OnOneNoticeFinished((int)NoticeType.SYSTEM_REDPACket_NOTICE);
                    GameObject.Destroy(gameObject);
                }
            }
        }

    }
}
