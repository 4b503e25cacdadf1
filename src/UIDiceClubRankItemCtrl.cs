/*
 * Fills one row of the club dice ranking grid from a ClubDiceRankBean. Ranks 1 to 3 show a sprite
 * picked by rank from imageRankIcon, higher ranks show the number label. The player's own club is
 * colored with the second tag in RankLabelColor.
 */
using UnityEngine;

public class UIDiceClubRankItemCtrl : UISuperGridItemCtrl
{
    [HideInInspector]
    public ClubDiceRankBean rankData;

    public UISprite spriteRankIcon;
    public UILabel lblRank;
    public UILabel lblClubName;
    public UILabel lblImgCount;


    public static string[] imageRankIcon = new string[] { string.Empty, "paihang_NO1_head", "paihang_NO2_head", "paihang_NO3_head", string.Empty };

    public static string[] RankLabelColor = new string[] { "[ffffff]", "[ffb32f]" };

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankData = data.mDataBase as ClubDiceRankBean;
        if (rankData == null || rankData == null)
        {
            return;
        }
        string labelColor = RankLabelColor[0];
        if (rankData.clubId == ClubDataCenter.clubInfo.id)
            labelColor = RankLabelColor[1];
        if (rankData.rank > 3)
        {
            lblRank.gameObject.SetActive(true);
            spriteRankIcon.gameObject.SetActive(false);

        }
        else
        {
            lblRank.gameObject.SetActive(false);
            spriteRankIcon.gameObject.SetActive(true);
            spriteRankIcon.spriteName = imageRankIcon[rankData.rank];
        }
        lblRank.text = rankData.rank.ToString();
        // The name goes through TruncateString with 11 and "..." and is wrapped in an NGUI color
        // tag closed by [-].
        lblClubName.text = string.Format("{0}{1}[-]", labelColor, MUtils.TruncateString(rankData.clubName, 11, "..."));
        lblImgCount.text = rankData.clubImageCount.ToString();
    }
}
