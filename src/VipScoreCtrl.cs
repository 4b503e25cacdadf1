using UnityEngine;

/// <summary>
/// Progress bar between the integral thresholds of the current and next VIP level.
/// </summary>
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
        int num = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        int num2 = RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral;
        int vip = StaticDataCenter.GetConstVO().vip;
        this.curLevel.SetVIP(num);
        int vipIntegral = 0;
        int num4 = 0;
        VipTemplateVO templateVO = null;
        VipTemplateVO vo2 = null;
        // At level 0 the lower threshold stays 0. At the maximum level the last two levels are
        // used, so the bar can still be drawn.
        if (num == 0)
        {
            vo2 = VipTemplateVODataCenter.GetTemplateVO(num + 1, true);
        }
        else if (num < vip)
        {
            templateVO = VipTemplateVODataCenter.GetTemplateVO(num, true);
            vo2 = VipTemplateVODataCenter.GetTemplateVO(num + 1, true);
        }
        else
        {
            templateVO = VipTemplateVODataCenter.GetTemplateVO(num - 1, true);
            vo2 = VipTemplateVODataCenter.GetTemplateVO(num, true);
        }
        if (templateVO != null)
        {
            vipIntegral = templateVO.vipIntegral;
        }
        if (vo2 != null)
        {
            num4 = vo2.vipIntegral;
        }
        // At the maximum level the score is clamped to the top threshold, which shows a full bar.
        if ((vo2 != null) && (num >= vip))
        {
            num2 = vo2.vipIntegral;
        }
        // Progress is relative to the current level's threshold. For example, thresholds 100 and
        // 300 with a score of 180 give "80/200", a bar at 0.4, and 120 to go.
        int num5 = num4 - vipIntegral;
        int num6 = num2 - vipIntegral;
        this.vipScore.text = string.Format("{0}/{1}", num6, num5);
        // If both thresholds are equal, num5 is 0 and the division yields NaN or Infinity.
        this.scoreSlider.value = ((float) num6) / ((float) num5);
        if (num < vip)
        {
            this.nextLevelInfoGroup.SetActive(true);
            this.maxLevelTip.SetActive(false);
            this.upgradeMoney.text = (num5 - num6).ToString();
            this.nextLevel.SetVIP(num + 1);
        }
        else
        {
            this.nextLevelInfoGroup.SetActive(false);
            this.maxLevelTip.SetActive(true);
        }
    }
}
