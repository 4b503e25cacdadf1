/*
 * Shows one score reward box of a limited recruit activity and opens its reward panel when
 * clicked. SetInfo switches between the opened and closed box models and plays the ready effect
 * while the box can be opened. It plays the open effect only on a CanOpen to Opened change,
 * detected by comparing with the status from the previous call, and shows the box's score.
 * OnBoxClick passes the stored rewards and status to the reward panel with a callback that
 * requests the reward from the server.
 */
using UnityEngine;
using Sn142036;

public class UILimitRecruitScoreBoxDetail : MonoBehaviour {
    //关闭状态箱子
    public GameObject closeBoxGo;
    //打开状态箱子
    public GameObject openBoxGo;
    //获取积分
    public UILabel numLabel;

    //激活活动特效
    public ParticleSystem openEffect;

    public ParticleSystem readyEffect;

    /// <summary>
    /// Kept between SetInfo calls so a status change can be detected; starts at the enum's default
    /// value.
    /// </summary>
    private BoxStaus status;
    /// <summary>
    /// 积分箱数据
    /// </summary>
    private LimitRecruitScoreBoxInfo limitRecruitScoreBoxInfo;

    /// <summary>
    /// 设置信息
    /// </summary>
    /// <param name="info"></param>
    public void SetInfo(LimitRecruitScoreBoxInfo info) {
        gameObject.SetActive(true);
        limitRecruitScoreBoxInfo = info;
        BoxStaus oldStatus = status;
        status = info.status;
        if (status == BoxStaus.Opened) {
            openBoxGo.SetActive(true);
            closeBoxGo.SetActive(false);
        } else {
            openBoxGo.SetActive(false);
            closeBoxGo.SetActive(true);
        }
        if (status == BoxStaus.CanOpen) {
            //播放待开启特效
            readyEffect.gameObject.SetActive(true);
            readyEffect.Play();
            openEffect.gameObject.SetActive(false);
        } else {
            //显示开启的特效
            readyEffect.gameObject.SetActive(false);
            readyEffect.Stop(false);
            // The open effect plays only when this same box moves from CanOpen to Opened, not when
            // it is first shown already opened.
            if (oldStatus == BoxStaus.CanOpen && status == BoxStaus.Opened) {
                openEffect.gameObject.SetActive(true);
                openEffect.Play();
            }
        }
        numLabel.text = info.limitRecruitScoreRewardBean.score.ToString();
    }

    public void OnBoxClick() {
        UIDailyTaskBoxAwardPanel dailyTaskBoxAwardPanel = UIPanelManagerMainCity.GetInstance().OpenPanel("DailyTaskBoxAwardPanel") as UIDailyTaskBoxAwardPanel;
        // The callback sends the reward request using the activity and score IDs stored by the
        // last SetInfo call.
        dailyTaskBoxAwardPanel.SetInfo(limitRecruitScoreBoxInfo.limitRecruitScoreRewardBean.rewardList, status, () => {
            ActivityCGMessage.CG_Get_ActivityReward(limitRecruitScoreBoxInfo.activityId, limitRecruitScoreBoxInfo.limitRecruitScoreRewardBean.scoreId, 1,true);
        });
    }
}
