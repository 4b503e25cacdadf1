/*
 * Grid item for picking an artifact in the inheritance panel. SetInfo finds the artifact by the
 * item's key, fills the icon, grade, level and hero labels, and shows or hides the selection mark.
 * An item already flagged as checked also reports itself to the inheritance panel straight away,
 * the same as a click, through OnSelectBtnClicked.
 */
using UnityEngine;
using FengBao_StaticData;
using Debug=StormDebug;

/// <summary>
/// 传承神器的一个选则icon的脚本
/// </summary>
public class UIChooseArtifactItem : UISuperGridItemCtrl {

    public ItemInfo itemInfo;
    public UIIconCtrl iconCtrl;
    public UILabel labelLevel;
    public UILabel labelName;
    public UILabel heroName;
    public TweenAlpha choosedMark;

    public UILabel lblSuccientLV;//阶数
    public UILabel lblStrengthLV;//等级
    public UILabel lblHero;//英雄名

    public override void SetInfo(UISuperGridItemInfo _data) {
        // Data that is not an ItemInfo leaves the item unchanged. The key lookup must find an
        // artifact, since vo is used without a null check.
        itemInfo = _data.mDataBase as ItemInfo;
        if(itemInfo!=null)
        {
            ArtifactDataInfo vo = ArtifactDataCenter.GetArtifactByKey(itemInfo.key);
            iconCtrl.SetInfo(MUtils.GetItemQualityColor(itemInfo.grade)+StormLocalization.Get(vo.artifactTempVO.artifactName)+"[-]", 0,vo.artifactTempVO.Icon, vo.artifactBagInfo.artifactGrade);
            labelLevel.text = string.Format("Lv.{0}", vo.artifactBagInfo.lv);

            HeroData hero = HeroDataCenter.GetHeroDataByHeroKey(itemInfo.heroKey);
            // heroName uses the item's own hero key and is blank when no such hero exists.
            this.heroName.text = hero == null ? string.Empty : StormLocalization.Get(hero.heroTmpl.nameType);

            this.labelLevel.gameObject.SetActive(false);   //现在等级不显示了

            lblSuccientLV.text = vo.artifactBagInfo.artifactGrade.ToString();
            lblStrengthLV.text = string.Format("Lv.{0}",vo.artifactBagInfo.lv);

            // lblHero follows the same three-step rule as the strengthen panel: the wearing hero,
            // else the template's own hero, else blank.
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(vo.artifactBagInfo.heroKey);
            if (heroData != null) {
                lblHero.text = string.Format("{0}{1}[-] {2}",MUtils.GetHeroQualityColor( heroData.heroTmpl.grade), StormLocalization.Get(heroData.heroTmpl.nameType), StormLocalization.Get("Artifact_AlreadyEquip"));
            } else {
                HeroTemplateVO heroTempVo = HeroTemplateVODataCenter.GetTemplateVO(vo.artifactTempVO.ownHero);
                if (heroTempVo != null) {
                    lblHero.text = string.Format("{0}{1}[-] {2}",MUtils.GetHeroQualityColor( heroTempVo.grade), StormLocalization.Get(heroTempVo.nameType), StormLocalization.Get("Artifact_OwnHero"));
                } else {
                    lblHero.text = string.Empty;
                }
            }

            if (itemInfo.isCheck)
            {
                ShowChoosedMark(true);
                OnSelectBtnClicked();
            }
            else
            {
                ShowChoosedMark(false);
            }
        }

    }

    public void OnSelectBtnClicked() {
        // Finds the inheritance panel by name and hands this item to its OnItemChoose.
        UIPanelCtrlBase uiPanelCtrlBase = UIPanelManagerMainCity.GetInstance().GetPanel("ArtifactInheritancePanel");
        UIArtifactInheritancePanel panelBase = uiPanelCtrlBase as UIArtifactInheritancePanel;
        panelBase.OnItemChoose(this);
    }

    public void ShowChoosedMark(bool visiable)
    {
        choosedMark.gameObject.SetActive(visiable);
        if(visiable)
        {
            // The fade restarts from its beginning each time the mark is shown, so it replays even
            // when the mark is already visible.
            choosedMark.ResetToBeginning();
            choosedMark.PlayForward();
        }
    }
}
