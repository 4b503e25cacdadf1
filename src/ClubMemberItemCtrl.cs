/*
 * One row of the club member list. SetInfo fills it from a ClubMemberInfoBean: job name, self
 * marker, head icon, level, total, yesterday's and today's contribution, VIP and online or offline
 * duration. A click forwards this item to the grid's registered handler object by method name.
 */
using UnityEngine;

public class ClubMemberItemCtrl : UISuperGridItemCtrl
{
    public UIImageCtrl imgHead;
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblJob;
    public UILabel lblGX;
    public UILabel lblYesterdayAttribution;
    public UILabel lblTodayAttribution;
    public UILabel lblLastLogin;
    public UIVIPCtrl vipCtrl;

    public GameObject selfMarkGo;

    [HideInInspector]
    public ClubMemberInfoBean clubMemberInfo;
    private JobTemplateVO jobTempData;
    public override void SetInfo(UISuperGridItemInfo data)//数据在itemInfo的参数中
    {
        clubMemberInfo = (ClubMemberInfoBean)data.mDataBase;
        // When no job template is found, the job label keeps its previous text.
        jobTempData = JobTemplateVODataCenter.GetTemplateVO(clubMemberInfo.title,true);

        if (jobTempData != null)
        {
            lblJob.text = StormLocalization.Get(jobTempData.nameID);
        }

        selfMarkGo.SetActive(RoleDataCenter.roleInfoData.roleInfoBean.roleKey == clubMemberInfo.uid);

        imgHead.SetImage(clubMemberInfo.headIcon);
        this.lblName.text = clubMemberInfo.roleName.ToString();
        this.lblLevel.text = string.Format("Lv.{0}", clubMemberInfo.roleLv);

        lblGX.text = clubMemberInfo.totalContribute.ToString();
        lblYesterdayAttribution.text = clubMemberInfo.yestContribute.ToString();
        lblTodayAttribution.text = clubMemberInfo.todayContribute.ToString();
        vipCtrl.SetVIP(clubMemberInfo.vipLv);

        if (clubMemberInfo.isOnline == 1)
        {
            lblLastLogin.text = StormLocalization.Get("Club_Member_Online");
        }
        else
        {
            // Shows only the largest nonzero unit of days, hours or minutes; under a minute
            // offline leaves the label unchanged.
            int day = MUtils.GetTimeDurationCompareNow(clubMemberInfo.lastLoginTime, EmTimeType.DAY);
            int hour = MUtils.GetTimeDurationCompareNow(clubMemberInfo.lastLoginTime, EmTimeType.HOUR);
            int minute = MUtils.GetTimeDurationCompareNow(clubMemberInfo.lastLoginTime, EmTimeType.MINUTE);

            if (day > 0)
            {
                lblLastLogin.text = string.Format(StormLocalization.Get("Club_Offline_{0}days_Before"), day);
            }
            else if (hour > 0)
            {
                lblLastLogin.text = string.Format(StormLocalization.Get("Club_Offline_{0}hours_Before"), hour);
            }
            else if (minute > 0)
            {
                lblLastLogin.text = string.Format(StormLocalization.Get("Club_Offline_{0}minutes_Before"), minute);
            }
        }
    }

    public override void OnClick()
    {
        // Passes this control itself, so the receiving method takes a ClubMemberItemCtrl;
        // DontRequireReceiver makes a missing method a silent no-op.
        if (handleObject != null && null != clickFunctionName)
        {
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }

}
