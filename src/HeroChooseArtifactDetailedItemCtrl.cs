/*
 * Renders one artifact entry in the hero equipment-choosing grid from a UISuperGridItemInfo whose
 * mDataBase holds an ArtifactDataInfo. SetInfo fills the name, level, icon, owner text and quality
 * background. It dims the entry when the artifact's owning hero differs from the hero shown on
 * HeroChooseEquimentPanel's artifact page, then reapplies the selection flag kept on the grid
 * info. Because selection lives in that shared info object, it survives when the control is
 * rebound to other data. Clicks are forwarded by SendMessage to the handler set on the base class.
 */
using UnityEngine;
using StaticData;
using ClientServerCommon;
using ProtoBuf;

public class HeroChooseArtifactDetailedItemCtrl: UISuperGridItemCtrl
{
	public UILabel lblName;
    public UILabel lblEnhanceLev;
    public UISprite qualityBg;
    public GameObject objAlreadyEquip;
    public UILabel lblEquipHeroDes;
    public UIIconCtrl iconctrl;
    public GameObject selectedBg;
    public GameObject qingYuanMark;
    public GameObject notMathMask;
    public ArtifactDataInfo artifactData;
    private UISuperGridItemInfo gridData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;
        // The as-cast gives null for any other data type, and the next lines dereference it, so
        // the grid must supply ArtifactDataInfo here.
        artifactData = data.mDataBase as ArtifactDataInfo;
        ArtifactTemplateVO itemTemplate = artifactData.artifactTempVO;
        ArtifactData bagItemData = artifactData.artifactBagInfo;

        // The fate mark is always hidden for artifacts.
        qingYuanMark.SetActive(false);

        lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(bagItemData.artifactGrade), StormLocalization.Get(itemTemplate.artifactName));
        lblEnhanceLev.text = string.Format("Lv.{0}", bagItemData.lv);
        iconctrl.SetInfo(itemTemplate.artifactID, (int)EItemType.Artifact);
        // The owner label shows the equipping hero's name when heroKey resolves to a hero;
        // otherwise it shows the template's exclusive hero in the localized "exclusive" format;
        // otherwise it is cleared.
        objAlreadyEquip.SetActive(bagItemData.heroKey != 0);
        HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(bagItemData.heroKey);
        if (heroData != null)
        {
            lblEquipHeroDes.text = MUtils.GetHeroQualityColor(heroData.heroTmpl.grade) + "(" + StormLocalization.Get(heroData.heroTmpl.nameType) + ")";
        }
        else
        {
            HeroTemplateVO heroVo = HeroTemplateVODataCenter.GetTemplateVO(artifactData.artifactTempVO.ownHero);
            if (heroVo != null)
            {
                lblEquipHeroDes.text = string.Format(StormLocalization.Get("HeroChooseEquipmentArtifact_exclusive"), MUtils.GetHeroQualityColor(heroVo.grade), StormLocalization.Get(heroVo.nameType));
            }
            else
            {
                lblEquipHeroDes.text = string.Empty;
            }
        }
        
        qualityBg.spriteName = MUtils.GetQualityBgName(artifactData.artifactBagInfo.artifactGrade);

        // The mask is shown when IsMatchHero is false.
        notMathMask.SetActive(!IsMatchHero());

        SetSelectedState(gridData.bSelectedState);
    }

    public bool IsMatchHero()
    {
       // Needs HeroChooseEquimentPanel.instance and its artifact page hero to be set. It compares
       // that hero's base hero ID with the template's ownHero.
       return HeroChooseEquimentPanel.instance.artifactDetailPage.heroData.heroTmpl.baseheroID == artifactData.artifactTempVO.ownHero;
    }
  
    public override void SetSelectedState(bool selected)
    {
        // Writing back to the grid info keeps the state when the item control is reused for
        // another row.
        gridData.bSelectedState = selected;
        selectedBg.SetActive(selected);
    }

    public override void OnClick()
    {
        // With DontRequireReceiver, a handler object that lacks the method raises no error.
        if (handleObject != null && clickFunctionName != null)
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
    }
}
