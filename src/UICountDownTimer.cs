/*
 * Counts down from a number of milliseconds into a UILabel on the same GameObject. StartCountDown
 * stores the duration and the message targets, then starts timing from UTC wall-clock milliseconds
 * or from Time.time. Each Update works out the time left as the duration minus the time elapsed
 * since the start. While time is left it shows the value and may send a one-time warning message.
 * When the time runs out it stops and sends the end message to the handler with SendMessage.
 */
using UnityEngine;
using System;

public class UICountDownTimer : MonoBehaviour
{
    public enum TimerType
    {
        SystemTime,
        UnityTime,
    };

    /// <summary>
    /// Custom formatter; it receives the remaining milliseconds and the label in place of the
    /// default h:m:s text.
    /// </summary>
    public delegate void ShowTimeFunc(long time, UILabel label);

    private long m_time = 0;
    private GameObject m_handler = null;
    private string m_endfunc = null;//注意：这两个变量要么都不传，要么一起传。
    private UILabel m_timeLabel = null;//显示时间的组件
    /// <summary>
    /// In milliseconds. With the default 0 the warning never fires, because Update needs the time
    /// left to be both above 0 and at most 0.
    /// </summary>
    private long m_warningTime;  //警告时间
    private string m_warningFunc;//和m_warningTime搭配

    TimerType m_timerType = TimerType.SystemTime;

    private ShowTimeFunc m_showTimeFunc = null;

    private bool m_isTime = false;
    private long m_beginTime = 0;       //记录一下开始计时的系统时间
    private bool m_isWarning = false;

    void Update()
    {
        // Skipping frames does not pause the count, because the time left is always measured from
        // the start time.
        if (!MUtils.IsActive(transform))
            return;

        if (m_isTime)
        {
            long usetime = 0;
            if (m_timerType == TimerType.SystemTime)
            {
                usetime = m_time - (MUtils.GetUtcDateTimeJAVALong() - m_beginTime);
            }
            else if (m_timerType == TimerType.UnityTime)
            {
                // Time.time is scaled game time in seconds; multiplying by 1000 gives milliseconds
                // to match m_time.
                usetime = m_time - ((Int64)(Time.time * 1000) - m_beginTime);
            }
            else 
            {
                usetime = m_time - (MUtils.GetUtcDateTimeJAVALong() - m_beginTime);
            }

            // Example: m_time 5000 with 3000 elapsed leaves 2000, shown as 00:00:02; with a
            // warningTime of 2500 the warning fires too.
            if (usetime > 0)
            {
                ShowTime(usetime);

                if (!m_isWarning && usetime <= m_warningTime)
                {
                    warning();
                }
            }
            else
                TimeOver();
        }
    }

    //开启倒计时功能:time为倒计时毫秒数，endfunc为倒计时结束所调用的func
    public void StartCountDown(long time, GameObject handler, string endfunc, TimerType type = TimerType.SystemTime, long warningTime = 0, string warningFunc = null)
    {
        m_time = time;
        m_handler = handler;
        m_endfunc = endfunc;
        m_timerType = type;
        m_warningTime = warningTime;
        m_warningFunc = warningFunc;
        m_timeLabel = gameObject.GetComponent<UILabel>();

        // Without a UILabel on this GameObject the countdown never starts.
        if (m_timeLabel == null)
            return;

        BeginCountDown();
    }

    //Unity流逝的时间为0时(场景加载时、Time.timeScale=0等情况)会造成倒计时的无效
    void BeginCountDown()
    {
        m_isTime = true;
        if (m_timerType == TimerType.SystemTime)
        {
            m_beginTime = MUtils.GetUtcDateTimeJAVALong();
        }
        else if (m_timerType == TimerType.UnityTime)
        {
            m_beginTime = (Int64)(Time.time * 1000);
        }
        else
        {
            m_beginTime = MUtils.GetUtcDateTimeJAVALong();
        }
    }

    public void SetShowTimeFunc(ShowTimeFunc func)
    {
        m_showTimeFunc = func;
    }

    //时间的显示:格式为:时:分:秒
    void ShowTime(long time)
    {
        if (m_showTimeFunc != null)
        {
            m_showTimeFunc(time, m_timeLabel);
        }
        else
        {
            int h, m, s;
            // Example: 3725000 ms gives h=1, m=2, s=5, shown as 01:02:05; hours above 99 show more
            // digits.
            h = (int)(time / (1000 * 3600));
            m = (int)((time % (1000 * 3600)) / (1000 * 60));
            s = (int)((time % (1000 * 60)) / 1000);
            m_timeLabel.text = string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
        }
    }

    //时间到后调用func函数
    void TimeOver()
    {
        // Timing stops before the message is sent, so Update does not send it again on later
        // frames.
        m_isTime = false;
        if (m_handler != null && !string.IsNullOrEmpty(m_endfunc))
            m_handler.SendMessage(m_endfunc);
    }

    //警告方法
    void warning()
    {
        // Setting this flag first means the warning fires at most once.
        m_isWarning = true;
        if (m_warningFunc != null)
            m_handler.SendMessage(m_warningFunc);
    }

}
