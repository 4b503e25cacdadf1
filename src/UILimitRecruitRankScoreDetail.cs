/*
 * Draws one ranking row, either for another player from a grid item or for the local player from
 * their own rank info. Ranks 1 to 3 use the RankingNumIcon entry indexed directly by rank, and
 * other ranks show the number as text. For the local player, a rank of -1 shows a localized
 * not-ranked text and hides the first sprite under the number label.
 */
using UnityEngine;

public class UILimitRecruitRankScoreDetail : UISuperGridItemCtrl
{
  public UIImageCtrl rankImage;
  public UILabel rankNumLabel;
  public UILabel rankNameLabel;
  public UILabel rankScoreLabel;
  private LimitRecruitRankBean limitRacruitRankBean;

  public override void SetInfo(UISuperGridItemInfo data)
  {
    this.limitRacruitRankBean = data.mDataBase as LimitRecruitRankBean;
    if (this.limitRacruitRankBean == null)
      return;
    if ((int) this.limitRacruitRankBean.rank <= 3)
    {
      this.rankImage.gameObject.SetActive(true);
      this.rankNumLabel.gameObject.SetActive(false);
      this.rankImage.SetImage(CommonDefine.RankingNumIcon[(int) this.limitRacruitRankBean.rank]);
    }
    else
    {
      this.rankImage.gameObject.SetActive(false);
      this.rankNumLabel.gameObject.SetActive(true);
      this.rankNumLabel.text = this.limitRacruitRankBean.rank.ToString();
    }
    this.rankNameLabel.text = this.limitRacruitRankBean.roleName.ToString();
    this.rankScoreLabel.text = this.limitRacruitRankBean.score.ToString();
  }

  public void SetInfo(LimitRecruitMyRankInfoBean data)
  {
    if (data == null)
      return;
    UISprite[] componentsInChildren = this.rankNumLabel.gameObject.GetComponentsInChildren<UISprite>(true);
    // The first UISprite under the number label, inactive ones included, is re-shown on every call
    // because the -1 case hides it. Without this it would stay hidden after the player enters the
    // ranking.
    if (componentsInChildren != null && componentsInChildren.Length > 0)
      componentsInChildren[0].gameObject.SetActive(true);
    // Ranks 1 to 3 only; 0 and other ranks below 1 except -1 fall through to the plain number
    // text.
    if ((int) data.rank <= 3 && (int) data.rank > 0)
    {
      this.rankImage.gameObject.SetActive(true);
      this.rankNumLabel.gameObject.SetActive(false);
      this.rankImage.SetImage(CommonDefine.RankingNumIcon[(int) data.rank]);
    }
    else if ((int) data.rank == -1)
    {
      this.rankImage.gameObject.SetActive(false);
      this.rankNumLabel.gameObject.SetActive(true);
      this.rankNumLabel.text = StormLocalization.Get("Limit_recruit_noinrank");
      if (componentsInChildren != null && componentsInChildren.Length > 0)
        componentsInChildren[0].gameObject.SetActive(false);
    }
    else
    {
      this.rankImage.gameObject.SetActive(false);
      this.rankNumLabel.gameObject.SetActive(true);
      this.rankNumLabel.text = data.rank.ToString();
    }
    // The name comes from the local role data rather than from the bean.
    this.rankNameLabel.text = RoleDataCenter.roleInfoData.roleInfoBean.name;
    this.rankScoreLabel.text = data.score.ToString();
  }
}
