/*
 * Shows one artifact's details for a hero equipment slot and sends the equip, replace or unequip
 * request for it. SetData stores the hero, slot and selection, and showOrnmentGridItemDetail then
 * fills the page for a chosen artifact. It picks exactly one action button by comparing the
 * selection's key with artifactData, shows name, level, owner and description, and calls
 * SetStrengthPropertyAttData and SetRefinePropertyAttData to pack nonzero stats into fixed
 * four-row label groups. The click handlers open the enhance or refine panel for
 * curSlectedArtifactData, or send ArtifactCGMessage.CG_Equip_Artifact with the hero key and record
 * the hero id in HeroDataCenter.equipmentChangedHeroId.
 */
using ProtoBuf;
using FengBao_StaticData;
using UnityEngine;

public class HeroChooseEquimentArtifactPage : MonoBehaviour
{
    public UIEquipDetailGrid artifactDetailGrid;

    public UISprite qualityBg;
    public UIIconCtrl equipIcon;
    public UILabel lblName;
    public UILabel lblOrnamentEnhanceLev;
    public UILabel lblDes;
    public UILabel lblEquipHeroName;

    /// <summary>
    /// Enhance and upgrade buttons; SetStrengthPropertyAttData shows or hides each one from the
    /// selection's flags, and both handlers open the same panel.
    /// </summary>
    public UIButton btnArtifactQiangHua;   
    public UIButton btnArtifactShengJie;   //升阶专用btnstage
    public UILabel lblStrengthLv;   //强化专用lblLevel
    public UILabel lblStrengthProperty1;
    public UILabel lblStrengthAddValue1;
    public UILabel lblStrengthProperty2;
    public UILabel lblStrengthAddValue2;
    public UILabel lblStrengthProperty3;
    public UILabel lblStrengthAddValue3;
    public UILabel lblStrengthProperty4;
    public UILabel lblStrengthAddValue4;

    /// <summary>
    /// Four name and value rows for refine properties, filled in order by SetRefinePropertyAttData.
    /// </summary>
    public GameObject refineInfoObj;
    public UILabel lblRefineProperty1;
    public UILabel lblRefineValue1;
    public UILabel lblRefineProperty2;
    public UILabel lblRefineValue2;
    public UILabel lblRefineProperty3;
    public UILabel lblRefineValue3;
    public UILabel lblRefineProperty4;
    public UILabel lblRefineValue4;

    /// <summary>
    /// Unequip, replace and equip buttons; showOrnmentGridItemDetail hides all three and then shows
    /// exactly one.
    /// </summary>
    public UIButton btnArtifactXieXia;
    public UIButton btnArtifacttTiHUuan;
    public UIButton btnArtifactZhuangBei;

    /// <summary>
    /// The hero whose slot is being edited; its server key goes into the equip messages, and its
    /// base hero id is checked against the artifact's ownHero.
    /// </summary>
    [HideInInspector]
    public HeroData heroData;
    [HideInInspector]
    public EmEquipPosition equipPosition;
    /// <summary>
    /// Compared with the selection to pick the action button, and checked for null by the unequip
    /// handler; when it is null, only the equip button is offered.
    /// </summary>
    [HideInInspector]
    public ArtifactDataInfo artifactData;

    /// <summary>
    /// The artifact shown on the page, replaced on every showOrnmentGridItemDetail call; all button
    /// handlers act on it.
    /// </summary>
    [HideInInspector]
    public ArtifactDataInfo curSlectedArtifactData;
    /// <summary>
    /// Cleared by SetData and set to true after an equip, replace or unequip request is sent.
    /// </summary>
    [HideInInspector]
    public bool isArtifactBtnClicked;

