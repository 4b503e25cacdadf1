/*
 * Renders one ornament entry in the hero equipment-choosing grid from a UISuperGridItemInfo
 * holding an OrnamentDataInfo. SetInfo shows a fate mark when the ornament has a fate link with
 * the hero on HeroChooseEquimentPanel's ornament page. It also shows a grade-coloured name, level,
 * refine level, icon and the equipping hero, then reapplies the selection flag stored on the grid
 * info. Clicks are forwarded by SendMessage to the handler configured on the base class.
 */
using UnityEngine;
using StaticData;
using ClientServerCommon;
using ProtoBuf;

public class HeroChooseOrnamentItemCtrl : UISuperGridItemCtrl
{
	public UILabel lblName;
    public UILabel lblEnhanceLev;
    public UILabel lblStarLev;
    public GameObject objAlreadyEquip;
    public UILabel lblEquipHeroDes;
    public UIIconCtrl iconctrl;
    public GameObject selectedBg;
    public GameObject qingYuanMark;
    public OrnamentDataInfo ornamentData;
    private UISuperGridItemInfo gridData;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;
        ornamentData = data.mDataBase as OrnamentDataInfo;
        OrnamentsTemplateVO itemTemplate = ornamentData.ornamentsTempVO;
        OrnamentsInfo bagItemData = ornamentData.OrnamentBagInfo;
        // Reads the hero ID from the panel's ornament detail page, so that panel must be open with
        // a hero set.
        bool isQing= HeroDataCenter.IsEquimentHasFateWithHero((int)HeroChooseEquimentPanel.instance.ornamentDetailPage.heroData.heroServerData.heroId,ornamentData.ornamentsTempVO.ornamentsID);
        qingYuanMark.SetActive(isQing);
        lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(itemTemplate.grade), StormLocalization.Get(itemTemplate.nameID));
        lblEnhanceLev.text = string.Format("Lv.{0}", bagItemData.lv);
        // Refine level is shown as a bare number next to the enhance level.
        lblStarLev.text = bagItemData.refinelv.ToString();
        iconctrl.SetOrnamentWithOutName(ornamentData);
        objAlreadyEquip.SetActive(bagItemData.heroKey != 0);
        // The owner label is written only for equipped ornaments; a heroKey that resolves to no
        // hero clears it.
        if (bagItemData.heroKey != 0)
        {
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(bagItemData.heroKey);
            if (heroData != null)
            {
                lblEquipHeroDes.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(heroData.heroTmpl.grade), StormLocalization.Get(heroData.heroTmpl.nameType));
            }
            else
            {
                lblEquipHeroDes.text = string.Empty;
            }
        }

        SetSelectedState(gridData.bSelectedState);
    }


    public override void SetSelectedState(bool selected)
    {
        // Stored on the shared grid info so the state survives rebinding of pooled item controls.
        gridData.bSelectedState = selected;
        selectedBg.SetActive(selected);
    }

    public override void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
    }
}
