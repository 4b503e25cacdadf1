/*
 * Grid cell for one row of the climb rank reward table. It shows the rank as an image for the
 * first three ranks and as text otherwise, along with the row's description and up to three reward
 * icons.
 */
using UnityEngine;

public class UIClimbRewardItemDetail : UISuperGridItemCtrl
{
    public ChallengeRankingTemplateVO rewardData;

    public UILabel rankLabel;
    public UIIconCtrl iconCtrl1;
    public UIIconCtrl iconCtrl2;
    public UIIconCtrl iconCtrl3;

    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public GameObject rankNumGo;
    

    #region info update

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rewardData = data.mDataBase as ChallengeRankingTemplateVO;

        if (rewardData != null)
        {
            // IDs 1 to 3 index CommonDefine.RankingNum and RankingNumIcon directly, so both arrays
            // need at least four entries.
            if (rewardData.ID <= 3) //id 从1开始的
            {
                rankNumGo.SetActive(false);
                rankImage.gameObject.SetActive(true);
                rankImage.SetImage(CommonDefine.RankingNum[rewardData.ID]);
                rankIcon.SetImage(CommonDefine.RankingNumIcon[rewardData.ID]);
            }
            else
            {
                rankNumGo.SetActive(true);
                rankImage.gameObject.SetActive(false);
            }
            rankLabel.text = StormLocalization.Get(rewardData.depictID);
            //奖励物品 (限定数量)
            RefreshIcon(rewardData.itemType1, rewardData.itemID1,rewardData.itemNum1, iconCtrl1);
            RefreshIcon(rewardData.itemType2, rewardData.itemID2, rewardData.itemNum2, iconCtrl2);
            RefreshIcon(rewardData.itemType3, rewardData.itemID3, rewardData.itemNum3, iconCtrl3);
        }
    }

    //奖励类型 1：道具 2：英雄 3：装备
    private void RefreshIcon(int itemType, int itemId, int itemcount,UIIconCtrl icon)
    {
        // itemType 0 marks an empty slot and hides the icon; any other type shows the icon with
        // its count formatted by MUtils.FormatNumber.
        if (itemType != 0)
        {
            icon.gameObject.SetActive(true);
            icon.SetInfo(itemId, itemType, -1);
            icon.lblNumber.text = MUtils.FormatNumber(itemcount);
        }
        else
        {
            icon.gameObject.SetActive(false);
        }
    }

    #endregion
}
