/*
 * Fills one row of the equipment or ornament board from an EquipOrnamentsRankInfo carried in the
 * grid item's data, and does not call the base SetInfo. It reuses the base row's rank badge and
 * shared labels, and the isOrnament flag picks which localized count texts are shown.
 */
using UnityEngine;

public class UIRankEquipmentItemDetail : UIRankItemDetail {
    public UILabel totalScoreLabel;
    public UILabel orangeCountLabel;
    public UILabel purpleCountLabel;

    /// <summary>
    /// True picks the ornament wording for the orange and purple counts; false picks the equipment
    /// wording.
    /// </summary>
    public bool isOrnament;
    public EquipOrnamentsRankInfo equipOrnamentRankInfo;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        equipOrnamentRankInfo = data.mDataBase as EquipOrnamentsRankInfo;

        // Any other data type leaves the row as it was.
        if (equipOrnamentRankInfo == null)
            return;

        totalScoreLabel.text = equipOrnamentRankInfo.score.ToString();

        if (isOrnament)
        {
            orangeCountLabel.text = string.Format(StormLocalization.Get("Ranking_OrangeOrnament"), equipOrnamentRankInfo.orange);
            purpleCountLabel.text = string.Format(StormLocalization.Get("Ranking_PurpleOrnament"), equipOrnamentRankInfo.purple);
        }
        else
        {
            orangeCountLabel.text = string.Format(StormLocalization.Get("Ranking_OrangeEquipment"), equipOrnamentRankInfo.orange);
            purpleCountLabel.text = string.Format(StormLocalization.Get("Ranking_PurpleEquipment"), equipOrnamentRankInfo.purple);
        }

        SetRank(equipOrnamentRankInfo.rank);
        levellabel.text = "LV." + equipOrnamentRankInfo.lv;
        nameLabel.text = SystemDataCenter.combineClubAndName(equipOrnamentRankInfo.name, equipOrnamentRankInfo.clubFlag);
        fightLabel.text = equipOrnamentRankInfo.fightPower.ToString();
        headImage.SetImage(equipOrnamentRankInfo.image);
        vipCtrl.SetVIP(equipOrnamentRankInfo.vip);
    }
}