    public void CloseThisPanel()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Opens the page for a hero and slot and resets the clicked flag, but fills no labels;
    /// showOrnmentGridItemDetail does that.
    /// </summary>
    public void SetData(EmEquipPosition pos, ArtifactDataInfo data, HeroData herodata)
    {
        this.gameObject.SetActive(true);
        isArtifactBtnClicked = false;

        this.curSlectedArtifactData = null;
        this.equipPosition = pos;

        this.heroData = herodata;

        this.curSlectedArtifactData = data;
    }
    /// <summary>
    /// data is dereferenced right away, so it must not be null, and its artifactBagInfo must not be
    /// null either.
    /// </summary>
    public void showOrnmentGridItemDetail(ArtifactDataInfo data)
    {
        ArtifactDataInfo ornamentDataInfo = data;
        this.curSlectedArtifactData = ornamentDataInfo;
        ArtifactTemplateVO ornamentTemp = ornamentDataInfo.artifactTempVO;
        ArtifactData ornamentBag = ornamentDataInfo.artifactBagInfo;

        btnArtifactXieXia.gameObject.SetActive(false);
        btnArtifacttTiHUuan.gameObject.SetActive(false);
        btnArtifactZhuangBei.gameObject.SetActive(false);
        // The same key means the selected artifact is artifactData, so it can be taken off; a
        // different key means it would replace it.
        if (this.artifactData != null)
        {
            if (curSlectedArtifactData.artifactBagInfo.artifactKey == this.artifactData.artifactBagInfo.artifactKey)
            {
                btnArtifactXieXia.gameObject.SetActive(true);
            }
            else
            {
                btnArtifacttTiHUuan.gameObject.SetActive(true);
            }
        }
        else
        {
            btnArtifactZhuangBei.gameObject.SetActive(true);
        }

        // With no template, the text, owner and property rows keep their earlier contents, but the
        // grid below is still refreshed.
        if (ornamentTemp != null)
        {
            //怀表图标 重构
            equipIcon.SetInfo((int)curSlectedArtifactData.artifactTempVO.artifactID, (int)IconType.artifactIcon, -1, null);

            // The name uses the bag entry's grade for its colour and the template's name key;
            // "[-]" is NGUI markup that ends the colour.
            lblName.text = MUtils.GetHeroQualityColor(ornamentBag.artifactGrade) + StormLocalization.Get(ornamentTemp.artifactName) + "[-]";
            lblOrnamentEnhanceLev.text = string.Format("Lv.{0}", ornamentBag.lv);
            if (lblDes != null)
            {
                lblDes.text = StormLocalization.Get(ornamentTemp.artifactDes);
            }

            // An artifact already worn by a hero shows that hero through the already-equipped
            // format; otherwise the page names the template's ownHero through the exclusive
            // format, or shows nothing if that template is missing.
            HeroData herodata = HeroDataCenter.GetHeroDataByHeroKey(curSlectedArtifactData.artifactBagInfo.heroKey);
            if (herodata != null)
            {
                lblEquipHeroName.text = string.Format(StormLocalization.Get("HeroChooseEquipmentArtifact_AreadyEquip"), MUtils.GetHeroQualityColor(herodata.heroTmpl.grade),
                                    StormLocalization.Get(herodata.heroTmpl.nameType));
            }
            else
            {
                HeroTemplateVO tmpl = HeroTemplateVODataCenter.GetTemplateVO(curSlectedArtifactData.artifactTempVO.ownHero, true);
                if (tmpl != null)
                {
                    lblEquipHeroName.text = string.Format(StormLocalization.Get("HeroChooseEquipmentArtifact_exclusive"), MUtils.GetHeroQualityColor(tmpl.grade),
                                      StormLocalization.Get(tmpl.nameType));
                }
                else
                {
                    lblEquipHeroName.text = string.Empty;
                }
            }
            // Strength rows come before refine rows; both read curSlectedArtifactData, which was
            // set at the top of this method.
            SetStrengthPropertyAttData();
            SetRefinePropertyAttData();
        }
        
        artifactDetailGrid.UpdateGrid();
    }

