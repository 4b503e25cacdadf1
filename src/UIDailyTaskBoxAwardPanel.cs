/*
 * Reward preview for a chest. SetInfo stores the rewards, status and claim callback, picks which
 * button and label text to show, and fills the award grid; the claim button runs the callback and
 * closes.
 */
using System.Collections.Generic;

public class UIDailyTaskBoxAwardPanel : UIPanelCtrlBase
{
    CommonDefine.voidfunc handleFunc;
    List<RewardData> rewardList;
    BoxStaus status;

    public UIButton btnGetAward;
    public UIButton btnCanNotGetAward;

    public UILabel lblGetAward; //领取奖励文字
    public UILabel lblCanNotGetAward;

    public AwardGridCtrl awardGrid;

    /// <summary>
    /// Opening does nothing here; the panel is populated through SetInfo.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        
    }
    protected override void _OnClose()
    {
        
    }

    public void SetInfo(List<RewardData> RewardList, BoxStaus status, CommonDefine.voidfunc func)
    {
        this.rewardList = RewardList;
        this.status = status;
        this.handleFunc = func;
        // CanOpen shows the claim button, while close and Opened show the other button with their
        // own text. Any other status hides both buttons.
        if (this.status == BoxStaus.CanOpen) //可领取
        {
            lblGetAward.text = StormLocalization.Get("FB_Award_CanGet");
            lblCanNotGetAward.text = StormLocalization.Get("FB_Award_CanGet");
            btnGetAward.gameObject.SetActive(true);
            btnCanNotGetAward.gameObject.SetActive(false);
        }
        else if (this.status == BoxStaus.close) //不可领取
        {
            lblGetAward.text = StormLocalization.Get("FB_Award_NotReach");
            lblCanNotGetAward.text = StormLocalization.Get("FB_Award_NotReach"); 
            btnGetAward.gameObject.SetActive(false);
            btnCanNotGetAward.gameObject.SetActive(true);
        }
        else if (this.status == BoxStaus.Opened) //已领取
        {
            lblGetAward.text = StormLocalization.Get("FB_Award_AlreadyGet");
            lblCanNotGetAward.text = StormLocalization.Get("FB_Award_AlreadyGet");
            btnGetAward.gameObject.SetActive(false);
            btnCanNotGetAward.gameObject.SetActive(true);
        }
        else
        {
            btnGetAward.gameObject.SetActive(false);
            btnCanNotGetAward.gameObject.SetActive(false);
        }

        awardGrid.ShowAwards( rewardList);

    }

    public void OnBtnGetAwardClick()
    {
        // handleFunc is the delegate passed to SetInfo, so SetInfo must run before this button is
        // used.
        handleFunc();
        CloseClick();
    }

    /// <summary>
    /// Closes without claiming.
    /// </summary>
    public void OnClick()
    {
        CloseClick();
    }
}
