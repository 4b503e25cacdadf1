/*
 * Fills a hero board row from a HeroRankInfo instead of the base RankData, looking up the hero's
 * template by id for the portrait; the level label shows the hero's level, not the owner's.
 */
using UnityEngine;

public class UIRankHeroItemDetail : UIRankItemDetail {

    public HeroPortraitCtrl heroPortrait;

    public HeroRankInfo heroRankInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        heroRankInfo = data.mDataBase as HeroRankInfo;
        if (heroRankInfo == null)
            return;

        HeroTemplateVO vo = HeroTemplateVODataCenter.GetTemplateVO(heroRankInfo.heroId);
        heroPortrait.SetPortrait(vo, heroRankInfo.traitLv, heroRankInfo.heroFightPower);
        SetRank(heroRankInfo.rank);
        nameLabel.text = SystemDataCenter.combineClubAndName(heroRankInfo.name, heroRankInfo.clubFlag);
        vipCtrl.SetVIP(heroRankInfo.vip);
        levellabel.text = string.Format("LV.{0}", heroRankInfo.heroLv);
    }
}
