/*
 * Fills one grid cell of an equipment list with a single piece of equipment: its name, enhance
 * level, refine level, icon, fate mark, who wears it, and whether the cell is selected. SetInfo
 * reads the cell's EquipDataInfo and pulls the rest from the hero, bag and panel data centers. It
 * finishes by reapplying the stored selection. SetSelectedState writes the flag back into the
 * shared grid item info, so the selection survives when the cell is refilled. Clicks are passed on
 * by name to a handler object.
 */
using Games.LogicObj;
using Games.Asset;

public class EquipmentDetailedItemCtrl: UISuperGridItemCtrl
{
    public UILabel lblName;
    public UILabel lblEnhanceLev;           // 强化等级
    public UILabel lblStarLev;              // 精炼等级
    public UnityEngine.GameObject objAlreadyEquip; //已被武将装备

    public UILabel lblEquipHeroDes;         // 描述装备被谁装备

    public UIIconCtrl iconctrl;
    public UnityEngine.GameObject selectedBg;
    public UnityEngine.GameObject qingYuanMark;

    public EquipDataInfo equipData;
    private UISuperGridItemInfo gridData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;
        // The cast throws if the grid item holds anything other than an EquipDataInfo.
        equipData = (EquipDataInfo)data.mDataBase;

        // The fate check is made against the hero shown on the open equipment-choosing panel, so
        // that panel instance and its detail page must exist when cells are filled.
        bool bHasFate = HeroDataCenter.IsEquimentHasFateWithHero((int)HeroChooseEquimentPanel.instance.equipDetailPage.heroData.heroServerData.heroId, 
                                                                  equipData.equipBagInfo.equipId);
        qingYuanMark.SetActive(bHasFate);

        lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(equipData.equipTemplateVO.grade), StormLocalization.Get(equipData.equipTemplateVO.nameID));

        lblEnhanceLev.text = string.Format("Lv.{0}", equipData.equipBagInfo.lv);

        lblStarLev.text = BagDataCenter.GetEquipRefineLev(equipData.equipBagInfo.key).ToString();

        iconctrl.SetEquipWithOutName(equipData);

        // A heroKey of 0 means nobody wears the item. Any other value marks it as equipped and
        // names the wearer below.
        objAlreadyEquip.SetActive(!(equipData.equipBagInfo.heroKey == 0));

        if (equipData.equipBagInfo.heroKey != 0)
        {
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(equipData.equipBagInfo.heroKey);
            if (heroData != null)
            {
                lblEquipHeroDes.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(heroData.heroTmpl.grade), StormLocalization.Get(heroData.heroTmpl.nameType));
            }
            else
            {
                // The wearer key may point to a hero that is no longer in HeroDataCenter. In that
                // case the label is blanked rather than left showing stale text.
                lblEquipHeroDes.text = string.Empty;
            }
        }

        // Reapplying the stored flag keeps the highlight right when a cell is reused for different
        // data.
        SetSelectedState(gridData.bSelectedState);
    }

    public override void SetSelectedState(bool selected)
    {
        gridData.bSelectedState = selected;
        selectedBg.SetActive(selected);
    }

    /// <summary>
    /// 点击物体
    /// </summary>
    public override void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
        {
            // The cell itself is the message argument. DontRequireReceiver means a handler without
            // that method is not an error.
            handleObject.SendMessage(clickFunctionName, this, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
    }

}
