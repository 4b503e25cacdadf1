/*
 * Keeps a UI element over a world-space transform. Each LateUpdate, the target position plus an
 * X/Y offset is projected to screen coordinates by the main camera, then back into world space by
 * BattleTip's UI camera. An optional countdown deactivates the object when it runs out.
 */
using UnityEngine;
using XLua;

public class UIFollowMainCam : MonoBehaviour
{
    public Transform transFollow;
    public float offsetX;
    public float offsetY;
    private float showTimer;

    public void SetDeactiveTime(float dur)
    {
        showTimer = dur;
    }

    public void SetFollow(Transform trans, float offX, float offY)
    {
        transFollow = trans;
        if (transFollow != null)
        {
            offsetX = offX;
            offsetY = offY;
            FollowMainCam();
        }
    }

    public void FollowMainCam()
    {
        Vector3 trueWorldPos = transFollow.position;
        trueWorldPos.x += offsetX;
        trueWorldPos.y += offsetY;
        Vector3 posInScreen = Camera.main.WorldToScreenPoint(trueWorldPos);
        trueWorldPos = BattleTip.uiCamera.ScreenToWorldPoint(posInScreen);
        // Depth comes from the parent, so the element stays on its UI plane whatever depth the
        // back-projection produced.
        trueWorldPos.z = transform.parent.position.z;
        transform.position = trueWorldPos;
    }

    void LateUpdate()
    {
        // A timer of zero or less means the element is never hidden automatically.
        if (showTimer > 0)
        {
            showTimer -= Time.deltaTime;
            if (showTimer <= 0)
            {
                showTimer = 0;
                gameObject.SetActive(false);
                return;
            }
        }

        if (transFollow != null)
        {
            FollowMainCam();
        }
    }

}
