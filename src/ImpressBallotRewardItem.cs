/*
 * Grid item that casts its info to a LuckDrawTemplateVO and shows the localized grade text and the
 * award count.
 */
using UnityEngine;

public class ImpressBallotRewardItem : UISuperGridItemCtrl
{
    public UILabel lblRank;
    public UILabel lblQianNumber;

    [HideInInspector]
    public LuckDrawTemplateVO rankData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankData = (LuckDrawTemplateVO)data.mDataBase;
        lblRank.text = StormLocalization.Get(rankData.awardGradeTypeID);
        lblQianNumber.text = rankData.awardNum.ToString();
    }
}
