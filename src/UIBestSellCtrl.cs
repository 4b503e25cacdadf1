/*
 * The entry widget for the limited-time best-sell offer. It starts hidden, requests the offer info
 * and reward data, and becomes visible only while the remaining server time is positive and the
 * status is not 3. While visible it runs a countdown that hides it again at zero. Reward data also
 * hides it. A click opens the offer panel, or, once time has run out, shows an expiry tip and
 * hides the widget. Both callbacks are removed on destroy.
 */
using UnityEngine;

public class UIBestSellCtrl : MonoBehaviour
{
    public UIParticleEffect getAwardEffect;                                 //领取奖励特效
    public UICountDownTimer countDownTimer;                                 //倒计时

    void Start()
    {
        // Starts hidden, and only ShowBestSellInfo can make it visible.
        gameObject.SetActive(false);
        //请求数据
        DynamicDataCenter.RequestData(EmDataType.BESTSELLINFO, ShowBestSellInfo, true);
        DynamicDataCenter.RequestData(EmDataType.BESTSELLREWARD, ShowBestSellReward, true);
    }


    /// <summary>
    /// 显示奖励
    /// </summary>
    private void ShowBestSellReward(params object[] paras)
    {
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.BESTSELLINFO, ShowBestSellInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.BESTSELLREWARD, ShowBestSellReward);
    }

    /// <summary>
    /// 显示每日限购信息
    /// </summary>
    /// <param name="paras"></param>
    public void ShowBestSellInfo(params object[] paras)
    {
        if (ChargeDataCenter.bestSellData == null)
        {
            gameObject.SetActive(false);
            return;
        }

        // Remaining milliseconds are surplustime minus the real time elapsed since
        // GetBestSellDataServerTime. For example, 600000 ms with 100 s elapsed leaves 500000 ms.
        long lastcount_down = ChargeDataCenter.bestSellData.surplustime - (long)((Time.realtimeSinceStartup - ChargeDataCenter.GetBestSellDataServerTime) * 1000f);

        if (lastcount_down > 0 && ChargeDataCenter.bestSellData.status != 3)
        {
            gameObject.SetActive(true);
            // When the countdown ends, the timer calls TimeOver on this game object.
            countDownTimer.StartCountDown(lastcount_down, gameObject, "TimeOver",
                                                UICountDownTimer.TimerType.SystemTime, 0, null);
            countDownTimer.SetShowTimeFunc(ShowTimeFunc);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void ShowTimeFunc(long time, UILabel timeLabel)
    {
        // Converts milliseconds to seconds. With 90000 seconds and a DayHaveSec of 86400, the
        // label shows a day count of 1 followed by GetTimeString of the full 90000 seconds.
        time = time / 1000;
        long day = time / ChargeDataCenter.DayHaveSec;
        if (day > 0)
        {
            timeLabel.text = day + StormLocalization.Get("Id_General_Day") + MUtils.GetTimeString(time);
        }
        else
        {
            timeLabel.text = MUtils.GetTimeString(time);
        }
    }

    void TimeOver()
    {
        gameObject.SetActive(false);
    }

    public void OnBtnShowBestSellPanel()
    {
        // The remaining time is computed again at click time, because the widget can stay visible
        // after the countdown snapshot was taken.
        long lastcount_down = ChargeDataCenter.bestSellData.surplustime - (long)((Time.realtimeSinceStartup - ChargeDataCenter.GetBestSellDataServerTime) * 1000f);
        if (lastcount_down > 0)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("PreferentialRewardsPanel");
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("BestSell_OutOfDate"), true, "ffffff");
            gameObject.SetActive(false);
        }
    }
}
