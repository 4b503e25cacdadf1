/*
 * Shows the player's VIP level, the points inside the current band, the points still needed and a
 * progress bar. The bands come from vipIntegral thresholds in VipTemplateVO. SetData reads the
 * level, score and maximum level from the data centers on each call.
 */
using UnityEngine;

public class VipScoreCtrl : MonoBehaviour
{
    public UIVIPCtrl curLevel;

    public UIVIPCtrl nextLevel;

    public UILabel vipScore;

    public UILabel upgradeMoney;

    public UISlider scoreSlider;

    public GameObject nextLevelInfoGroup;

    public GameObject maxLevelTip;

    public void SetData()
    {
        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        int score = RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral;
        int maxVipLv = StaticDataCenter.GetConstVO().vip;
        this.curLevel.SetVIP(vipLv);
        int lowerThreshold = 0;
        int upperThreshold = 0;
        VipTemplateVO lowerVO = null;
        VipTemplateVO upperVO = null;
        // Chooses the band: level 0 runs from 0 to template 1's threshold, levels below the
        // maximum run from template vipLv to vipLv + 1, and the maximum level reuses the last
        // band, max - 1 to max.
        if (vipLv == 0)
        {
            upperVO = VipTemplateVODataCenter.GetTemplateVO(vipLv + 1, true);
        }
        else if (vipLv < maxVipLv)
        {
            lowerVO = VipTemplateVODataCenter.GetTemplateVO(vipLv, true);
            upperVO = VipTemplateVODataCenter.GetTemplateVO(vipLv + 1, true);
        }
        else
        {
            lowerVO = VipTemplateVODataCenter.GetTemplateVO(vipLv - 1, true);
            upperVO = VipTemplateVODataCenter.GetTemplateVO(vipLv, true);
        }
        if (lowerVO != null)
        {
            lowerThreshold = lowerVO.vipIntegral;
        }
        if (upperVO != null)
        {
            upperThreshold = upperVO.vipIntegral;
        }
        // At the maximum level, the score is pinned to the top threshold, so the text reads
        // span/span and the bar is full.
        if ((upperVO != null) && (vipLv >= maxVipLv))
        {
            score = upperVO.vipIntegral;
        }
        // Example: thresholds 100 and 300 with score 180 give "80/200", a slider value of 0.4 and
        // 120 points still needed.
        int span = upperThreshold - lowerThreshold;
        int progress = score - lowerThreshold;
        this.vipScore.text = string.Format("{0}/{1}", progress, span);
        // If both thresholds are equal, span is 0 and the division yields NaN or Infinity.
        this.scoreSlider.value = ((float) progress) / ((float) span);
        // Below the maximum level, the next-level group shows the remaining points and the next
        // level; at the maximum, only the max-level tip shows.
        if (vipLv < maxVipLv)
        {
            this.nextLevelInfoGroup.SetActive(true);
            this.maxLevelTip.SetActive(false);
            this.upgradeMoney.text = (span - progress).ToString();
            this.nextLevel.SetVIP(vipLv + 1);
        }
        else
        {
            this.nextLevelInfoGroup.SetActive(false);
            this.maxLevelTip.SetActive(true);
        }
    }
}
