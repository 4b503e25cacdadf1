/*
 * Shows the detail panel for one ornament, either from its template alone or from an owned
 * ornament with level, refine level and wearer. _OnOpen reads a mode and a payload. SetUIInfo then
 * picks the layout from the template's equipType and calls the value setters in turn, each filling
 * labels from the template and, where needed, from ornamentsInfo. The three attribute sections
 * share one pattern: up to three label slots, filled by the first non-zero values in a fixed
 * attribute order. The enhance and refine buttons hand ornamentDataInfo to
 * "OrnamentStrengthAndRefiningPanel" on tab 0 or 1 and close this panel.
 */
using com.u3d.bases.debug;
using UnityEngine;
using System.Collections.Generic;

using Newbie;

public class OrnamentDetailPanel : UIPanelCtrlBase
{

    #region UI Widget

    /// <summary>
    /// Mode values passed as the first open argument. SimpleOrnament and OrnamentChips come with a
    /// template; OrnamentInBag and ComposeAwardOrnament come with an OrnamentDataInfo.
    /// </summary>
    public const int SimpleOrnament = 0;
    public const int OrnamentInBag = 1;
    public const int OrnamentChips = 2;
    public const int ComposeAwardOrnament = 3;

    /// <summary>
    /// Heights given to spriteBG: the shorter one when equipType is 7 and the scroll view is
    /// hidden, the taller one otherwise.
    /// </summary>
    public const int jyOrnamentBgHeight = 270;
    public const int otherOrnamentBgHeight = 434;
    public UIEquipDetailGrid ornamentGrid;
    public UIScrollView scrollView;
    public UISprite spriteBG;

    public GameObject ObjGetAward;
    public UIIconCtrl icon;
    public UILabel lblName;
    public UILabel lblPosition;
    public UILabel lblLv;
    public UILabel lblStar;
    public UILabel equipedHero;
    //Base attribute
    public UILabel lblCurProperty1;
    public UILabel lblCurValue1;
    public UILabel lblCurProperty2;
    public UILabel lblCurValue2;
    public UILabel lblCurProperty3;
    public UILabel lblCurValue3;
    public GameObject strengthBtn;
    public UILabel lblAddProperty1;
    public UILabel lblAddValue1;
    public UILabel lblAddProperty2;
    public UILabel lblAddValue2;
    public UILabel lblAddProperty3;
    public UILabel lblAddValue3;
    public GameObject ObjRefineAtt;
    public UIButton btnRefine;
    public UILabel lblRefineLv;
    public UILabel lblRefineProperty1;
    public UILabel lblRefineValue1;
    public UILabel lblRefineProperty2;
    public UILabel lblRefineValue2;
    public UILabel lblRefineProperty3;
    public UILabel lblRefineValue3;
    public GameObject objfatedHero;
    public UISuperGrid fatedHeroGrid;
    public GameObject fatedHeroItemPrefab;

    public UILabel description;
    public GameObject objJYDescription;
    public UILabel jyDescription;
    #endregion

    #region Data
    /// <summary>
    /// These are filled in _OnOpen. ornamentsInfo stays null in the two template-only modes, and
    /// SetBaseValue checks exactly that before showing level, star and wearer.
    /// </summary>
    [HideInInspector]
    public OrnamentsTemplateVO ornamentData;
    [HideInInspector]
    public OrnamentsInfo ornamentsInfo;
    [HideInInspector]
    public OrnamentDataInfo ornamentDataInfo;
    [HideInInspector]
    public int ornamentType;
    #endregion

    #region Open && Close

    /// <summary>
    /// objs[0] must be an int mode and objs[1] the payload that matches it; a payload of the wrong
    /// type throws on the cast. With no arguments, only the reset in SetInitUI runs.
    /// </summary>
    protected override void _OnOpen(params object[] objs)
    {
        base._OnOpen(objs);
        SetInitUI();

        if (objs != null && objs.Length > 0)
        {
            ornamentType =(int) objs[0];
            if (ornamentType == OrnamentDetailPanel.SimpleOrnament || ornamentType == OrnamentDetailPanel.OrnamentChips)
            {
                ornamentData = (OrnamentsTemplateVO)objs[1];
            }
            else
            {
                ornamentDataInfo = (OrnamentDataInfo)objs[1];
                ornamentData = ornamentDataInfo.ornamentsTempVO;
                ornamentsInfo = ornamentDataInfo.OrnamentBagInfo;
            }
            SetUIInfo();
        }
    }

    #endregion

    #region UI

