/*
 * Fills one cell of an artifact grid from the ArtifactDataInfo stored in the item's info. The cell
 * shows the icon, coloured name, level, equip state, up to four nonzero strengthen stats and the
 * grade background, and its buttons open the strengthen, advance, refine or detail panels. SetInfo
 * sets artifacttData first, and both Set methods and every button handler then read that field.
 */
using UnityEngine;

public class ArtifactDetailedItemCtrl : UISuperGridItemCtrl
{
	public UILabel lblName;
	public UILabel lblLevel;
	public GameObject objAlreadyEquip;
	public UILabel lblArtifactHeroDes;
	public UIImageCtrl equipIcon;

	public UISprite qualityBg;

	public UIButton btnQiangHua;
	public UIButton btnXiLian;
	public UIButton btnJinJie;

	//strength info ctrls
	public GameObject strengthInfoObj;
	public UILabel lblStrengthLv;
	public UILabel lblStrengthProperty1;
	public UILabel lblStrengthAddValue1;
	public UILabel lblStrengthProperty2;
	public UILabel lblStrengthAddValue2;
	public UILabel lblStrengthProperty3;
	public UILabel lblStrengthAddValue3;
	public UILabel lblStrengthProperty4;
	public UILabel lblStrengthAddValue4;

	public ArtifactDataInfo artifacttData;
	/// <summary>
	/// Nothing is drawn unless both the template and the bag record exist. The [-] suffix is NGUI's
	/// end-of-colour tag, closing the colour started by the quality prefix.
	/// </summary>
	public override void SetInfo(UISuperGridItemInfo data)
	{
		artifacttData = (ArtifactDataInfo) data.mDataBase;
		ArtifactTemplateVO tempVO = artifacttData.artifactTempVO;
		ArtifactData bagInfo = artifacttData.artifactBagInfo;

		if (tempVO != null && bagInfo != null)
		{
			equipIcon.SetImage(artifacttData.artifactTempVO.Icon);

			if (lblName != null) lblName.text = MUtils.GetHeroQualityColor(bagInfo.artifactGrade) + StormLocalization.Get(tempVO.artifactName.ToString())+"[-]";
			if (lblLevel != null) lblLevel.text = "Lv." + bagInfo.lv;
			objAlreadyEquip.SetActive(bagInfo.heroKey != 0 ? true : false);
			// The hero line is written only for equipped artifacts, and it is cleared when the
			// hero key matches no hero.
			if (bagInfo.heroKey != 0)
			{
				HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(bagInfo.heroKey);
				if (heroData != null)
				{
					lblArtifactHeroDes.text = string.Format("{0}({1})[-]",MUtils.GetHeroQualityColor(heroData.heroTmpl.grade),StormLocalization.Get(heroData.heroTmpl.nameType));
				}
				else
				{
					lblArtifactHeroDes.text = string.Empty;
				}
			}

			SetStrengthPropertyAttData();
			SetSuccientPropertyAttData();
		}
	}

	//set strengthen info
	public void SetStrengthPropertyAttData()
	{
		// All eight labels are blanked first, because each stat is placed by searching for the
		// first empty value label.
		lblStrengthLv.text = "Lv.0";
		lblStrengthProperty1.text = string.Empty;
		lblStrengthAddValue1.text = string.Empty;
		lblStrengthProperty2.text = string.Empty;
		lblStrengthAddValue2.text = string.Empty;
		lblStrengthProperty3.text = string.Empty;
		lblStrengthAddValue3.text = string.Empty;
		lblStrengthProperty4.text = string.Empty;
		lblStrengthAddValue4.text = string.Empty;
		ArtifactLevelTemplateVO levelTempVO = artifacttData.artifactLevelTempVO;
		ArtifactData bagInfo = artifacttData.artifactBagInfo;
		
		if (levelTempVO != null && bagInfo != null)
		{
			lblStrengthLv.text = "Lv." + bagInfo.lv;
			// Stat values and localisation keys are paired by position, so the two arrays must
			// stay in the same order.
			int[] enhanceValue = {levelTempVO.attack, levelTempVO.hp, levelTempVO.armor, levelTempVO.magicResistance};
			string[] vaule = {"EquipRefineType1", "EquipRefineType3", "EquipRefineType2", "EquipRefineType10"};
			
			// Each nonzero stat takes the next free slot. With attack 0, hp 50, armor 20 and
			// magicResistance 0, slot 1 shows hp 50, slot 2 shows armor 20, and slots 3 and 4 stay
			// blank.
			for (int i = 0; i < enhanceValue.Length; i++)
			{
				if (enhanceValue[i] != 0)
				{
					if (lblStrengthAddValue1.text == string.Empty)
					{
						lblStrengthProperty1.text = StormLocalization.Get(vaule[i]) + ":";
						lblStrengthAddValue1.text = enhanceValue[i].ToString();
					}
					else if (lblStrengthAddValue2.text == string.Empty)
					{
						lblStrengthProperty2.text = StormLocalization.Get(vaule[i]) + ":";
						lblStrengthAddValue2.text = enhanceValue[i].ToString();
					}
					else if (lblStrengthAddValue3.text == string.Empty)
					{
						lblStrengthProperty3.text = StormLocalization.Get(vaule[i]) + ":";
						lblStrengthAddValue3.text = enhanceValue[i].ToString();
					}
					else if (lblStrengthAddValue4.text == string.Empty)
					{
						lblStrengthProperty4.text = StormLocalization.Get(vaule[i]) + ":";
						lblStrengthAddValue4.text = enhanceValue[i].ToString();
					}
				}
			}
		}


		// Button visibility is set even when the level template is missing.
		btnJinJie.gameObject.SetActive(artifacttData.isUpGrade);
		btnQiangHua.gameObject.SetActive(artifacttData.isUpLevel||artifacttData.isReachTop);
		btnXiLian.gameObject.SetActive(true);
	}

	//set succient info
	public void SetSuccientPropertyAttData()
	{
		qualityBg.spriteName = MUtils.GetQualityBgName(artifacttData.artifactBagInfo.artifactGrade, false);
	}

	public void OnBtnQiangHuaClicked()
	{
		if (artifacttData != null)
		{
			// The strengthen and advance buttons open the same panel, passing 0 and 1 respectively
			// as the extra argument.
			UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel", artifacttData, 0);
		}
	}
	
	public void OnBtnJingLianClicked()
	{
		if (artifacttData != null)
		{
			UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactBaptizePanel", artifacttData, 1);
		}
	}
	
	public void OnBtnJinJieClicked()
	{
		if (artifacttData != null)
		{
			UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel", artifacttData, 1);
		}
	}

	public void OnIconClicked(UIIconCtrl icon)
	{
		// ArtifactShowDetailPanel reads this artifact back from its first open argument.
		UIPanelManagerGlobal.GetInstance().OpenPanel("ArtifactShowDetailPanel", artifacttData);
	}
}
