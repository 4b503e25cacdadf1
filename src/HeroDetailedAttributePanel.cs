/*
 * Shows a hero's attribute sheet: portrait, level, quality-coloured name, power, four combat
 * stats, border and fate names, plus the worn items when opened for a club helper. _OnOpen accepts
 * a HeroData or else a ClubHeroHelpInfo. Both paths go through InitUI, and only the club path also
 * fills the equipment slots. The static instance is set on open and cleared on close, along with
 * the displayed model.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class HeroDetailedAttributePanel : UIPanelCtrlBase
{
	public HeroPortraitCtrl portrait;
	public UILabel labelLevel;
	public UILabel labelName;
	public UILabel labelPower;

	// 属性显示值
	public UILabel labelHealthy;
	public UILabel labelAttack;
	public UILabel labelPhyDef;
	public UILabel labelMagDef;

	// 大头像边框
	public UITextureCtrl bigBorder;

	/// <summary>
	/// Indexed by slot position minus one. InitEquipmentOrnament writes every entry, showing unused
	/// slots as empty.
	/// </summary>
	public EquipSlotCtrl[] equipSlotArray;

	/// <summary>
	/// One label per fate ID in the hero template. Labels past the template's fate count are
	/// blanked.
	/// </summary>
	public UILabel[] fateNameArray;
	public Color fateActivatedColor;
	public Color fateInactiveColor;

	public static HeroDetailedAttributePanel instance;

	protected override void _OnOpen (params object[] obj)
	{
		instance = this;
		// A HeroData opens the sheet without touching the equipment slots. Anything else is
		// treated as a ClubHeroHelpInfo.
		HeroData info = obj[0] as HeroData;
		if(info != null)
		{
			InitUI(info.heroTmpl, info.heroServerData);						
		}
		else
		{
			var infomation = obj[0] as ClubHeroHelpInfo;
			HeroTemplateVO template = HeroTemplateVODataCenter.GetTemplateVO((int)infomation.heroDetailed.heroId, true);
			InitUI(template, infomation.heroDetailed);
			InitEquipmentOrnament(infomation.heroEquipInfoList);
		}
	}

	protected override void _OnClose ()
	{
		DisplayModelManager.Release();
		instance = null;
	}

	public void InitUI(HeroTemplateVO heroTemp, HeroAttributeBean heroAttBean)
	{
		if(heroTemp == null || heroAttBean == null)
		{
			Debug.LogError("InitUI  HeroTemplateVO=" + heroTemp + " HeroAttributeBean=" + heroAttBean);
			return;
		}

		portrait.SetPortrait(heroTemp, (int)heroAttBean.traitLv, 0L);
		labelLevel.text = "Lv." + heroAttBean.lv.ToString();
		var color = MUtils.GetHeroQualityColor(heroTemp.grade);
		// The colour prefix and the closing "[-]" wrap the localized name in a coloured span of
		// the label's markup.
		labelName.text = color + StormLocalization.Get(heroTemp.nameType) + "[-]";
		labelPower.text = heroAttBean.fightPower.ToString();
		DisplayModelManager.ShowBackground(1); 
		DisplayModelManager.ShowModel(heroTemp.model, false, string.Empty, false);

		labelHealthy.text = heroAttBean.hp.ToString();
		labelAttack.text = heroAttBean.attack.ToString();
		labelPhyDef.text = heroAttBean.armor.ToString();
		labelMagDef.text = heroAttBean.magicResistance.ToString();

		// The second argument is true only for grade 4 heroes with reincarnation 1.
		bigBorder.SetTexture(MUtils.GetHeroBigQualityBorderID(heroTemp.grade, heroTemp.grade == 4 && heroTemp.reincarnation == 1));

		// Activated fates arrive comma-separated, while template fate IDs are separated by '|'. An
		// empty or "0" storyID means the hero has no fates.
		string[] activatedFateIdList = heroAttBean.finishFateIds.Split(',');
		string[] heroFateIdList = new string[0];
		string storyIdString = heroTemp.storyID;
		if (storyIdString != string.Empty && storyIdString != "0")
		{
			heroFateIdList = storyIdString.Split('|');
		}
		for (int i = 0; i < heroFateIdList.Length; ++i)
		{
			int id = 0;
			int.TryParse(heroFateIdList[i], out id);
			StoryTemplateVO temp = StoryTemplateVODataCenter.GetTemplateVO(id, true);
			// A null template skips its label without clearing it.
			if (temp == null)
				continue;
			fateNameArray[i].text = StormLocalization.Get(temp.storyNameID);
			// IDs are compared as strings, so "12" and " 12" count as different fates.
			if (IsFateActivityed(heroFateIdList[i], activatedFateIdList))
				fateNameArray[i].color = fateActivatedColor;
			else
				fateNameArray[i].color = fateInactiveColor;
		}
		for (int i = heroFateIdList.Length; i < fateNameArray.Length; ++i)
		{
			fateNameArray[i].text = string.Empty;
		}
	}

	private bool IsFateActivityed(string fateId, string[] activatedFateIdList)
	{
		for (int i = 0; i < activatedFateIdList.Length; ++i)
		{
			if (fateId.Equals(activatedFateIdList[i]))
				return true;
		}
		return false;
	}

	public void InitEquipmentOrnament(List<HeroEquipInfo> heroEquipInfoList)
	{
		
		// Seven flags, one per slot index. Artifacts, and any position past seven, mark the last
		// flag.
		bool[] isAvatarSet = new bool[7];
		int postion;

		foreach(var heroEquipInfo in heroEquipInfoList)
		{
			if(heroEquipInfo.type == 1)//装备
			{
				var temp = EquipTemplateVODataCenter.GetTemplateVO(heroEquipInfo.templateId, true);
				postion = temp.equipType;
				equipSlotArray[postion - 1].SetEquipWithClubInfo(heroEquipInfo, postion);
			}
			else if(heroEquipInfo.type == 2)//饰品
			{
				var temp = OrnamentsTemplateVODataCenter.GetTemplateVO(heroEquipInfo.templateId, true);
				postion =  temp.equipType;
				equipSlotArray[postion - 1].SetEquipWithClubInfo(heroEquipInfo, postion);
			}
			else if(heroEquipInfo.type == 3)//神器
			{
				var temp = ArtifactTemplateVODataCenter.GetTemplateVO(heroEquipInfo.templateId, true);
				// Artifacts use position 8 but are stored at array index 6. The flag clamp below
				// marks that same index 6.
				postion = 8;
				equipSlotArray[postion - 2].SetEquipWithClubInfo(heroEquipInfo, postion);
			}
			else
			{
				Debug.LogError("InitEquipmentOrnament has wrong type=" + heroEquipInfo.type);
				continue;
			}
			if (postion - 1 >= isAvatarSet.Length)
				isAvatarSet[isAvatarSet.Length-1] = true;
			else
				isAvatarSet[postion - 1] = true;
		}
		for (int i = 0; i < equipSlotArray.Length; ++i)
		{
			if (!isAvatarSet[i])
			{
				// Each slot with no item gets SetEquipWithSvrInfo(null, position) and is shown
				// empty.
				equipSlotArray[i].SetEquipWithSvrInfo(null, (i+1));
			}
		}
	}
}
