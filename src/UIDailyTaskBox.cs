/*
 * A daily-task chest. SetInfo reads its status from DailyTaskDatacenter, shows the open or closed
 * model, plays a ready effect while it can be opened and an open effect on the change to opened.
 * Clicking hands the box to the task panel.
 */
using UnityEngine;

public class UIDailyTaskBox : MonoBehaviour
{
    public dailychestTemplateVO tmplData;
    public GameObject closeBoxGo;
    public GameObject openBoxGo;
    public UILabel numLabel;
    public BoxStaus status;

    public ParticleSystem openEffect;
    public ParticleSystem readyEffect;
    public UIWidget effectWidget;

    UIDailyTaskPanel dailyTaskPanel;

    void Awake()
    {

    }

    public void SetInfo(dailychestTemplateVO tmpl, UIDailyTaskPanel panel)
    {
        tmplData = tmpl;
        dailyTaskPanel = panel;
        // Status from the previous SetInfo call, so the open effect fires only when a refresh sees
        // CanOpen turn into Opened.
        BoxStaus pstatus = status;
        status = DailyTaskDatacenter.GetBoxStatus(tmpl.id);
        if (status == BoxStaus.Opened)
        {
            openBoxGo.SetActive(true);
            closeBoxGo.SetActive(false);
        }
        else
        {
            openBoxGo.SetActive(false);
            closeBoxGo.SetActive(true);         
        }

        if (status == BoxStaus.CanOpen)
        {
            readyEffect.gameObject.SetActive(true);
            readyEffect.Play(true);
            openEffect.gameObject.SetActive(false);
        }
        else
        {
            readyEffect.gameObject.SetActive(false);
            readyEffect.Stop(false);
            if (pstatus == BoxStaus.CanOpen && status == BoxStaus.Opened)
            {
                openEffect.gameObject.SetActive(true);
                openEffect.Play(true);
            }
        }
        // Shows the point threshold that GetBoxStatus compares with the current points.
        numLabel.text = tmplData.code.ToString();
    }

    public void OnBoxClick()
    {
        dailyTaskPanel.ShowBoxRewardPanel(this);
    }



}
