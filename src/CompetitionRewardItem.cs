/*
 * Fills one row of the rank reward grid from a CompetitionRankRewardTemplateVO: first the rank
 * badge or rank range label, then up to five reward icons.
 */
using UnityEngine;
using SelmeVia.ChuanQi.Api;

/// <summary>
/// 竞技排行榜 奖励项
/// </summary>
public class CompetitionRewardItem : UISuperGridItemCtrl
{
	public CompetitionRankRewardTemplateVO competitionRewardData;

	//排名文字
	public UILabel rankLabel;
	//奖励的图标控件
    public UIIconCtrl iconCtrl1;
    public UIIconCtrl iconCtrl2;
    public UIIconCtrl iconCtrl3;
    public UIIconCtrl iconCtrl4;
    public UIIconCtrl iconCtrl5;

	//排名图片
	public UIImageCtrl rankImage;

	//排名icon图片
	public UIImageCtrl rankIcon;

	//排名数字的父节点
	public GameObject rankNumGo;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		competitionRewardData = data.mDataBase as CompetitionRankRewardTemplateVO;
		if (competitionRewardData != null)
		{
			// IDs up to 2 index CommonDefine.RankingNum and RankingNumIcon directly and hide the
			// number node. ID 3 shows its RankingNum image together with the range label, and
			// higher IDs show the label only. For example, a row with topLimit 4 and lowerLimit 10
			// reads "4~10".
			if (competitionRewardData.ID <= 2)
			{
				rankNumGo.SetActive(false);
				rankImage.gameObject.SetActive(true);
				rankImage.SetImage(CommonDefine.RankingNum[competitionRewardData.ID]);
				rankIcon.SetImage(CommonDefine.RankingNumIcon[competitionRewardData.ID]);
			}
			else
			{
				rankNumGo.SetActive(true);
				if (competitionRewardData.ID == 3)
				{
					rankImage.gameObject.SetActive(true);
					rankImage.SetImage(CommonDefine.RankingNum[competitionRewardData.ID]);
					rankIcon.gameObject.SetActive(false);
				}
				else
				{
					rankImage.gameObject.SetActive(false);
				}
				rankLabel.text = competitionRewardData.topLimit + "~" + competitionRewardData.lowerLimit;
			}
			// Each slot is filled or hidden on its own, so a row can show any mix of the five
			// icons.
			RefreshIcon(competitionRewardData.itemType1, competitionRewardData.itemID1, competitionRewardData.itemNum1, iconCtrl1);
			RefreshIcon(competitionRewardData.itemType2, competitionRewardData.itemID2, competitionRewardData.itemNum2, iconCtrl2);
			RefreshIcon(competitionRewardData.itemType3, competitionRewardData.itemID3, competitionRewardData.itemNum3, iconCtrl3);
			// Slots 4 and 5 show their own count fields.
			RefreshIcon(competitionRewardData.itemType4, competitionRewardData.itemID4, competitionRewardData.itemNum4, iconCtrl4);
			RefreshIcon(competitionRewardData.itemType5, competitionRewardData.itemID5, competitionRewardData.itemNum5, iconCtrl5);
		}
	}

	/// <summary>
	/// 刷新物品icon
	/// </summary>
	private void RefreshIcon(int itemType, int itemId, int itemcount, UIIconCtrl icon)
	{
		// A slot whose type equals VoUpdateEnum.EmptyContext is hidden. Any other type activates
		// the icon, sets it from the item ID and type, and formats the count with
		// MUtils.FormatNumber.
		if (itemType != (int)VoUpdateEnum.EmptyContext)
		{
            icon.gameObject.SetActive(true);
            icon.SetInfo(itemId, itemType);
            icon.lblNumber.text = MUtils.FormatNumber(itemcount);
		}
		else
		{
            icon.gameObject.SetActive(false);
		}
	}
}