    //强化属性和升阶属性
    public void SetStrengthPropertyAttData()
    {
        // The enhance button also stays visible at the level cap, through isReachTop, while the
        // upgrade button depends only on isUpGrade.
        btnArtifactQiangHua.gameObject.SetActive(curSlectedArtifactData.isUpLevel || curSlectedArtifactData.isReachTop);
        btnArtifactShengJie.gameObject.SetActive(curSlectedArtifactData.isUpGrade);

        // Default text for when the level template or bag entry is missing; on that path only rows
        // 1 to 3 are cleared, and qualityBg is not changed.
        lblStrengthLv.text = "Lv.0";
        lblStrengthProperty1.text = string.Empty;
        lblStrengthAddValue1.text = string.Empty;
        lblStrengthProperty2.text = string.Empty;
        lblStrengthAddValue2.text = string.Empty;
        lblStrengthProperty3.text = string.Empty;
        lblStrengthAddValue3.text = string.Empty;

        ArtifactLevelTemplateVO artifactLevelTempVO = curSlectedArtifactData.artifactLevelTempVO;
        ArtifactData artifactBag = curSlectedArtifactData.artifactBagInfo;
        if (artifactLevelTempVO != null && artifactBag != null)
        {
            lblStrengthLv.text = "Lv." + artifactBag.lv.ToString();
            qualityBg.spriteName = MUtils.GetQualityBgName(artifactBag.artifactGrade, false);
            // Each stat is paired by index with the localization key at the same position in
            // arrPropertyType, so the two arrays must stay in the same order.
            int[] arrProperty = {artifactLevelTempVO.attack, artifactLevelTempVO.hp, artifactLevelTempVO.armor, artifactLevelTempVO.magicResistance };
            string[] arrPropertyType = { "EquipRefineType1", "EquipRefineType3", "EquipRefineType2", "EquipRefineType10" };

            lblStrengthProperty1.text = string.Empty;
            lblStrengthAddValue1.text = string.Empty;
            lblStrengthProperty2.text = string.Empty;
            lblStrengthAddValue2.text = string.Empty;
            lblStrengthProperty3.text = string.Empty;
            lblStrengthAddValue3.text = string.Empty;
            lblStrengthProperty4.text = string.Empty;
            lblStrengthAddValue4.text = string.Empty;
            // Each nonzero stat goes into the first row whose name is still empty, so zero stats
            // leave no gaps. For example, attack 0, hp 500, armor 30 and magic resistance 0 fill
            // row 1 with hp 500 and row 2 with armor 30.
            for (int i = 0; i < arrProperty.Length; ++i)
            {
                if (arrProperty[i] != 0)
                {
                    if (lblStrengthProperty1.text == string.Empty)
                    {
                        lblStrengthProperty1.text = StormLocalization.Get(arrPropertyType[i]) + ":";
                        lblStrengthAddValue1.text = arrProperty[i].ToString();
                    }
                    else if (lblStrengthProperty2.text == string.Empty)
                    {
                        lblStrengthProperty2.text = StormLocalization.Get(arrPropertyType[i]) + ":";
                        lblStrengthAddValue2.text = arrProperty[i].ToString();
                    }
                    else if (lblStrengthProperty3.text == string.Empty)
                    {
                        lblStrengthProperty3.text = StormLocalization.Get(arrPropertyType[i]) + ":";
                        lblStrengthAddValue3.text = arrProperty[i].ToString();
                    }
                    else if (lblStrengthProperty4.text == string.Empty)
                    {
                        lblStrengthProperty4.text = StormLocalization.Get(arrPropertyType[i]) + ":";
                        lblStrengthAddValue4.text = arrProperty[i].ToString();
                    }
                }
            }
        }      
    }

