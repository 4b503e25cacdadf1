/*
 * Grid cell for one share task. It shows up to three rewards from the share template and one of
 * four state widgets chosen by the share's status. ShareClick opens an SDK share and, in the SDK
 * callback, reports the share to the server by task id. RewardClick asks the server to grant the
 * reward. Both clicks read the template stored by the last SetData call.
 */
using System.Collections.Generic;
using Ixlarel.Asset;
using UnityEngine;
using Google.ProtocolBuffers;

public class UIShareFundItem : UISuperGridItemCtrl
{
    public List<AwardCtrl> shareRewards;        // 分享奖励

    public UIButton unreachBtn;        //任务前往按钮
    public UIButton shareBtn;          //可分享按钮
    public UIButton rewardBtn;         //领取奖励按钮
    public UILabel GainLabel;          //已领取标识

    public UILabel prompt;

    ShareTemplateVO tmpl;

    public void SetData(Share share) {
        tmpl = ShareTemplateVODataCenter.GetTemplateVO(share.shareid);
        // With no template, tmpl becomes null and the cell keeps its previous display.
        if (tmpl == null)
        {
            return;
        }
        prompt.text = StormLocalization.Get(tmpl.shareName);
        
        RewardData rd1 = new RewardData() {
            rewardKind = tmpl.itemRewardType1,
            rewardId = tmpl.itemRewardID1,
            rewardCount = tmpl.itemRewardAmount1
        };
        RewardData rd2 = new RewardData()
        {
            rewardKind = tmpl.itemRewardType2,
            rewardId = tmpl.itemRewardID2,
            rewardCount = tmpl.itemRewardAmount2
        };
        RewardData rd3 = new RewardData()
        {
            rewardKind = tmpl.itemRewardType3,
            rewardId = tmpl.itemRewardID3,
            rewardCount = tmpl.itemRewardAmount3
        };
        // shareRewards needs at least three entries. A slot is shown only when its reward kind is
        // nonzero, though all three still receive their data.
        shareRewards[0].gameObject.SetActive(rd1.rewardKind != 0);
        shareRewards[1].gameObject.SetActive(rd2.rewardKind != 0);
        shareRewards[2].gameObject.SetActive(rd3.rewardKind != 0);
        shareRewards[0].SetRewardData(rd1, false);
        shareRewards[1].SetRewardData(rd2, false);
        shareRewards[2].SetRewardData(rd3, false);

        // All four widgets are hidden first, so only the one matching the status shows; an unknown
        // status leaves them all hidden.
        unreachBtn.gameObject.SetActive(false);
        shareBtn.gameObject.SetActive(false);
        rewardBtn.gameObject.SetActive(false);
        GainLabel.gameObject.SetActive(false);
        switch ((ShareStatu)share.status) {
            case ShareStatu.UNREACH:
                unreachBtn.gameObject.SetActive(true);
                break;
            case ShareStatu.SHARE:
                shareBtn.gameObject.SetActive(true);
                break;
            case ShareStatu.REWARD:
                rewardBtn.gameObject.SetActive(true);
                break;
            case ShareStatu.GAIN:
                GainLabel.gameObject.SetActive(true);
                break;
            default:
                break;

            
        }


    }

    public override void SetInfo(UISuperGridItemInfo data) {
        var info = data.mDataBase as Share;
        if (info == null)
        {
            return;
        };

        SetData(info);
    }

    public void ShareClick() {
        string tex = tmpl.sharelink;
        if (string.IsNullOrEmpty(tex)) {
            tex = tmpl.sharelink;
        }
        // The localized description fills both of the first two arguments. The share is reported
        // to the server only inside the callback that the SDK invokes.
        EFUNFUNGameSDK.Share(
            StormLocalization.Get(tmpl.shareDes),
            StormLocalization.Get(tmpl.shareDes),
            StormLocalization.Get(tex),
            StormLocalization.Get(tmpl.sharepic),
            () => {
                ShareCGMessage.CG_Share(tmpl.taskID);
            });
    }

    public void RewardClick() {
        ShareCGMessage.CG_Give_ShareReward(tmpl.taskID);
    }
}
