/*
 * Fills one row of a player damage ranking grid from a RoleHurtBean. It shows the rank by row
 * position, along with level, name, total hurt, dare count, head image and VIP level. Clicking the
 * row opens RoleOwnHeroPanel for that player's uid.
 */
using UnityEngine;

public class ClubBossPlayerRankItem : UISuperGridItemCtrl 
{
    public RoleHurtBean rankInfo;
	public UIEventListener clickHander;
	public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel levellabel;
    public UILabel nameLabel;
    public UILabel JiFenLabel;
    public UILabel DareNumLabel;
    public UIImageCtrl headImage;
    public UIVIPCtrl vipCtrl;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankInfo = data.mDataBase as RoleHurtBean;
        if (rankInfo != null)
        {
            if (rankInfo != null)
            {
                // The shown rank is the zero-based nDataIndex plus one, so the top row is rank 1.
                SetRank(nDataIndex + 1);
                levellabel.text = "LV." + rankInfo.level;
                nameLabel.text = rankInfo.name;
                JiFenLabel.text = rankInfo.hurtTotal.ToString();
                DareNumLabel.text = rankInfo.dareTotal.ToString();
                headImage.SetImage(rankInfo.image);
                vipCtrl.SetVIP(rankInfo.vipLevel);
                // onClick is assigned rather than added to, and the handler reads the rankInfo
                // field when clicked, so it always uses the most recently set bean.
                clickHander.onClick = OnRankItemClick;
            }
        }
    }

    public void SetRank(int rank)
    {
        // Ranks 1 to 3 show the medal image and icon in place of the number text.
        if (rank <= 3)
        {
            rankLabel.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankImage.SetImage(CommonDefine.RankingNum[rank]);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[rank]);
        }
        else
        {
            rankLabel.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
            rankLabel.text = rank.ToString();
        }
    }

    public void OnRankItemClick(GameObject go)
    {
        UIPanelManagerClub.GetInstance().OpenPanel("RoleOwnHeroPanel", rankInfo.uid);
    }
}
