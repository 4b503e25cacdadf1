/*
 * BossRankData wraps one BossRole from the damage ranking as grid item data. WorldBossRankItemCtrl
 * is the grid cell for it. SetInfo sets the rank badge and rank text from the ranking, and shows
 * the club-prefixed name shortened to 15 with "...". It also fills in the formatted damage and VIP
 * level, then moves the VIP icon to just after the name.
 */
using UnityEngine;

/// <summary>
/// 排名格子数据类
/// </summary>
public class BossRankData
{
    public BossRole rankInfo;
}

/// <summary>
/// 伤害排名格子
/// </summary>
public class WorldBossRankItemCtrl : UISuperGridItemCtrl
{
    [HideInInspector]
    public BossRankData rankData;
    public GameObject rankOneImg;                   // 头衔:冠军
    public GameObject rankTwoImg;                   // 头衔:亚军
    public GameObject rankThreeImg;                 // 头衔:季军
    public UILabel lblRank;                         // 名次
    public UILabel lblName;                         // 角色
    public UILabel lblAward;                        // 伤害
    public UIVIPCtrl vipCtrl;

    private EmRank rank;

    /// <summary>
    /// Same badge rule as the award cell: ranks one to three show a badge, and anything else shows
    /// the rank text label.
    /// </summary>
    public EmRank Rank
    {
        get { return rank; }
        set
        {
            rank = value;
            switch (rank)
            {
                case EmRank.one:
                    rankOneImg.SetActive(true);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(false);
                    break;
                case EmRank.two:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(true);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(false);
                    break;
                case EmRank.three:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(true);
                    lblRank.gameObject.SetActive(false);
                    break;
                default:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
            }
        }
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankData = data.mDataBase as BossRankData;
        if (rankData != null)
        {
            if (rankData.rankInfo != null)
            {

                BossRole rankBean = rankData.rankInfo;

                // The same ranking number drives both the badge and the text; the text is only
                // visible when the setter falls to its default case.
                Rank = (EmRank)rankBean.ranking;

                lblRank.text =string.Format(StormLocalization.Get("WorldBossRank"),rankBean.ranking.ToString());
                lblName.text = MUtils.TruncateString(SystemDataCenter.combineClubAndName(rankBean.nickname, rankBean.clubFlag), 15, "...");
				lblAward.text = MUtils.FormatNumber(rankBean.hurt);
                vipCtrl.SetVIP(rankBean.vip);

                //VIP图标放在玩家姓名后面
                Vector3 tempVec = lblName.transform.localPosition;
				// The name text is set before this, so localSize reflects the new name. The icon
				// then sits 34 units past its right edge and 3 units lower; a 120-wide name moves
				// it 154 to the right.
				tempVec.x += lblName.localSize.x + 7 + 27f;

				tempVec.y -= 3;
				vipCtrl.transform.localPosition = tempVec;
            }
        }
    }

}
