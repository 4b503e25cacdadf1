/*
 * Fills a grid cell for an owned hero with level, quality-coloured name, fight power, portrait,
 * PVP mark and level-up mark. It then places the labels left to right by their measured widths and
 * lets two red-point components decide their markers. A visible new-purple marker takes the
 * level-up mark's place.
 */
using UnityEngine;


public class HeroListItemCtrl : UISuperGridItemCtrl
{
	public HeroData data;
	public HeroPortraitCtrl portrait;
	public UILabel labelLevel;
	public UILabel labelName;
	public UILabel powerValue;
	public GameObject inPVPMark;
    public GameObject canLevelUpMark;
    public GameObject newPurpleRedpoint;

    public override void SetInfo(UISuperGridItemInfo _data)
    {
        data = (HeroData)_data.mDataBase;

        UIRedPointHeroEquip redPoint = gameObject.GetComponent<UIRedPointHeroEquip>();
        // The equip red point is hidden first, so the cell starts cleared before HandleRedPoint
        // decides.
        redPoint.redPointImage.SetActive(false);

        HeroTemplateVO temple = data.heroTmpl;
        if (temple == null) return;

        labelLevel.text = "LV." + data.heroServerData.lv.ToString();
        labelName.text = MUtils.GetHeroQualityColor(temple.grade) + StormLocalization.Get(temple.nameType) + "[-]";
        powerValue.text = data.heroServerData.fightPower.ToString();
        
        portrait.SetPortrait(temple, (int)data.heroServerData.traitLv, 0);
        inPVPMark.SetActive(ArenaDataCenter.IsHeroInPVP(data.heroServerData.key));
        RefreshLevelUpMark();
        // The level label goes 10 units past the end of the name, and the level-up mark goes 5
        // units past the end of the level label. A name at x 0 that is 80 wide puts the level at
        // 90, and a level 40 wide puts the mark at 135.
        float x = labelName.transform.localPosition.x;
        Vector3 v = labelLevel.transform.localPosition;
        x = x + labelName.localSize.x + 10;
        v.x = x;
        labelLevel.transform.localPosition = v;
        v = canLevelUpMark.transform.localPosition;
        x = x + labelLevel.localSize.x + 5;
        v.x = x;
        canLevelUpMark.transform.localPosition = v;

        if (redPoint != null)
        {
            object[] redPointData = RedPointManager.GetInstance().eventDispatcher.GetData(RedPointManager.RedPointType.HeroHasStrongEquip.ToString());
            redPoint.HandleRedPoint(redPointData);
        }

        UIRedPointPurpleHero redpoint = gameObject.GetComponent<UIRedPointPurpleHero>();
        if (redpoint != null)
        {
            object[] redPointData = RedPointManager.GetInstance().eventDispatcher.GetData(RedPointManager.RedPointType.HeroHasNewPurple.ToString());
            redpoint.HandleRedPoint(redPointData);
        }
        if (newPurpleRedpoint.activeInHierarchy)
        {
            v = newPurpleRedpoint.transform.localPosition;
            // x still holds the level-up mark's position, so the new-purple marker sits 25 units
            // right of it.
            v.x = x + 25;
            newPurpleRedpoint.transform.localPosition = v;
            canLevelUpMark.SetActive(false);
        }
    }



    public void RefreshLevelUpMark()
    {
        if (this.data != null)
        {
            // Shown while the hero's level is below the player's level; for example, a hero at 29
            // under a player at 30.
            canLevelUpMark.SetActive(data.heroServerData.lv < RoleDataCenter.roleInfoData.roleInfoBean.lv);
        }
    }
}