    /// <summary>
    /// Runs on every open, so a reused panel starts without the previous ornament's level, star,
    /// award marker and wearer. The refine section stays hidden until SetRefineValue decides.
    /// </summary>
    public void SetInitUI()
    {
        ObjGetAward.SetActive(false);
        ornamentData = null;
        ornamentsInfo = null;
        lblLv.gameObject.SetActive(false);
        lblStar.gameObject.SetActive(false);
        ObjRefineAtt.gameObject.SetActive(false);
        objfatedHero.SetActive(true);
        equipedHero.text = string.Empty;
    }

    /// <summary>
    /// Set UI infomation
    /// </summary>
    public void SetUIInfo()
    {
        // equipType 7 uses the short text block instead of the scrolling grid. Both description
        // labels get the same text later, so either layout shows it.
        if (ornamentData.equipType == 7)
        {
            objJYDescription.SetActive(true);
            scrollView.gameObject.SetActive(false);
            spriteBG.height = OrnamentDetailPanel.jyOrnamentBgHeight;
        }
        else
        {
            objJYDescription.SetActive(false);
            scrollView.gameObject.SetActive(true);
            spriteBG.height = OrnamentDetailPanel.otherOrnamentBgHeight;
        }

        // Template-only modes skip the refine section, which needs an owned ornament.
        if (ornamentType == OrnamentDetailPanel.SimpleOrnament || ornamentType == OrnamentDetailPanel.OrnamentChips)
        {
            if (ornamentData == null) return;

            SetBaseValue(ornamentData);
            SetCurAttValue(ornamentData);
            SetUpValuePerLevel(ornamentData);
            SetHeroFateValue(ornamentData);
            SetDescriptionValue(ornamentData);
        }
        else
        {
            // Owned modes also need the bag info, because SetRefineValue reads the refine level
            // from it without a null check.
            if (ornamentData == null || ornamentsInfo == null) return;
            if (ornamentType == OrnamentDetailPanel.ComposeAwardOrnament)
            {
                ObjGetAward.SetActive(true);
            }
            SetBaseValue(ornamentData);
            SetCurAttValue(ornamentData);
            SetUpValuePerLevel(ornamentData);
            SetRefineValue(ornamentData);
            SetHeroFateValue(ornamentData);
            SetDescriptionValue(ornamentData);
        }

        // The grid is rebuilt and scrolled back to the top only when it is visible.
        if (ornamentData.equipType != 7)
        {
            ornamentGrid.UpdateGrid();
            scrollView.ResetPosition();
        }
    }
    /// <summary>
    /// Set base value
    /// </summary>
    /// <param name="ornament"></param>
    public void SetBaseValue(OrnamentsTemplateVO ornament)
    {

        icon.SetInfoWithJudge(null, 0, ornament.piture, ornament.grade, 0, null);
        lblName.text = MUtils.GetItemQualityColor(ornament.grade) + StormLocalization.Get(ornament.nameID) + "[-]";
        lblPosition.text = StormLocalization.Get("equipment" + ornament.equipType.ToString());
        if (ornamentsInfo != null)
        {
            lblLv.gameObject.SetActive(true);
            lblStar.gameObject.SetActive(true);
            lblLv.text = string.Format("Lv.{0}", ornamentsInfo.lv);

            // The star label shows the refine level as a plain number.
            lblStar.text = ornamentsInfo.refinelv.ToString();

            HeroData hero = HeroDataCenter.GetHeroDataByHeroKey(ornamentsInfo.heroKey);
            // A heroKey with no matching hero leaves the wearer label empty.
            if (hero != null)
            {
                equipedHero.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(hero.heroTmpl.grade), StormLocalization.Get(hero.heroTmpl.nameType));
            }
            else
            {
                equipedHero.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Clears all six labels first, because a slot counts as free only while its text is empty.
    /// Attack and hp (indexes 0 and 1) show as whole numbers. The other values are stored in
    /// hundredths and shown as percent, so crit 1250 becomes "12.5%". Non-zero values beyond the
    /// third are dropped.
    /// </summary>
    public void SetCurAttValue(OrnamentsTemplateVO ornament)
    {
        lblCurProperty1.text = string.Empty;
        lblCurValue1.text = string.Empty;
        lblCurProperty2.text = string.Empty;
        lblCurValue2.text = string.Empty;
        lblCurProperty3.text = string.Empty;
        lblCurValue3.text = string.Empty;
        if (ornament != null)
        {
            int[] resulte = new int[] { ornament.attack,ornament.hp,ornament.hit,ornament.crit,ornament.dodge,ornament.tenacity,ornament.block,ornament.storm};
            // names lines up with resulte by index, so the two arrays must be changed together.
            string[] names = new string[] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9" };

            for (int i = 0; i < resulte.Length; i++)
            {
                if (resulte[i] != 0)
                {
                    // Example: attack 0, hp 800, hit 300 puts "800" in slot 1 and "3%" in slot 2.
                    if (lblCurProperty1.text == string.Empty)
                    {
                        lblCurProperty1.text = StormLocalization.Get(names[i]) + ":";
                        if (i > 1)
                            lblCurValue1.text = (resulte[i] / 100f).ToString()+"%";
                        else
                        lblCurValue1.text = resulte[i].ToString();
                    }
                    else if (lblCurProperty2.text == string.Empty)
                    {
                        lblCurProperty2.text = StormLocalization.Get(names[i]) + ":";
                        if (i > 1)
                            lblCurValue2.text = (resulte[i] / 100f).ToString() + "%";
                        else
                        lblCurValue2.text = resulte[i].ToString();
                    }
                    else if (lblCurProperty3.text == string.Empty)
                    {
                        lblCurProperty3.text = StormLocalization.Get(names[i]) + ":";
                        if (i > 1)
                            lblCurValue3.text = (resulte[i]/100f).ToString() + "%";
                        else
                        lblCurValue3.text = resulte[i].ToString();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same three-slot filling as SetCurAttValue, using the per-level growth fields.
    /// </summary>
    public void SetUpValuePerLevel(OrnamentsTemplateVO ornament)
    {
        lblAddProperty1.text = string.Empty;
        lblAddValue1.text = string.Empty;
        lblAddProperty2.text = string.Empty;
        lblAddValue2.text = string.Empty;
        lblAddProperty3.text = string.Empty;
        lblAddValue3.text = string.Empty;
        if (ornament != null)
        {
            int[] resulte = new int[] { ornament.attackUp,ornament.hpUp,ornament.hitUp,ornament.critUp, ornament.dodgeUp,ornament.tenacityup,ornament.blockup,ornament.stormup };
            string[] names = new string[] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9" };

            for (int i = 0; i < resulte.Length; i++)
            {
                if (resulte[i] != 0)
                {
                    if (lblAddProperty1.text == string.Empty)
                    {
                        lblAddProperty1.text = StormLocalization.Get(names[i]) + ":";
                        if (i > 1)
                            lblAddValue1.text = (resulte[i] / 100f).ToString() + "%";
                        else
                        lblAddValue1.text = resulte[i].ToString();

                    }
                    else if (lblAddProperty2.text == string.Empty)
                    {
                        lblAddProperty2.text = StormLocalization.Get(names[i]) + ":";
                        if (i > 1)
                            lblAddValue2.text = (resulte[i] / 100f).ToString() + "%";
                        else
                        lblAddValue2.text = resulte[i].ToString();
                    }
                    else if (lblAddProperty3.text == string.Empty)
                    {
                        lblAddProperty3.text = StormLocalization.Get(names[i]) + ":";
                        if (i > 1)
                            lblAddValue3.text = (resulte[i] / 100f).ToString() + "%";
                        else
                            lblAddValue3.text = resulte[i].ToString();
                    }
                }
            }
        }
        // The strengthen button appears only for owned ornaments, that is OrnamentInBag and
        // ComposeAwardOrnament.
        strengthBtn.SetActive(ornamentType == OrnamentDetailPanel.ComposeAwardOrnament || ornamentType == OrnamentDetailPanel.OrnamentInBag);
    }

    /// <summary>
    /// Needs ornamentsInfo, so SetUIInfo calls it only in the owned modes. The refine section and
    /// its button show only for grade 3 or higher and not for the JINGYANSHIPING position. The
    /// labels are still filled while hidden.
    /// </summary>
    public void SetRefineValue(OrnamentsTemplateVO ornament)
    {
        EmEquipPosition position = (EmEquipPosition)ornament.equipType;
        ObjRefineAtt.gameObject.SetActive(ornament.grade >= 3 && !(position == EmEquipPosition.JINGYANSHIPING));
        btnRefine.gameObject.SetActive(ornament.grade >= 3 && !(position == EmEquipPosition.JINGYANSHIPING));
        lblRefineProperty1.text = string.Empty;
        lblRefineValue1.text = string.Empty;
        lblRefineProperty2.text = string.Empty;
        lblRefineValue2.text = string.Empty;
        lblRefineProperty3.text = string.Empty;
        lblRefineValue3.text = string.Empty;

        lblRefineLv.text = string.Format("Lv.{0}", ornamentsInfo.refinelv);
        // With no refine template for this ornament and refine level, all eight values stay at
        // zero and every slot stays empty.
        OrnamentsRefineTemplateVO ornamentsRefineTemplateVO = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornament.ornamentsID, ornamentsInfo.refinelv);
        int[] resulte = new int[] { 0, 0, 0, 0, 0, 0, 0,0 };

        if (ornamentsRefineTemplateVO != null)
        {
            resulte[0] = ornamentsRefineTemplateVO.attackUp2;
            resulte[1] = ornamentsRefineTemplateVO.hpUp2;
            resulte[2] = ornamentsRefineTemplateVO.hitUp2;
            resulte[3] = ornamentsRefineTemplateVO.critUp2;
            resulte[4] = ornamentsRefineTemplateVO.dodgeUp2;
            resulte[5] = ornamentsRefineTemplateVO.tenacityup2;
            resulte[6] = ornamentsRefineTemplateVO.blockUp2;
            resulte[7] = ornamentsRefineTemplateVO.stormUp2;
        }
        string[] names = new string[] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9"};

        // Unlike the other two sections, every refine value, attack and hp included, is shown as
        // percent: attackUp2 of 500 becomes "5%".
        for (int i = 0; i < resulte.Length; i++)
        {
            if (resulte[i] != 0)
            {
                if (string.IsNullOrEmpty(lblRefineProperty1.text))
                {
                    lblRefineProperty1.text = StormLocalization.Get(names[i]) + ":";
                    lblRefineValue1.text = (resulte[i] / 100f).ToString()+"%";
                }
                else if (string.IsNullOrEmpty(lblRefineProperty2.text))
                {
                    lblRefineProperty2.text = StormLocalization.Get(names[i]) + ":";
                    lblRefineValue2.text = (resulte[i] / 100f).ToString() + "%";
                }
                else if (string.IsNullOrEmpty(lblRefineProperty3.text))
                {
                    lblRefineProperty3.text = StormLocalization.Get(names[i]) + ":";
                    lblRefineValue3.text = (resulte[i] / 100f).ToString() + "%";
                }
            }
        }
    }

    public void SetHeroFateValue(OrnamentsTemplateVO ornament)
    {
        // Reads ornamentData rather than the parameter; both are the same object in every call
        // from SetUIInfo.
        List<EuipmentsFatedHeroData> fatedHeroDatas = HeroDataCenter.GetEquipmentsFatedHeros(ornamentData.ornamentsID);

        //sorting
        fatedHeroDatas.Sort(EuipmentsFatedHeroData.CompaireFunc);

        // An empty list hides the whole fated-hero section instead of showing an empty grid.
        if (fatedHeroDatas.Count == 0)
        {
            objfatedHero.SetActive(false);
        }
        else
        {
            objfatedHero.SetActive(true);
            fatedHeroGrid.SetInfoList<EuipmentsFatedHeroData>(fatedHeroDatas, fatedHeroItemPrefab);
        }
    }

    public void SetDescriptionValue(OrnamentsTemplateVO ornament)
    {
        // Both labels receive the same text, and SetUIInfo shows only one of them depending on
        // equipType.
        jyDescription.text = StormLocalization.Get(ornament.ornamentsTypeID);
        description.text = StormLocalization.Get(ornament.ornamentsTypeID);
    }
    #endregion


    #region Events
    /// <summary>
    /// When function 14 is not open, its template's click tip is shown and the panel stays open.
    /// Otherwise the strengthen panel opens on tab 0 with the owned ornament, and this panel closes
    /// even if there is no ornamentDataInfo to pass.
    /// </summary>
    public void onEnhanceClick()
    {
        if (!RoleDataCenter.IsFunctionOpened(14))
        {
            NewFunctionTemplateVO fun = NewFunctionTemplateVODataCenter.GetTemplateVO(14);
            MUtils.ShowNotice(StormLocalization.Get(fun.clickTips));
            return;
        }
        if (ornamentDataInfo != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("OrnamentStrengthAndRefiningPanel", new object[] { ornamentDataInfo, 0 });
        }

        CloseClick();
    }

    /// <summary>
    /// Same gate as onEnhanceClick, opening the same panel on tab 1.
    /// </summary>
    public void onRefineClick()
    {
        if (!RoleDataCenter.IsFunctionOpened(14))
        {
            NewFunctionTemplateVO fun = NewFunctionTemplateVODataCenter.GetTemplateVO(14);
            MUtils.ShowNotice(StormLocalization.Get(fun.clickTips));
            return;
        }
        if (ornamentDataInfo != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("OrnamentStrengthAndRefiningPanel", new object[] { ornamentDataInfo, 1 });
        }

        CloseClick();
    }
    #endregion
}
