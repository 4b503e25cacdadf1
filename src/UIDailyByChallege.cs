/*
 * Confirmation dialog for buying a daily-instance challenge. It is opened with a diamond cost, a
 * target GameObject and a method name, shows the cost and the VIP purchases left, and on OK sends
 * that method name to the target.
 */
using UnityEngine;

public class UIDailyByChallege : UIPanelCtrlBase
{
    public UILabel noticeLeft;
    public UILabel noticeRight;

    public UIVIPCtrl vipCtrl;
    public UILabel vipTimesLabel;

    public VipPrivilegeTipCtrl vipPrivilegeTipCtrl;

    GameObject handleObj;
    string okFunName;
    int costNum;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // Arguments arrive in the order UIDailyInstancePanel.OnAddChallegeClick passes them: cost,
        // target object, method name.
        ShowNotice((int)obj[0], (GameObject)obj[1], (string)obj[2]);
    }

    public void ShowNotice( int moneyNum,  GameObject handleObj,  string okFunName)
    {
        costNum = moneyNum;
        noticeLeft.text = string.Format(StormLocalization.Get("DialyBuyChallegeNoticeLeft"), moneyNum);
        noticeRight.text = StormLocalization.Get("DialyBuyChallegeNoticeRight");


        int buyTimes = DailyInstanceDataCenter.BuyTime;
        int vipLevel = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        int maxVipTimes = VipPrivilegeTemplateVODataCenter.GetTemplateVO(vipLevel+1).buyDailyInstance;

        vipCtrl.SetVIP(vipLevel);
        // Purchases left are the VIP template limit minus purchases already made, e.g. 5 - 2 shown
        // as 3 of 5.
        vipTimesLabel.text = string.Format(StormLocalization.Get("daily_buy_challege_times"), maxVipTimes - buyTimes, maxVipTimes);
        vipPrivilegeTipCtrl.SetCtrl();

        this.handleObj = handleObj;
        this.okFunName = okFunName;
    }

    public void OnOkClick()
    {
        // The target is messaged only when the diamond check passes; the dialog closes in every
        // case.
        if (MUtils.CheckUserDiamondAndShowNotice(costNum) && null != handleObj)
        {
            handleObj.SendMessage(okFunName);
        }

        CloseClick();
    }
}
