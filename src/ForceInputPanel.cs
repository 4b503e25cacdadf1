/*
 * Shows and hides a global blocking panel reached through UIPanelManagerGlobal, with optional
 * message text, a recharge notice and automatic closing. Hiding is deferred:
 * ShowForceInputPanel(false) only records a deadline one real-time second ahead. Update
 * deactivates the panel after that deadline, unless a later show call has set isShowPanel back to
 * true.
 */
using UnityEngine;

public class ForceInputPanel : UIPanelCtrlBase
{
    public const float disableDelayTime = 1.0f;
    public UILabel lblShowStr;
    public GameObject objRechargeNotice;
    public GameObject objBg;
    public float panelOpenTime = 0;
    public bool isShowPanel = true;
    void Update()
    {
        // Uses unscaled real time, so the delay holds even while Time.timeScale is zero.
        if (!isShowPanel && panelOpenTime < Time.realtimeSinceStartup)
        {
            gameObject.SetActive(false);
            lblShowStr.text = string.Empty;
        }
    }
    public static void ShowForceInputPanel(bool isShow, string showStr = null, bool isrecharge = false, float closeAuto=0)
    {

        UIPanelManagerGlobal.GetInstance().forceInputPanel.isShowPanel = isShow;
        UIPanelManagerGlobal.GetInstance().forceInputPanel.objRechargeNotice.SetActive(isrecharge);
        if (isShow)
        {
            UIPanelManagerGlobal.GetInstance().forceInputPanel.gameObject.SetActive(true);

            if (!string.IsNullOrEmpty(showStr))
            {
                UIPanelManagerGlobal.GetInstance().forceInputPanel.lblShowStr.text = showStr;
                UIPanelManagerGlobal.GetInstance().forceInputPanel.objBg.gameObject.SetActive(true);
            }
            else
            {
                UIPanelManagerGlobal.GetInstance().forceInputPanel.lblShowStr.text = string.Empty;
                UIPanelManagerGlobal.GetInstance().forceInputPanel.objBg.gameObject.SetActive(false);
            }

            // Only delays above half a second schedule Hide; e.g. closeAuto 3 calls Hide three
            // seconds later through Invoke by method name.
            if (closeAuto > 0.5)
            {
                UIPanelManagerGlobal.GetInstance().forceInputPanel.Invoke("Hide", closeAuto);
            }
        }
        else
        {
            UIPanelManagerGlobal.GetInstance().forceInputPanel.panelOpenTime = Time.realtimeSinceStartup + disableDelayTime;
        }

    }
    void Hide()
    {
        ForceInputPanel.ShowForceInputPanel(false);
    }
}
