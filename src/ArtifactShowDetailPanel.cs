/*
 * Shows the full details of one artifact: icon, coloured name, level, grade, owner or intended
 * hero, up to four strengthen stats and up to four refine properties. Its buttons open the
 * strengthen and refine panels. _OnOpen takes the ArtifactDataInfo as its first argument and
 * passes it to showArtifactGridItemDetail, which stores it in defaultOpenArtifact before the two
 * Set methods read it. That field must therefore be set before either Set method is called on its
 * own. showArtifactGridItemDetail is public and can also be called directly to switch the artifact
 * being shown.
 */
using UnityEngine;

public class ArtifactShowDetailPanel : UIPanelCtrlBase
{
	/// <summary>
	/// The grid is updated at the end of every showArtifactGridItemDetail call, whether or not the
	/// template was found.
	/// </summary>
	public UIEquipDetailGrid artifactDetailGrid;

	public UISprite qualityBg;

	public UIIconCtrl equipIcon;
	public UILabel lblName;
	public UILabel lblOrnamentEnhanceLev;
	public UILabel lblOrnamentStarLev;
	public UILabel lblDes;

	public UILabel lblEquipHeroName;

	public UIButton btnArtifactQiangHua;
	public UIButton btnArtifactShengJie;

	//strength info ctrls
	public UILabel lblStrengthLv;
	public UILabel lblStrengthProperty1;
	public UILabel lblStrengthAddValue1;
	public UILabel lblStrengthProperty2;
	public UILabel lblStrengthAddValue2;
	public UILabel lblStrengthProperty3;
	public UILabel lblStrengthAddValue3;
	public UILabel lblStrengthProperty4;
	public UILabel lblStrengthAddValue4;

	
	//refine info ctrls
	public GameObject    refineInfoObj;
	public UILabel lblRefineProperty1;
	public UILabel lblRefineValue1;
	public UILabel lblRefineProperty2;
	public UILabel lblRefineValue2;
	public UILabel lblRefineProperty3;
	public UILabel lblRefineValue3;
	public UILabel lblRefineProperty4;
	public UILabel lblRefineValue4;

	[HideInInspector]
	public ArtifactDataInfo defaultOpenArtifact;

	[HideInInspector] public bool isArtifactBtnClicked = false;

