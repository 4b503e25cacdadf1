/*
 * Grid row for one rank tier of a reward table. SetInfo casts the row data to
 * ClubDodHeroRankTemplateVO, picks the rank sprites, and builds a reward list from up to three
 * reward slots for the award grid. Rows whose data is another type are left unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShakeDiceAwardItemCtrl : UISuperGridItemCtrl
{
	/// <summary>
	/// Indexed by rank: entries 1 to 3 serve ranks 1 to 3, entry 4 is used for every rank above 3,
	/// and rank 0 uses entry 0.
	/// </summary>
	public static string[] imageRankBg = {"bg_list_charge","paihang_NO1","paihang_NO2","paihang_NO3","bg_list_charge"};
	public static string[] imageRankIcon = {"bg_rank_01","paihang_NO1_head","paihang_NO2_head","paihang_NO3_head","bg_rank_01"};
	
	public ClubDodHeroRankTemplateVO awardData;
	public UILabel lblRank;
	public AwardGridCtrl awardGrid;
	public UISprite spriteRankIcon;
	public UISprite spriteRankBg;
	
    public override void SetInfo(UISuperGridItemInfo data)
    {
		awardData = data.mDataBase as ClubDodHeroRankTemplateVO;
		if(awardData != null)
		{
			// The rank text is always set but is shown only for ranks above 3, where no medal
			// sprite is used.
			lblRank.text = string.Format(StormLocalization.Get("ShakeDiceAward_RankX"),awardData.rank);
			if(awardData.rank > 3)
			{
				lblRank.gameObject.SetActive(true);
				
				spriteRankIcon.spriteName = imageRankIcon[4];
				spriteRankBg.spriteName = imageRankBg[4];
			}
			else
			{
				lblRank.gameObject.SetActive(false);
				
				spriteRankIcon.spriteName = imageRankIcon[awardData.rank];
				spriteRankBg.spriteName = imageRankBg[awardData.rank];
			}
			
			List<RewardData> awardList = new List<RewardData>();
			RewardData reward = null;
			// A reward type of 0 marks an empty slot and is skipped, so the list holds zero to
			// three rewards in slot order.
			if(awardData.rewardType1 != 0)
			{
				reward = new RewardData();
                reward.rewardKind = awardData.rewardType1;
				reward.rewardId = awardData.rewardID1;
				reward.rewardCount = awardData.rewardNum1;
				awardList.Add(reward);
			}
			if(awardData.rewardType2 != 0)
			{
				reward = new RewardData();
                reward.rewardKind = awardData.rewardType2;
				reward.rewardId = awardData.rewardID2;
				reward.rewardCount = awardData.rewardNum2;
				awardList.Add(reward);
			}
			if(awardData.rewardType3 != 0)
			{
				reward = new RewardData();
                reward.rewardKind = awardData.rewardType3;
				reward.rewardId = awardData.rewardID3;
				reward.rewardCount = awardData.rewardNum3;
				awardList.Add(reward);
			}
			awardGrid.ShowAwards(awardList);
		}
    }
}