    #region 精炼属性数据
    /// <summary>
    /// Lists the bag entry's refine properties in up to four rows, and clears all rows first so
    /// that an empty list shows nothing.
    /// </summary>
    public void SetRefinePropertyAttData()
    {
        lblRefineProperty1.text = string.Empty;
        lblRefineValue1.text = string.Empty;
        lblRefineProperty2.text = string.Empty;
        lblRefineValue2.text = string.Empty;
        lblRefineProperty3.text = string.Empty;
        lblRefineValue3.text = string.Empty;
        lblRefineProperty4.text = string.Empty;
        lblRefineValue4.text = string.Empty;

        foreach (SuccinctPropData data in curSlectedArtifactData.artifactBagInfo.succinctPropList)
        {
            // The first entry with kind 0 or value 0 ends the whole method, so entries after it
            // are not shown, even valid ones.
            if (data.propKind == 0 || data.propValue == 0)
            {
                return;
            }
            // Each entry takes the first empty row; a fifth or later entry matches no branch and
            // is dropped. Rows 2 to 4 below repeat this formatting.
            if (string.IsNullOrEmpty(lblRefineProperty1.text))
            {
                // Kinds 106 and 104 are shown as a name only, with no colon and an empty value.
                lblRefineProperty1.text = string.Format("{0}{1}{2}[-]", MUtils.GetItemQualityColor(data.attributeGrade), StormLocalization.Get("EquipRefineType" + data.propKind.ToString()),
                    (data.propKind == 106 || data.propKind == 104) ? string.Empty : ":");

                // Kinds 1, 2, 3 and 10 show the raw integer; kind 105 is divided by 10, so 35
                // shows as 3.5; any other kind is divided by 100 and gets a percent sign, so 250
                // shows as 2.5%.
                if (data.propKind == 1 || data.propKind == 2 || data.propKind == 3 || data.propKind == 10)
                {
                    lblRefineValue1.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(data.attributeGrade), data.propValue);
                }
                else if (data.propKind == 105)
                {
                    lblRefineValue1.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(data.attributeGrade), data.propValue / 10.0f);
                }
                else if (data.propKind == 106 || data.propKind == 104)
                {
                    lblRefineValue1.text = string.Empty;
                }
                else
                {
                    lblRefineValue1.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(data.attributeGrade), data.propValue / 100.0f);
                }
            }
            else if (string.IsNullOrEmpty(lblRefineProperty2.text))
            {
                lblRefineProperty2.text = string.Format("{0}{1}{2}[-]", MUtils.GetItemQualityColor(data.attributeGrade), StormLocalization.Get("EquipRefineType" + data.propKind.ToString()),
                   (data.propKind == 106 || data.propKind == 104) ? string.Empty : ":");

                if (data.propKind == 1 || data.propKind == 2 || data.propKind == 3 || data.propKind == 10)
                {
                    lblRefineValue2.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(data.attributeGrade), data.propValue);
                }
                else if (data.propKind == 105)
                {
                    lblRefineValue2.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(data.attributeGrade), data.propValue / 10.0f);
                }
                else if (data.propKind == 106 || data.propKind == 104)
                {
                    lblRefineValue2.text = string.Empty;
                }
                else
                {
                    lblRefineValue2.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(data.attributeGrade), data.propValue / 100.0f);
                }
            }
            else if (string.IsNullOrEmpty(lblRefineProperty3.text))
            {
                lblRefineProperty3.text = string.Format("{0}{1}{2}[-]", MUtils.GetItemQualityColor(data.attributeGrade), StormLocalization.Get("EquipRefineType" + data.propKind.ToString()),
                    (data.propKind == 106 || data.propKind == 104) ? string.Empty : ":");

                if (data.propKind == 1 || data.propKind == 2 || data.propKind == 3 || data.propKind == 10)
                {
                    lblRefineValue3.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(data.attributeGrade), data.propValue);
                }
                else if (data.propKind == 105)
                {
                    lblRefineValue3.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(data.attributeGrade), data.propValue / 10.0f);
                }
                else if (data.propKind == 106 || data.propKind == 104)
                {
                    lblRefineValue3.text = string.Empty;
                }
                else
                {
                    lblRefineValue3.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(data.attributeGrade), data.propValue / 100.0f);
                }
            }
            else if (string.IsNullOrEmpty(lblRefineProperty4.text))
            {
                lblRefineProperty4.text = string.Format("{0}{1}{2}[-]", MUtils.GetItemQualityColor(data.attributeGrade), StormLocalization.Get("EquipRefineType" + data.propKind.ToString()),
                    (data.propKind == 106 || data.propKind == 104) ? string.Empty : ":");


                if (data.propKind == 1 || data.propKind == 2 || data.propKind == 3 || data.propKind == 10)
                {
                    lblRefineValue4.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(data.attributeGrade), data.propValue);
                }
                else if (data.propKind == 105)
                {
                    lblRefineValue4.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(data.attributeGrade), data.propValue / 10.0f);
                }
                else if (data.propKind == 106 || data.propKind == 104)
                {
                    lblRefineValue4.text = string.Empty;
                }
                else
                {
                    lblRefineValue4.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(data.attributeGrade), data.propValue / 100.0f);
                }
            }
        }
    }
    #endregion


    /// <summary>
    /// Enhance and upgrade both open ArtifactStrongerAndAdvancePanel with the same selection; they
    /// differ only in which button was visible.
    /// </summary>
    public void OnBtnArtifactQiangHuaClicked()
    {
        if (this.curSlectedArtifactData != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel",curSlectedArtifactData);
        }
    }

    public void OnBtnArtifactShengJieClicked()
    {
        if (this.curSlectedArtifactData != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel", curSlectedArtifactData);
        }
    }
    /// <summary>
    /// The refine panel takes the current selection as its argument.
    /// </summary>
    public void OnBtnArtifactJingLianClicked()
    {
        if (this.curSlectedArtifactData != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactBaptizePanel", curSlectedArtifactData);
        }

    }
    /// <summary>
    /// Replace sends the selected artifact's key for this hero without the ownHero check that equip
    /// and unequip make.
    /// </summary>
    public void OnBtnTiHuanClicked()
    {
        if (this.curSlectedArtifactData != null)
        {
            this.isArtifactBtnClicked = true;
            ArtifactCGMessage.CG_Equip_Artifact(this.heroData.heroServerData.key, this.curSlectedArtifactData.artifactBagInfo.artifactKey, true);

            // Records which hero's equipment changed; the value is the hero id, not the server key
            // that was sent.
            HeroDataCenter.equipmentChangedHeroId = (int)this.heroData.heroServerData.heroId;
        }
    }

    public void OnBtnZhuangBeiClicked()
    {
        if (this.curSlectedArtifactData != null)
        {
            // Equipping is allowed only when the hero's base hero id equals the artifact's
            // ownHero; otherwise a localized tip is shown and nothing is sent.
            if (this.heroData.heroTmpl.baseheroID == curSlectedArtifactData.artifactTempVO.ownHero)
            {
		        ArtifactCGMessage.CG_Equip_Artifact(this.heroData.heroServerData.key, this.curSlectedArtifactData.artifactBagInfo.artifactKey, true);

                this.isArtifactBtnClicked = true;

                HeroDataCenter.equipmentChangedHeroId = (int)this.heroData.heroServerData.heroId;
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Artifact_OnlyEquipOn_OwnHero"), true, "ffffff");
            }

        }

    }

    public void OnBtnXieXiaClicked()
    {
        // Unequip needs artifactData to be set, and it checks ownHero on the current selection.
        if (this.artifactData != null)
        {
            if (this.heroData.heroTmpl.baseheroID == curSlectedArtifactData.artifactTempVO.ownHero)
            {
                // Sends artifact key 0 in place of a real key for this hero.
                ArtifactCGMessage.CG_Equip_Artifact(this.heroData.heroServerData.key, 0, true);
                this.isArtifactBtnClicked = true;

                HeroDataCenter.equipmentChangedHeroId = (int)this.heroData.heroServerData.heroId;
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Artifact_OnlyEquipOn_OwnHero"), true, "ffffff");
            }
        }
    }

    #region 按钮事件
    /// <summary>
    /// These two handlers only write a debug log line.
    /// </summary>
    public void OnReinforceBtnClicked()
    {
        Debug.Log("OnReinforceBtnClicked");
    }

    public void OnEquipBtnClicked()
    {
        Debug.Log("OnEquipBtnClicked");
    }

    #endregion
}