	/// <summary>
	/// Hides only this panel's GameObject; the button handlers below call CloseClick instead.
	/// </summary>
	public void CloseThisPanel()
	{
		gameObject.SetActive(false);
	}
	
	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		// obj[0] must be an ArtifactDataInfo, since the cast throws on any other type. A null
		// first argument makes showArtifactGridItemDetail fail on its first dereference.
		defaultOpenArtifact = (ArtifactDataInfo)obj[0];
		showArtifactGridItemDetail(defaultOpenArtifact);
	}


	public void showArtifactGridItemDetail(ArtifactDataInfo data)
	{
		defaultOpenArtifact = data;

		ArtifactTemplateVO tempVO = data.artifactTempVO;
		ArtifactData bagInfo = data.artifactBagInfo;

		if (tempVO != null)
		{
			equipIcon.SetInfo(data.artifactTempVO.artifactID, 26, -1);
			lblName.text = MUtils.GetHeroQualityColor(bagInfo.artifactGrade) + StormLocalization.Get(tempVO.artifactName)+"[-]";
			lblOrnamentEnhanceLev.text = string.Format("Lv.{0}", bagInfo.lv);
            // The grade number is shown in the star-level label.
            lblOrnamentStarLev.text = bagInfo.artifactGrade.ToString();
            if (lblDes != null) lblDes.text = StormLocalization.Get(tempVO.artifactDes);
			// If an owner hero is found by heroKey, its coloured name is shown in parentheses.
			// Otherwise the template's ownHero is shown, followed by the Artifact_OwnHero text. If
			// neither exists, the label is cleared.
			HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(data.artifactBagInfo.heroKey);
			if (heroData != null)
			{
				lblEquipHeroName.text =string.Format("{0}({1})[-]",MUtils.GetHeroQualityColor(heroData.heroTmpl.grade), StormLocalization.Get(heroData.heroTmpl.nameType));
			}
			else
			{
				HeroTemplateVO heroTempVO = HeroTemplateVODataCenter.GetTemplateVO(data.artifactTempVO.ownHero, true);
				if(heroTempVO != null)
				{
					lblEquipHeroName.text = string.Format("{0}{1}[-]{2}", 
					                                      MUtils.GetHeroQualityColor(heroTempVO.grade),
					                                      StormLocalization.Get(heroTempVO.nameType),
					                                      StormLocalization.Get("Artifact_OwnHero"));
				}
				else
				{
					lblEquipHeroName.text = string.Empty;
				}

			}

			SetStrengthPropertyAttData();
			SetRefinePropertyAttData();
		}

		artifactDetailGrid.UpdateGrid();
	}
    //set strengthen info
    public void SetStrengthPropertyAttData()
    {
		// The button rules match the grid item: strengthen shows when isUpLevel or isReachTop is
		// set, and advance shows when isUpGrade is set.
		btnArtifactQiangHua.gameObject.SetActive(defaultOpenArtifact.isUpLevel||defaultOpenArtifact.isReachTop);
		btnArtifactShengJie.gameObject.SetActive(defaultOpenArtifact.isUpGrade);
		
		lblStrengthLv.text = "Lv.0";
		lblStrengthProperty1.text = string.Empty;
		lblStrengthAddValue1.text = string.Empty;
		lblStrengthProperty2.text = string.Empty;
		lblStrengthAddValue2.text = string.Empty;
		lblStrengthProperty3.text = string.Empty;
		lblStrengthAddValue3.text = string.Empty;
		ArtifactLevelTemplateVO levelTempVO = defaultOpenArtifact.artifactLevelTempVO;
		ArtifactData bagInfo = defaultOpenArtifact.artifactBagInfo;
		
		// The quality background and the stat slots are refreshed only when both the level
		// template and the bag record exist.
		if (levelTempVO != null && bagInfo != null)
		{
			lblStrengthLv.text = "Lv." + bagInfo.lv;
			qualityBg.spriteName = MUtils.GetQualityBgName(bagInfo.artifactGrade, false);
			// Values and localisation keys pair by position: attack with EquipRefineType1, hp with
			// 3, armor with 2 and magic resistance with 10.
			int[] enhanceValue = {levelTempVO.attack, levelTempVO.hp, levelTempVO.armor, levelTempVO.magicResistance};
			string[] vaule = {"EquipRefineType1", "EquipRefineType3", "EquipRefineType2", "EquipRefineType10"};
			
			lblStrengthProperty1.text = string.Empty;
			lblStrengthAddValue1.text = string.Empty;
			lblStrengthProperty2.text = string.Empty;
			lblStrengthAddValue2.text = string.Empty;
			lblStrengthProperty3.text = string.Empty;
			lblStrengthAddValue3.text = string.Empty;
			lblStrengthProperty4.text = string.Empty;
			lblStrengthAddValue4.text = string.Empty;
			
			// Each nonzero stat fills the first slot whose property label is still empty, in the
			// order attack, hp, armor, magic resistance. If only armor and magic resistance are
			// nonzero, they land in slots 1 and 2.
			for (int i = 0; i < enhanceValue.Length; i++)
			{
				if (enhanceValue[i] != 0)
				{
					if (lblStrengthProperty1.text == string.Empty)
					{
						lblStrengthProperty1.text = StormLocalization.Get(vaule[i]) + ":";
						lblStrengthAddValue1.text = enhanceValue[i].ToString();
					}
					else if (lblStrengthProperty2.text == string.Empty)
					{
						lblStrengthProperty2.text = StormLocalization.Get(vaule[i]) + ":";
						lblStrengthAddValue2.text = enhanceValue[i].ToString();
					}
					else if (lblStrengthProperty3.text == string.Empty)
					{
						lblStrengthProperty3.text = StormLocalization.Get(vaule[i]) + ":";
						lblStrengthAddValue3.text = enhanceValue[i].ToString();
					}
					else if (lblStrengthProperty4.text == string.Empty)
					{
						lblStrengthProperty4.text = StormLocalization.Get(vaule[i]) + ":";
						lblStrengthAddValue4.text = enhanceValue[i].ToString();
					}
				}
			}
		}
    }

    //set succient info
    public void SetRefinePropertyAttData()
    {
        // All four slots are cleared first, because each entry goes into the first slot whose
        // property label is still empty; entries beyond the fourth are never shown.
        lblRefineProperty1.text = string.Empty;
        lblRefineValue1.text = string.Empty;
        lblRefineProperty2.text = string.Empty;
        lblRefineValue2.text = string.Empty;
        lblRefineProperty3.text = string.Empty;
        lblRefineValue3.text = string.Empty;
        lblRefineProperty4.text = string.Empty;
        lblRefineValue4.text = string.Empty;

        //start set succient property value
        foreach (SuccinctPropData succient in defaultOpenArtifact.artifactBagInfo.succinctPropList)
        {	if (succient.propKind == 0 || succient.propValue == 0)
			{
                // An entry with propKind 0 or propValue 0 ends the whole method, not just this
                // iteration, so that entry and every later entry stay hidden.
                return;
            }
            if (string.IsNullOrEmpty(lblRefineProperty1.text))
            {
				// The property text is coloured by attributeGrade and localised from
				// EquipRefineType plus the kind. Kinds 104 and 106 get no colon because they show
				// no value.
				lblRefineProperty1.text = string.Format("{0}{1}{2}[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
				                                        StormLocalization.Get("EquipRefineType" + succient.propKind),
				                                        (succient.propKind == 106 || succient.propKind == 104) ? "" : ":");
                // The value format depends on the kind. Kinds 1, 2, 3 and 10 show the raw number.
                // Kind 105 divides by 10, so 125 shows 12.5. Kinds 104 and 106 show nothing. Any
                // other kind divides by 100 and adds a percent sign, so 350 shows 3.5%.
                if (succient.propKind == 1 ||succient.propKind == 2 ||succient.propKind == 3 ||succient.propKind == 10)
                {
					lblRefineValue1.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
					                                     succient.propValue);
                }
                else if (succient.propKind == 105)
                {
					lblRefineValue1.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
					                                     succient.propValue / 10f);
                }
                else if (succient.propKind == 106 || succient.propKind == 104)
                {
                    lblRefineValue1.text = string.Empty;
                }
                else
                {
					lblRefineValue1.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
					                                     succient.propValue / 100f);
                }
            }
            else if(string.IsNullOrEmpty(lblRefineProperty2.text))
            {
				// Slots 2 to 4 repeat the slot 1 formatting exactly, so a change to one branch
				// must be copied to the other three.
				lblRefineProperty2.text = string.Format("{0}{1}{2}[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
				                                        StormLocalization.Get("EquipRefineType" + succient.propKind),
				                                        (succient.propKind == 106 || succient.propKind == 104) ? "" : ":");
                if (succient.propKind == 1 || succient.propKind == 2 || succient.propKind == 3 || succient.propKind == 10)
                {
					lblRefineValue2.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
					                                     succient.propValue);
                }
                else if (succient.propKind == 105)
                {
					lblRefineValue2.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
					                                     succient.propValue / 10f);
                }
                else if (succient.propKind == 106 || succient.propKind == 104)
                {
					lblRefineValue2.text = string.Empty;
                }
                else
                {
					lblRefineValue2.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
					                                     succient.propValue / 100f);
                }
			}
			else if(string.IsNullOrEmpty(lblRefineProperty3.text))
			{
				lblRefineProperty3.text = string.Format("{0}{1}{2}[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
				                                        StormLocalization.Get("EquipRefineType" + succient.propKind),
				                                        (succient.propKind == 106 || succient.propKind == 104) ? "" : ":");
				if (succient.propKind == 1 || succient.propKind == 2 || succient.propKind == 3 ||succient.propKind == 10)
				{
					lblRefineValue3.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
					                                     succient.propValue);
				}
				else if (succient.propKind == 105)
				{
					lblRefineValue3.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
					                                     succient.propValue / 10f);
				}
				else if (succient.propKind == 106 || succient.propKind == 104)
				{
					lblRefineValue3.text = string.Empty;
				}
				else
				{
					lblRefineValue3.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
					                                     succient.propValue / 100f);
				}
			}
			else if(string.IsNullOrEmpty(lblRefineProperty4.text))
			{
				lblRefineProperty4.text = string.Format("{0}{1}{2}[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
				                                        StormLocalization.Get("EquipRefineType" + succient.propKind),
				                                        (succient.propKind == 106 || succient.propKind == 104) ? "" : ":");
				if (succient.propKind == 1 || succient.propKind == 2 || succient.propKind == 3 || succient.propKind == 10)
				{
					lblRefineValue4.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
					                                     succient.propValue);
				}
				else if (succient.propKind == 105)
				{
					lblRefineValue4.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
					                                     succient.propValue / 10f);
				}
				else if (succient.propKind == 106 || succient.propKind == 104)
				{
					lblRefineValue4.text = string.Empty;
				}
				else
				{
					lblRefineValue4.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(succient.attributeGrade),
					                                     succient.propValue / 100f);
				}
			}
		}
    }
	
	public void OnBtnArtifactQiangHuaClicked()
	{
		if (defaultOpenArtifact != null)
		{
			// Unlike the grid item, the strengthen and advance buttons here pass no extra
			// argument, so both open ArtifactStrongerAndAdvancePanel the same way; CloseClick is
			// then called.
			UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel",defaultOpenArtifact);
			CloseClick();
		}
	}
	
	public void OnBtnArtifactShengJieClicked()
	{
		if (defaultOpenArtifact != null)
		{
			UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel",defaultOpenArtifact);
			CloseClick();
		}
	}
	
	public void OnBtnArtifactJingLianClicked()
	{
		if (defaultOpenArtifact != null)
		{
			// Refine opens ArtifactBaptizePanel with the same artifact and no extra argument, then
			// calls CloseClick.
			UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactBaptizePanel",defaultOpenArtifact);
			CloseClick();
		}
	}

	public void OnReinforceBtnClicked()
	{
		Debug.Log("OnReinforceBtnClicked");
	}

	public void OnEquipBtnClicked()
	{
		Debug.Log("OnEquipBtnClicked");
	}
}
