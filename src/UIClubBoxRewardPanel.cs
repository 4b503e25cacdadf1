/*
 * Shows the rewards and claim state of one club score box, and sends a claim request when the
 * player takes it. SetInfo must run before either click handler, because it stores the
 * ClubScoreData that OnBtnGetAwardClick reads for the score id. SetInfo builds a reward list from
 * the template's four reward slots and passes it to the award grid. It also chooses which of the
 * two buttons is visible, and the label text, from the box's state. Both click handlers close the
 * panel through CloseClick, and the claim handler sends its request first.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameItem;

public class UIClubBoxRewardPanel : UIPanelCtrlBase 
{
    public UIButton btnGetAward;                    //"领取"按钮
    public UIButton btnCanNotGetAward;              //"不能领取"按钮
    public UILabel lblGetAward;                     //原来在"领取"按钮上的文字“未领取”
    public UILabel lblCanNotGetAward;               //原来在"不能领取"按钮上的文字“未领取”
    public AwardGridCtrl awardGrid;                 //奖励的Grid
    private ClubScoreData clubScoreData;
    protected override void _OnOpen(params object[] obj)
    {
      
    }
    protected override void _OnClose()
    {

    }


    public void SetInfo(ClubScoreData data)
    {
        clubScoreData = data;
        List<RewardData> rewardList = new List<RewardData>();

        // A slot whose reward type is 0 counts as empty and is skipped. If only slots 1 and 3 have
        // a nonzero type, the list holds two entries in slot order.
        if (data.tmpl.rewardType1 != 0)
        {
            RewardData reward1 = new RewardData();
            reward1.rewardKind = data.tmpl.rewardType1;
            reward1.rewardId = data.tmpl.rewardID1;
            reward1.rewardCount = data.tmpl.rewardNum1;
            rewardList.Add(reward1);
        }

        if (data.tmpl.rewardType2 != 0)
        {
            RewardData reward2 = new RewardData();
            reward2.rewardKind = data.tmpl.rewardType2;
            reward2.rewardId = data.tmpl.rewardID2;
            reward2.rewardCount = data.tmpl.rewardNum2;
            rewardList.Add(reward2);
        }

        if (data.tmpl.rewardType3 != 0)
        {
            RewardData reward3 = new RewardData();
            reward3.rewardKind = data.tmpl.rewardType3;
            reward3.rewardId = data.tmpl.rewardID3;
            reward3.rewardCount = data.tmpl.rewardNum3;
            rewardList.Add(reward3);
        }

        if (data.tmpl.rewardType4 != 0)
        {
            RewardData reward4 = new RewardData();
            reward4.rewardKind = data.tmpl.rewardType4;
            reward4.rewardId = data.tmpl.rewardID4;
            reward4.rewardCount = data.tmpl.rewardNum4;
            rewardList.Add(reward4);
        }

        // Only Reached shows the claimable button. UnReach and Finished both show the unclaimable
        // button and differ only in the label key. Both labels always get the same text.
        if (data.state == ClubScoreRewardState.Reached)
        {
            lblGetAward.text = StormLocalization.Get("FB_Award_CanGet");
            lblCanNotGetAward.text = StormLocalization.Get("FB_Award_CanGet");
            btnGetAward.gameObject.SetActive(true);
            btnCanNotGetAward.gameObject.SetActive(false);
        }
        else if (data.state == ClubScoreRewardState.UnReach)
        {
            lblGetAward.text = StormLocalization.Get("FB_Award_NotReach");
            lblCanNotGetAward.text = StormLocalization.Get("FB_Award_NotReach");
            btnGetAward.gameObject.SetActive(false);
            btnCanNotGetAward.gameObject.SetActive(true);
        }
        else if (data.state == ClubScoreRewardState.Finished)
        {
            lblGetAward.text = StormLocalization.Get("FB_Award_AlreadyGet");
            lblCanNotGetAward.text = StormLocalization.Get("FB_Award_AlreadyGet");
            btnGetAward.gameObject.SetActive(false);
            btnCanNotGetAward.gameObject.SetActive(true);
        }
        else
        {
            // For any other state both buttons are hidden, and the labels keep whatever text they
            // had before.
            btnGetAward.gameObject.SetActive(false);         
            btnCanNotGetAward.gameObject.SetActive(false);
        }

        awardGrid.ShowAwards(rewardList);
    }

    public void OnBtnGetAwardClick()
    {
        // The request carries the template's score id and the current club id from ClubDataCenter.
        ClubCGMessage.CG_Get_Score_Reward(clubScoreData.tmpl.scoreID, ClubDataCenter.clubInfo.id);
        CloseClick();
    }

    public void OnClick()
    {
        CloseClick();
    }
}
