/*
 * Fills one row of a club damage ranking grid from a ClubHurtBean. The rank comes from the row's
 * position, and the club level, name, boss level and boss HP percent come from the bean. If the
 * row's data is not a ClubHurtBean, the row is left as it was.
 */
using UnityEngine;

public class ClubBossClubRankItem : UISuperGridItemCtrl 
{
    public ClubHurtBean rankInfo;
	
	public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel levellabel;
    public UILabel nameLabel;
    public UILabel bossLV;
    public UILabel bossHP;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankInfo = data.mDataBase as ClubHurtBean;
        if (rankInfo != null)
        {
            // nDataIndex is zero-based, so the first row shows rank 1 and the fourth row shows
            // rank 4.
            SetRank(nDataIndex + 1);
            levellabel.text = string.Format("Lv.{0}", rankInfo.level);
            nameLabel.text = rankInfo.name;
            bossLV.text = string.Format("Lv.{0}", rankInfo.bossLevel);
            bossHP.text = string.Format("{0}%", rankInfo.bossHP);
        }
    }

    public void SetRank(int rank)
    {
        // Ranks 1 to 3 hide the number text and show the medal image and icon, both indexed
        // directly by the rank value.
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
}
