/*
 * Writes one rank bracket's reward summary into the UILabel on the same object, and does nothing
 * if that object has none. The text fills the given localized template with the rank range, the
 * first reward only as name*count plus a localized more suffix, and a colour string from that
 * first reward's grade.
 */
using System.Text;
using UnityEngine;

public class UILimitRecruitRewardRankRewardDetail : MonoBehaviour
{
  public void SetInfo(LimitRecruitRankRewardBean bean, string localization)
  {
    UILabel component = this.gameObject.GetComponent<UILabel>();
    if (component == null)
      return;
    component.text = this.GetRewardText(bean, localization);
  }

  private string GetRewardText(LimitRecruitRankRewardBean bean, string localization)
  {
    bool flag = false;
    StringBuilder stringBuilder = new StringBuilder();
    string str1;
    string str2 = string.Empty;
    // A minRank at or above maxRank is shown as a single rank, e.g. 2 and 2 becomes "2".
    if (bean.minRank >= bean.maxRank)
      flag = true;
    if (flag)
      str1 = bean.minRank.ToString();
    else
      str1 = string.Format("{0}~{1}", (object) bean.minRank, (object) bean.maxRank);
    if (bean.rewardList.Count > 0)
    {
      for (int index = 0; index < bean.rewardList.Count; ++index)
      {
        if (index == 0)
        {
          CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(bean.rewardList[index].rewardKind, bean.rewardList[index].rewardId, false);
          stringBuilder.Append(commonItemInfo.myName + "*" + bean.rewardList[index].rewardCount.ToString() + StormLocalization.Get("limit_recruit_more"));
          str2 = MUtils.GetHeroQualityColor(commonItemInfo.grade);
        }
      }
    }
    return string.Format(StormLocalization.Get(localization), (object) str1, (object) stringBuilder.ToString(), (object) str2);
  }
}
