/*
 * Shows one hero on the attribute page. The left half shows fight power, level against the role
 * level, attack-type icon, portrait, quality border, the detailed attributes when open, and the
 * fate list. The right half shows the four base stats and seven equipment slots. SetData fills
 * both halves, and OnResume refreshes only the left half. Every refresh and click handler reads
 * the stored herodata, so one of the setters must run first. A slot click goes by slot position to
 * the equipment chooser, the material-origin panel or a tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄信息界面，属性页
/// </summary>
public class HeroInfoPanelAttributePage : MonoBehaviour
{
    public UILabel labelLevel;
    public HeroPortraitCtrl bigPortraitCtrl;
    public NumberEffect powerValue;
    public UISprite spriteAttackType;
    public UITextureCtrl bigBorder;
    public GameObject rightGroup;
    public UILabel labelHealthy;
    public UILabel labelAttack;
    public UILabel labelPhyDef;
    public UILabel labelMagDef;
    public HeroAttributeCtrl detailedAttributes;
    public HeroCardAttrAnima detailedAttributesAnima;
    public List<EquipSlotCtrl> equipSlotInHero;
    public HeroAttributeChangingAnimation attributeChangeAnima;
    public UIDynamicListCtrl fateList;
    public GameObject btnOneKeyTakeOff;

    /// <summary>
    /// Written by SetData and by both half-page setters. The slot refreshers, OnEquimentChanged,
    /// OnEquipSlotClicked and OnCardClicked use it without a null check; only the one-key,
    /// skill-book and resume handlers check it.
    /// </summary>
    private HeroData herodata = null;

    public void SetData(HeroData data)
    {
        herodata = data;
        SetLeftPageData(data);
        SetRightPageData(data);
    }

    public HeroData GetData()
    {
        return herodata;
    }

    /// <summary>
    /// Refreshes only the left half, and does nothing until a hero has been set.
    /// </summary>
    private void OnResume()
    {
        if(herodata != null)
        {
            SetLeftPageData(herodata);
        }
    }

    public void SetLeftPageData(HeroData data)
    {
        herodata = data;

        powerValue.numValue = (int)data.heroServerData.fightPower;

        // Shows hero level over role level, e.g. "35/40"; the strengthen page treats the role
        // level as the hero's level cap.
        labelLevel.text = data.heroServerData.lv.ToString() + "/" + RoleDataCenter.roleInfoData.roleInfoBean.lv.ToString();

        HeroTemplateVO hero = data.heroTmpl;
        // A missing template stops here, after fight power and level are updated, so the portrait,
        // icon, border and fate list keep the previous hero's values.
        if (hero == null)
        {
            Debug.Log(string.Format("hero template id = {0} is not found", data.heroServerData.heroId));
            return;
        }

        //设置模型
        if (MUtils.IsActive(UIHeroInfoPanel.instance.transform))
        {
            DisplayModelManager.ShowBackground(1);
            DisplayModelManager.ShowModel(hero.model, false);
        }

        //设置攻击类型spriteAttackType
        int attackType = (hero.heroType / 10) % 10;
        if (((attackType) & 1) == 1)
        { //物理
            spriteAttackType.spriteName = "icon_hero_wuli";
        }
        else
        { //法术
            spriteAttackType.spriteName = "icon_heri_mofa";
        }


        //设置大头像，品质边框
        bigPortraitCtrl.SetPortrait(hero, (int)herodata.heroServerData.traitLv, herodata.heroServerData.fightPower);

        // The border depends on grade alone, except that grade 4 with reincarnation 1 is flagged
        // separately.
        bigBorder.SetTexture(MUtils.GetHeroBigQualityBorderID(hero.grade, (hero.grade == 4 && hero.reincarnation == 1)));
        // Hidden detailed attributes are not refreshed here; OnCardClicked fills them when the
        // card opens them.
        if (detailedAttributes.gameObject.activeSelf)
        {
            detailedAttributes.SetData(herodata.heroServerData);
        }

        //设置列表
        List<FateItemData> fateList = HeroInfoPanelFatePage.GetHeroFateList(herodata);
        this.fateList.SetList(fateList.Count, fateList);
    }

    public void SetRightPageData(HeroData data)
    {
        herodata = data;

        HeroTemplateVO hero = data.heroTmpl;
        if (hero == null)
        {
            Debug.Log(string.Format("hero template id = {0} is not found", data.heroServerData.heroId));
            return;
        }

        //设置卡片属性
        if (!attributeChangeAnima.IsPlaying())
        {
            attributeChangeAnima.HideDeltaLabels();

            labelHealthy.text = data.heroServerData.hp.ToString();
            labelAttack.text = data.heroServerData.attack.ToString();
            labelPhyDef.text = data.heroServerData.armor.ToString();
            labelMagDef.text = data.heroServerData.magicResistance.ToString();
        }

        //设置装备槽
        OnEquipDataReceived();
        OnOrnamentDataReceived();
        OnArtifactDataReceived();

        // The one-key take-off button is shown only when Main.myIcon is 1.
        btnOneKeyTakeOff.SetActive(Main.myIcon == 1);
    }

    public void ShowFateList(bool bShow)
    {
        // Toggles the list's parent object, so any frame or title around the list hides together
        // with it.
        fateList.transform.parent.gameObject.SetActive(bShow);
    }

    public void StopAttributeChaningAnimation()
    {
        attributeChangeAnima.Stop();
    }

    public void OnOrnamentDataReceived()
    {
        // The returned array needs at least two entries: the first goes to slot 4 as SHIPIN and
        // the second to slot 5 as WANJU.
        OrnamentDataInfo[] ornaments = OrnamentDataCenter.GetOrnamentsOnHero(herodata.heroServerData.key);
        equipSlotInHero[4].SetEquipWithBagInfo(ornaments[0], (int)EmEquipPosition.SHIPIN);
        equipSlotInHero[5].SetEquipWithBagInfo(ornaments[1], (int)EmEquipPosition.WANJU);
    }

    public void OnEquipDataReceived()
    {
        // The first four entries go to slots 0–3 with positions i + 1, so equipment positions run
        // 1 to 4.
        EquipDataInfo[] equipments = BagDataCenter.GetEquipsOnHero(herodata.heroServerData.key);
        for (int i = 0; i < 4; ++i)
        {
            equipSlotInHero[i].SetEquipWithBagInfo(equipments[i], i + 1);
        }
    }

    public void OnArtifactDataReceived()
    {
        ArtifactDataInfo artifactdata = ArtifactDataCenter.GetArtifactOnHero(herodata.heroServerData.key);
        // The artifact slot is index 6 in the list but is passed position 8.
        equipSlotInHero[6].SetEquipWithBagInfo(artifactdata, 8);
    }


    /// <summary>
    /// 到了这个页面后再穿装备，通知到这里
    /// </summary>
    /// <param name="oldData"></param>
    /// <param name="newData"></param>
    public void OnEquimentChanged(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // Notifications for any other hero are ignored; the match is by heroId.
        if (oldData.heroId != herodata.heroServerData.heroId)
        {
            return;
        }

        // The animation starts from the old values and adds new minus old. For example, attack 500
        // → 540 plays from 500 with +40.
        attributeChangeAnima.Play((int)oldData.attack, (int)oldData.hp, (int)oldData.armor, (int)oldData.magicResistance,
                                    newData.attack - (int)oldData.attack,
                                    newData.hp - (int)oldData.hp,
                                    newData.armor - (int)oldData.armor,
                                    newData.magicResistance - (int)oldData.magicResistance);
    }

    /// <summary>
    /// Routes by slot position: below SHIPIN is equipment, from SHIPIN up to SHENQI is ornaments,
    /// and SHENQI or above is artifact. A branch returns only when it opens the chooser; otherwise
    /// control falls through to the source panel below.
    /// </summary>
    public void OnEquipSlotClicked(EquipSlotCtrl slot)
    {
        if (slot.slotPosition < (int)EmEquipPosition.SHIPIN)
        {
            if (BagDataCenter.HasEquipmentInBagByType((int)slot.slotPosition))
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel("HeroChooseEquimentPanel",
                                            (EmEquipPosition)(int)slot.slotPosition,
                                            slot.equipmentData,
                                            herodata, true);
                return;
            }
        }
        else if (slot.slotPosition < (int)EmEquipPosition.SHENQI)
        {
            if (OrnamentDataCenter.HasOrnamenttInBagByType((int)slot.slotPosition))
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel("HeroChooseEquimentPanel",
                                            (EmEquipPosition)(int)slot.slotPosition,
                                            slot.ornamentData,
                                            herodata, true);
                return;
            }
        }
        else
        {
            // For the hero whose base id matches the artifactbluehero constant, an
            // already-equipped artifact opens the chooser before the grade check.
            if (herodata.heroTmpl.baseheroID == StaticDataCenter.GetConstVO().artifactbluehero)
            {
                if (slot.artifactData != null)
                {
                    UIPanelManagerMainCity.GetInstance().OpenPanel("HeroChooseEquimentPanel",
                                          (EmEquipPosition)(int)slot.slotPosition,
                                          slot.artifactData,
                                          herodata, true);
                    return;
                }
            }

            HeroTemplateVO hero = HeroTemplateVODataCenter.GetTemplateVO(herodata.heroTmpl.heroID);
            // An artifact needs the template to be found and grade 5 or more, or grade 4 with
            // non-zero reincarnation. Otherwise only a tip is shown.
            if (hero == null || hero.grade < 4 || (hero.grade == 4 && hero.reincarnation == 0))
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Artifact_UpPurple_CanEquip"));
                return;
            }
            else if (ArtifactDataCenter.HasArtifactInBagByHeroID(herodata.heroTmpl.baseheroID))
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel("HeroChooseEquimentPanel",
                                           (EmEquipPosition)(int)slot.slotPosition,
                                           slot.artifactData,
                                           herodata, true);
                return;
            }
        }


        //  跳出物品来源界面
        int itemId = GetPretermissionEquipment((EmEquipPosition)slot.slotPosition, herodata);
        // Equipment positions map to EquipmentAndDebris and ornament positions to ornaments; the
        // next line overrides this with Artifact for SHENQI and above.
        EItemType systemType = (int)slot.slotPosition < (int)EmEquipPosition.SHIPIN ? EItemType.EquipmentAndDebris : EItemType.ornaments;
        systemType = ((int)slot.slotPosition) >= ((int)EmEquipPosition.SHENQI) ? EItemType.Artifact : systemType;
        // An itemId of -1 only comes from the SHENQI case when no artifact template is owned by
        // this base hero, so a tip replaces the source panel.
        if (itemId == -1 && systemType == EItemType.Artifact)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Artifact_NoHero_CanEquip"));
        }
        else
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", itemId, systemType);
        }
    }

    /// <summary>
    /// Returns the constant template's default item id for each equipment position. SHENQI instead
    /// scans artifact templates for the first whose ownHero is this base hero, returning -1 if none
    /// matches. Positions without a case return 0. The herodata parameter hides the field and is
    /// used only for SHENQI.
    /// </summary>
    private int GetPretermissionEquipment(EmEquipPosition em, HeroData herodata)
    {
        constantTemplateVO temp = StaticDataCenter.GetConstVO();
        switch (em)
        {
            case EmEquipPosition.WUQI:
                return temp.pretermissionWeapon;
            case EmEquipPosition.TOUKUI:
                return temp.pretermissionHeadpiece;
            case EmEquipPosition.KAIJIA:
                return temp.pretermissionCuirass;
            case EmEquipPosition.XIEZI:
                return temp.pretermissionShoes;
            case EmEquipPosition.FABAO:
                return temp.pretermissionTrump;
            case EmEquipPosition.HUFU:
                return temp.pretermissionphylactery;
            case EmEquipPosition.SHENQI:
                foreach (ArtifactTemplateVO item in ArtifactTemplateVODataCenter.instance.array)
                {
                    if (item.ownHero == herodata.heroTmpl.baseheroID)
                    {
                        return item.artifactID;
                    }
                }
                return -1;
            default:
                break;
        }
        return 0;
    }

    public void OnOneKeyPutOnBtnClicked()
    {
        if(herodata != null)
        {
            // Records the hero id in HeroDataCenter.equipmentChangedHeroId along with the
            // quick-dress request.
            EquipCGMessage.CG_QuickDress_Equip(herodata.heroServerData.key, true);
            HeroDataCenter.equipmentChangedHeroId = herodata.heroServerData.heroId;
        }
    }

    public void OnOneKeyTakeOffBtnClicked()
    {
        if(herodata != null)
        {
            // Takes off equipment and ornaments; the artifact slot is not touched here.
            BagDataCenter.TakeOffEquipsInHero(herodata.heroServerData.key);
            OrnamentDataCenter.TakeOffOrnamentsInHero(herodata.heroServerData.key);
            HeroDataCenter.equipmentChangedHeroId = herodata.heroServerData.heroId;
        }
    }

    public void OnHeroSkillBookClicked()
    {
        if(herodata != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("HeroSkillBook", herodata);
        }
    }

    public void OnCardClicked()
    {
        // When already open, only the animation plays with (true, true). When closed, the object
        // is activated, plays with (false, false) and is filled with the current hero.
        if (detailedAttributes.gameObject.activeSelf)
        {
            detailedAttributesAnima.Play(true, true);
        }
        else
        {
            detailedAttributes.gameObject.SetActive(true);
            detailedAttributesAnima.Play(false, false);
            detailedAttributes.SetData(herodata.heroServerData);
        }
    }

    public void OnFateListClicked()
    {
        // Switches the whole info panel to the fate tab rather than opening anything on this page.
        UIHeroInfoPanel.instance.SelectPage(UIHeroInfoPanel.TAB_INDEX_FATE_PAGE);
    }
}
