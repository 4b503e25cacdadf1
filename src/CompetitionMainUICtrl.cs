/*
 * Controls the main-city competition entry widget. It checks, at start, on pause and at four daily
 * times derived from the competition template, whether the competition function is available, and
 * asks the server whether the contest is open. When the server reports that the player meets the
 * entry condition, it requests main info and status and subscribes to status and sign-up changes.
 * These changes decide whether the widget scales in with a notice or scales out. OnClick opens the
 * competition panel on the chosen tab.
 */
using UnityEngine;


public class CompetitionMainUICtrl : MonoBehaviour {

    private const int CompetitionFunctionId = 93;

    public UILabel noticeLabel;

    //报名时间
    private System.DateTime checkTimeOnSignUp;
    //报名截至
    private System.DateTime checkTimeOnSignOver;
    //海选
    private System.DateTime checkTimeOnBattleBegin;
    // 8强轮
    private System.DateTime checkTimeOnBattleEnd;

    /// <summary>
    /// Tab index passed to the competition panel; both notice cases set it to 0.
    /// </summary>
    private int goingtab;
    //动画控制
    public float flyTime;
	void Start () {
        CheckFunctionOpen();
        CompetitionConstantsTemplateVO template = CompetitionConstantsTemplateVODataCenter.GetTemplateVO(1);
        System.DateTime serverTime = SystemDataCenter.GetServerDateTime();

        // Template times are milliseconds since midnight. For example, signupStart 36,000,000 is
        // 36,000 seconds, so hour 10 and minute 600 % 60 = 0, giving 10:00 today, then 10:01 after
        // the added minute.
        checkTimeOnSignUp = new System.DateTime(serverTime.Year, serverTime.Month, serverTime.Day, template.signupStart / 1000 / (60 * 60), (template.signupStart / 1000 / 60) % 60, 0).AddMinutes(1);
        if (serverTime > checkTimeOnSignUp)
        {
            // A time already passed today moves to the same time tomorrow, so the first check
            // always lies in the future.
            checkTimeOnSignUp = checkTimeOnSignUp.AddDays(1);
        }
        // CheckFunctionOpen is registered under a fixed key for this time, with a period of 24 *
        // 3600 = 86400.
        ServerTimer.Instance.AddExecuteTimeList("checkTimeOnSignUp", CheckFunctionOpen, checkTimeOnSignUp, 24 * 3600 * 1f, false);

        checkTimeOnSignOver = new System.DateTime(serverTime.Year, serverTime.Month, serverTime.Day, template.signupEnd / 1000 / (60 * 60), (template.signupEnd / 1000 / 60) % 60, 0).AddMinutes(1);
        if (serverTime > checkTimeOnSignOver)
        {
            checkTimeOnSignOver = checkTimeOnSignOver.AddDays(1);
        }
        ServerTimer.Instance.AddExecuteTimeList("checkTimeOnSignOver", CheckFunctionOpen, checkTimeOnSignOver, 24 * 3600 * 1f, false);

        checkTimeOnBattleBegin = new System.DateTime(serverTime.Year, serverTime.Month, serverTime.Day, template.auditionStart / 1000 / (60 * 60), (template.auditionStart / 1000 / 60) % 60, 0).AddMinutes(1);
        if (serverTime > checkTimeOnBattleBegin)
        {
            checkTimeOnBattleBegin = checkTimeOnBattleBegin.AddDays(1);
        }
        ServerTimer.Instance.AddExecuteTimeList("checkTimeOnBattleBegin", CheckFunctionOpen, checkTimeOnBattleBegin, 24 * 3600 * 1f, false);

        // The battle-end check is 11 round lengths after auditionStart. If that sum reaches a full
        // day in milliseconds, the hour passed to DateTime is 24 or more and the constructor
        // throws.
        checkTimeOnBattleEnd = new System.DateTime(serverTime.Year, serverTime.Month, serverTime.Day, (template.auditionStart + template.roundTime * 11) / 1000 / (60 * 60), ((template.auditionStart + template.roundTime * 11) / 1000 / 60) % 60, 0).AddMinutes(1);
        if (serverTime > checkTimeOnBattleEnd)
        {
            checkTimeOnBattleEnd = checkTimeOnBattleEnd.AddDays(1);
        }
        ServerTimer.Instance.AddExecuteTimeList("checkTimeOnBattleEnd", CheckFunctionOpen, checkTimeOnBattleEnd, 24 * 3600 * 1f, false);

        // Starts the chain: a condition reply triggers OnConditionStateReceive, which only then
        // subscribes to status updates.
        DynamicDataCenter.RequestData(EmDataType.Competition_MeetCondition, OnConditionStateReceive, true);
    }
    void OnDestroy()
    {
        // Also removes the two status subscriptions that OnConditionStateReceive may have added.
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_Status, OnCheckDateReceive);
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_SignState, OnCheckDateReceive);
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_MeetCondition, OnConditionStateReceive);
    }
    void OnApplicationPause()
    {
        CheckFunctionOpen();
    }
	//获取是否开启
	public void CheckFunctionOpen()
	{
        // A function disabled by GM, or not yet opened for this role, sends no request.
        if (FunctionOpenMgr.CheckFunctionOffByGM(CompetitionFunctionId))
        {
            return;
        }
        if (!RoleDataCenter.IsFunctionOpened(CompetitionFunctionId))
        {
            return;
        }
        //检查竞技场状态
        ContestCGMessage.CG_Get_ContestOpen();
	}
    void CheckState()
    {
        ContestCGMessage.CG_Get_MainContestInfo();
        ContestCGMessage.CG_Get_ContestStatus();
    }

    void OnConditionStateReceive(params object[] para)
    {
        // Nothing is requested or subscribed until the entry condition is met.
        if (CompetitionDataCenter.isMeetCondition)
        {
            CheckState();
            DynamicDataCenter.RequestData(EmDataType.Competition_Status, OnCheckDateReceive, true);
            DynamicDataCenter.RequestData(EmDataType.Competition_SignState, OnCheckDateReceive, false);

        }
    }

	void OnCheckDateReceive(params object[] para)
    {
        //读取竞技场状态
        bool isShowNotice = false;
        string noticeString = string.Empty;
        // Without main contest info the notice stays hidden and the widget scales out.
        if (CompetitionDataCenter.mainMsg != null)
        {
            // First case: sign-up is open and the player has not signed up yet.
            if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP && !CompetitionDataCenter.HasSignUp)
            {
                noticeString = StormLocalization.Get("Compeition_IWantSignUp");
                isShowNotice = true;
                goingtab = 0;
            }
            else if (CompetitionDataCenter.GetFightstate() > 0)
            {
                noticeString = StormLocalization.Get("Compeition_isFighting");
                isShowNotice = true;
                goingtab = 0;
            }
        }
        noticeLabel.gameObject.SetActive(isShowNotice);

        if (isShowNotice)
        {
            // Scales the whole widget to full size; Hide scales it to zero over the same flyTime.
            Show();

        }
        else
        {
            Hide();
        }
        // The label text is set after the tween starts; an empty string is written when no notice
        // applies.
        noticeLabel.text = noticeString;

	}
    void OnClick()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("CompetitionPanel", goingtab);
    }

    public void Hide()
    {
        TweenScale.Begin(gameObject, flyTime, Vector3.zero);
    }
    public void Show()
    {
        TweenScale.Begin(gameObject, flyTime, Vector3.one);
    }
}
