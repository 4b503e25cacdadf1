/*
 * Draws one level-up fund row and defines the row's data. SetInfo picks one of four states from
 * UIGrowthFundPanel.isActive, the role's level and whether a reward record exists: not bought,
 * level too low, already claimed, or claimable. GrowthFundData orders rows with unclaimed ones
 * first, each group by required level. GrowthTmplData holds a level and its reward count.
 */
using UnityEngine;
using PMessage.LevelUpFund;
using Mogo.GameData;
using GameData;
using Mogo.Util;


public class UIGrowthFundItemDetail : UISuperGridItemCtrl
{
    public GrowthFundData growthFundData;
    public UILabel nameLabel;
    public UILabel limitLabel;
    public UIButton rewordBtn;
    public UIButton notRewordBtn;
    public UILabel doLabel;
    public UILabel doNotLabel;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Data of another type sets the field to null and leaves the display as it was.
        growthFundData = data.mDataBase as GrowthFundData;
        if (growthFundData != null)
        {
            int roleLv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
            //已激活
            if (UIGrowthFundPanel.isActive >= 1)
            {
                notRewordBtn.gameObject.SetActive(false);
                // The level check comes before the claim check, so a row above the role's level
                // shows as not reached even if it has a reward record.
                if (roleLv < growthFundData.growthTmplData.lv)
                {
                    doLabel.gameObject.SetActive(false);
                    doNotLabel.gameObject.SetActive(true);
                    rewordBtn.gameObject.SetActive(false);
                }
                else if (growthFundData.fundRewardInfo != null)
                {
                    doLabel.gameObject.SetActive(true);
                    doNotLabel.gameObject.SetActive(false);
                    rewordBtn.gameObject.SetActive(false);
                }
                else
                {
                    doLabel.gameObject.SetActive(false);
                    doNotLabel.gameObject.SetActive(false);
                    rewordBtn.gameObject.SetActive(true);
                }
            }
            else
            {
                notRewordBtn.gameObject.SetActive(true);
                doLabel.gameObject.SetActive(false);
                doNotLabel.gameObject.SetActive(false);
                rewordBtn.gameObject.SetActive(false);
            }
            nameLabel.text = string.Format(StormLocalization.Get("GrowthFund_reward_diamond"), growthFundData.growthTmplData.rewardCount);
            limitLabel.text = string.Format(StormLocalization.Get("GrowthFund_reward_lv"), growthFundData.growthTmplData.lv);
        }
    }

    public void OnRewardBtnClick()
    {
        // Sends the row's required level as the key of the claim.
        LevelupfundCGMessage.CG_Award_LevelUpFund(growthFundData.growthTmplData.lv);
    }

}

public class GrowthFundData : System.IComparable
{
    public FundRewardInfo fundRewardInfo;

    public GrowthTmplData growthTmplData;

    /// <summary>
    /// Rows without a reward record come before rows with one, and each group is ordered by level;
    /// for example, levels 10 (claimed), 20 and 30 sort as 20, 30, 10.
    /// </summary>
    public int CompareTo(object other)
    {
        GrowthFundData other1 = (GrowthFundData)other;
        if (this.fundRewardInfo == null && other1.fundRewardInfo == null)
        {
            return this.growthTmplData.lv.CompareTo(other1.growthTmplData.lv);
        }
        else if(this.fundRewardInfo != null && other1.fundRewardInfo == null)
        {
            return 1;
        }
        else if (this.fundRewardInfo == null && other1.fundRewardInfo != null)
        {
            return -1;
        }
        return this.growthTmplData.lv.CompareTo(other1.growthTmplData.lv);
    }
}

public class GrowthTmplData
{
    public int lv;
    public int rewardCount;
    public GrowthTmplData(int lv, int rewardCount)
    {
        this.lv = lv;
        this.rewardCount = rewardCount;
    }
}
