/*
 * Fills one entrance row from a CompetiveEntranceTemplateVO: background texture, localized name
 * and description, and a reward list parsed from the reward string and passed to awardGrid.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 竞技场 PVE入口项
/// </summary>
public class UICompetitivePVEEntranceItem : UISuperGridItemCtrl
{
	/// <summary>
	/// 入口信息
	/// </summary>
	public CompetiveEntranceTemplateVO competiveEntranceData;

	/// <summary>
	/// 图片
	/// </summary>
	public UITextureCtrl bgImage;

	/// <summary>
	/// 名字
	/// </summary>
	public UILabel nameLabel;

	/// <summary>
	/// 功能描述
	/// </summary>
	public UILabel descLabel;

	/// <summary>
	/// 右边奖励
	/// </summary>
	public AwardGridCtrl awardGrid;

    /// <summary>
    /// UICompetitivePVEEntrance reads this to bind and place its guide mount points.
    /// </summary>
    public Transform enterBtn;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		competiveEntranceData = data.mDataBase as CompetiveEntranceTemplateVO;
		// Data that is not a CompetiveEntranceTemplateVO leaves the row as it was.
		if (competiveEntranceData == null) { return; }

		bgImage.SetTexture(competiveEntranceData.pictureId);
		nameLabel.text = StormLocalization.Get(competiveEntranceData.nameId);
		descLabel.text = StormLocalization.Get(competiveEntranceData.functionDesID);

		char[] cuttingChar = new char[] { '|' }; //用来切割行

        char[] cuttingChar2 = new char[] { ',' };//切割列
        
		// The reward string is split into entries on '|', dropping empty ones, and each entry is
		// split on ','. For example, "1,500|2,30" gives kind 1 with id 500 and kind 2 with id 30.
		string[] lineContent = competiveEntranceData.reward.Split(cuttingChar, StringSplitOptions.RemoveEmptyEntries);
		
		List<RewardData> rewards = new List<RewardData>();
		
		for (int i = 0; i < lineContent.Length; i++)
		{
			string[] rowContent = lineContent[i].Split(cuttingChar2);
			// Entries without exactly two parts are skipped. Both parts go through MUtils.PraseInt
			// with 0 as its second argument, and rewardCount is always set to 0.
			if (rowContent.Length == 2)
			{
				RewardData oneReward = new RewardData();
				oneReward.rewardKind = MUtils.PraseInt(rowContent[0],0);
				oneReward.rewardId = MUtils.PraseInt(rowContent[1],0);
				oneReward.rewardCount = 0;

				rewards.Add(oneReward);
			}
		}

		awardGrid.ShowAwards(rewards);
	}
}
