/*
 * Fills one row of the club battle ranking from a ClubBattleRankInfo. It shows the rank given in
 * the data, the club name and level, and a progress name looked up by progress in the club level
 * templates. It also shows the leader's name and the member count against the cap for the club's
 * level.
 */
using UnityEngine;

public class UIClubFbRankingItem : UISuperGridItemCtrl 
{
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel clubName;
    public UILabel clubLevel;
    public UILabel clubProgress;
    public UILabel clubLeaderNameLabel;
    public UILabel clubMenberNumLabel;
    private ClubBattleRankInfo rankInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankInfo = data.mDataBase as ClubBattleRankInfo;
        if (rankInfo != null)
		{
			// Ranks 1 to 3 show the medal image and icon indexed by the rank; larger ranks show
			// the number as text.
			if(rankInfo.rank <= 3)
			{
				rankLabel.gameObject.SetActive(false);
				rankImage.gameObject.SetActive(true);
				rankImage.SetImage(CommonDefine.RankingNum[rankInfo.rank]);
                rankIcon.SetImage(CommonDefine.RankingNumIcon[rankInfo.rank]);
			}
			else
			{
                rankLabel.gameObject.SetActive(true);
                rankImage.gameObject.SetActive(false);
                rankLabel.text = rankInfo.rank.ToString();
			}
        }
        Debug.Log("rank info " + rankInfo.clubName + " " + rankInfo.level + " " + rankInfo.clubLordName + " " + rankInfo.clubPeopleNum);
        clubName.text = rankInfo.clubName;
        clubLevel.text = "LV." + rankInfo.level;
        ClubLevelTemplateVO clubProInfo = ClubLevelTemplateVODataCenter.GetTemplateVO(rankInfo.progress);
        // When no template matches progress, an error is logged and clubProgress keeps whatever
        // text it had.
        if (clubProInfo == null)
        {
            Debug.LogError("progress is " + rankInfo.progress);
        }
        else
        {
            clubProgress.text = StormLocalization.Get(clubProInfo.levelName);
        }
        
        clubLeaderNameLabel.text = rankInfo.clubLordName;
        // The cap comes from the club template for the club's level, so 12 members with a template
        // cap of 30 shows "12/30".
        clubMenberNumLabel.text = string.Format("{0}/{1}", rankInfo.clubPeopleNum, ClubTemplateVODataCenter.GetTemplateVO(rankInfo.level).clubNum);
    }
}
