/*
 * Drives the hero upgrade page. SetData reads the hero's template and server data, decides whether
 * upgrading is open or already at the top level, then fills the current and next portraits, the
 * stats and per-level deltas, the skill instruction grid and the material slots. GetGrowupTemplate
 * resolves the template for the next trait level, and the bag refresh, the upgrade button and the
 * fragment button reuse it. SetData must run before any handler, because heroData, couldUpdate,
 * isToppestLevel, heroGrowupTmpl and attributeGrowthText are set there and read later.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroInfoPanelUpgradePage : MonoBehaviour
{
	public GameObject objLevelUpPanel;
	public UILabel lblLevelUpDes;
	
	public GameObject enableCtrlGroup;
	public GameObject disableCtrlGroup;

	public GameObject curStatusGroup;
	public GameObject nextStatusGroup;
	/// <summary>
	/// Index 0 places the current-status group when the next-status group is visible; index 1
	/// places it alone when the hero is at the top level.
	/// </summary>
	public Vector3[] statusGroupPosArray = new Vector3[2];

	public HeroPortraitCtrl portraitA;
	public HeroPortraitCtrl portraitB;

	public NumberEffect lableHp;
	public NumberEffect labelAttack;
	public NumberEffect labelPhyDef;
	public NumberEffect labelMagDef;

	public UILabel lableHpDelta;
	public UILabel labelAttackDelta;
	public UILabel labelPhyDefDelta;
	public UILabel labelMagDefDelta;

	public UISuperGrid upgradeGrid;
	public GameObject upgradeInstructionCtrlPrefab;
	
	public GameObject materialListGroup;
	public GameObject upgradeBtn;
	/// <summary>
	/// Five slots, one per material column of the growup template; SetMaterialList always fills
	/// indices 0 to 4.
	/// </summary>
	public UIIconCtrl[] materialItemArray = new UIIconCtrl[5];
	public GameObject commonlyFragmentBtn;

	public GameObject toppestLevelTip;

	public MoveToTargetAnimation heroStarUpAnima;
	public HeroUpgradeSucessDlg upgradeSuccessDlg; 

	private HeroData heroData;
	/// <summary>
	/// Count of material slots that are either unused or satisfied, rebuilt by SetMaterialList; the
	/// upgrade button requires it to equal materialItemArray.Length.
	/// </summary>
	private int isMaterialEnough;
	private bool couldUpdate;
	private bool isToppestLevel;
	/// <summary>
	/// Built in SetData from the stat deltas and shown by OnHeroStarUped after a successful
	/// upgrade.
	/// </summary>
	string attributeGrowthText = string.Empty;
	/// <summary>
	/// Template for the next trait level, or null when none exists; OnHeroStarUped ignores events
	/// while it is null.
	/// </summary>
	GrowupskillTemplateVO heroGrowupTmpl;

	public void Init()
	{
		upgradeSuccessDlg.gameObject.SetActive(false);
	}

	public void SetData(HeroData data)
	{
		// Cleared first so an early return below leaves no template from a previously shown hero.
		heroGrowupTmpl = null;

		this.heroData = data;
		HeroTemplateVO heroTmpl = data.heroTmpl;
		if (heroTmpl == null)
		{
			Debug.LogError("hero template id = " + data.heroServerData.heroId + " is not found");
			return;
		}

		//突破最高阶免判断
		couldUpdate = heroTmpl.grade > 2;
		enableCtrlGroup.SetActive(couldUpdate);
		disableCtrlGroup.SetActive(!couldUpdate);
		upgradeGrid.gameObject.SetActive(couldUpdate);
		if (!couldUpdate)
		{
			return;
		}

		// Only a hero with no reincarnation target can be at the top level, and only once traitLv
		// reaches the grade's growup limit.
		isToppestLevel = heroTmpl.reincarnationhero == 0 && data.heroServerData.traitLv >= HeroDataCenter.GetGrowupLimit(heroTmpl.grade);
		toppestLevelTip.SetActive(isToppestLevel);
		materialListGroup.SetActive(!isToppestLevel);
		upgradeBtn.SetActive(!isToppestLevel);
		if (isToppestLevel)
		{
			nextStatusGroup.SetActive(false);
			curStatusGroup.transform.localPosition = statusGroupPosArray[1];
		}
		else
		{
			nextStatusGroup.SetActive(true);
			curStatusGroup.transform.localPosition = statusGroupPosArray[0];
		}

		string portraitAName = MUtils.GetHeroQualityColor(heroTmpl.grade) + StormLocalization.Get( heroTmpl.nameType) + "[-]";
		string portraitBName = portraitAName;
		int portraitALevel = (int)(data.heroServerData.traitLv);
		// Portrait B previews traitLv + 1 of the same hero unless the next step crosses into
		// reincarnation below.
		int portraitBLevel = portraitALevel + 1;
		
		HeroTemplateVO portraitBHeroTmpl = heroTmpl;
		//当前一阶有下一阶
		heroGrowupTmpl = GetGrowupTemplate(heroTmpl, portraitALevel);

		//转生的英雄阶数没有下一阶, -1阶是转生英雄的模版对照级-1（比如王清的模版对照是7阶，这时候-1阶是6阶）
		//开头判断溢出（转生阶数都是从0开始，当前英雄是已经转生过去的）（比如二郎神的模版对照是6阶，当前英雄阶数是6阶，下一阶要找-1阶）
		if (portraitBLevel == heroTmpl.reincarnationstar1 && !isToppestLevel)
		{
			portraitBHeroTmpl = StaticDataCenter.GetHeroTemplate(heroTmpl.reincarnationhero);
			portraitBLevel = 0;
			if (portraitBHeroTmpl == null)
			{
				Debug.LogError("hero template id = " + heroTmpl.reincarnationhero + "is not found");
				portraitBHeroTmpl = heroTmpl;
			}
			else
			{
				portraitBName = MUtils.GetHeroQualityColor(portraitBHeroTmpl.grade) + StormLocalization.Get(portraitBHeroTmpl.nameType) + "[-]";
			}
		}

		string transferText=null;
		if (!isToppestLevel)
		{
			if(heroGrowupTmpl != null)
			{
				// The suffix shows hero level against the required level, with a different colour
				// tag when the requirement is not yet met.
				if (heroGrowupTmpl.level <= heroData.heroServerData.lv)
				{
					transferText = string.Format(" [5eff19]Lv{0}/{1}[-]", heroData.heroServerData.lv, heroGrowupTmpl.level);
				}
				else
				{
					transferText = string.Format(" [ff1f00][ff0000]Lv{0}/{1}[-]", heroData.heroServerData.lv, heroGrowupTmpl.level);
				}
			}else{
				transferText = " -1/-1";
			}
			portraitAName += transferText;
		}
		DisplayModelManager.ShowBackground(1);
		DisplayModelManager.ShowModel(heroTmpl.model);

		//头像上显示阶数
		portraitA.SetPortrait(heroTmpl, portraitALevel);
		portraitA.heroName.text = portraitAName;
		if (!isToppestLevel)
		{
			portraitB.SetPortrait(portraitBHeroTmpl, portraitBLevel);
			portraitB.heroName.text = portraitBName;
		}

		lableHp.numValue = heroData.heroServerData.hp;
		labelAttack.numValue = heroData.heroServerData.attack;
		labelPhyDef.numValue = heroData.heroServerData.armor;
		labelMagDef.numValue = heroData.heroServerData.magicResistance;
		
		List<HeroUpgradeInstruction> skillTextList = HeroDataCenter.GetAllSkillText(heroTmpl.heroID, portraitALevel);
		upgradeGrid.SetInfoList(skillTextList, upgradeInstructionCtrlPrefab);

		// Selects the first instruction whose status is 0 or 1; if none matches, no grid item is
		// selected.
		int index = 0;
		foreach (HeroUpgradeInstruction insTmpl in skillTextList)
		{
			if (insTmpl.status == 1 ||
				insTmpl.status == 0)
			{
				upgradeGrid.SelectItem(index);
				break;
			}
			index++;
		}
		if (!isToppestLevel && heroGrowupTmpl != null)
		{
			int preAttributesHpUp = 0;
			int preAttributesAttackUp = 0;
			int preAttributesArmorUp = 0;
			int preAttributesMagicUp = 0;
			int curHeroID = (int)heroData.heroServerData.heroId;
			int tratlV = (int)heroData.heroServerData.traitLv;
			// The template at the current traitLv (heroId * 100 + traitLv) is what the hero
			// already has, so each delta is next minus current; for example hpUp 500 in the next
			// template and 300 in the current gives "+ 200". With no current template the full
			// next values are shown.
			GrowupskillTemplateVO preGrowupTmpl = GrowupskillTemplateVODataCenter.GetTemplateVO(curHeroID * 100 + tratlV, false);
			if (preGrowupTmpl != null)
			{
				preAttributesHpUp = preGrowupTmpl.hpUp;
				preAttributesAttackUp = preGrowupTmpl.attackUp;
				preAttributesArmorUp = preGrowupTmpl.armorUp;
				preAttributesMagicUp = preGrowupTmpl.magicResistanceUp;
			}

			lableHpDelta.text = string.Format("+ {0}", heroGrowupTmpl.hpUp - preAttributesHpUp);
			labelAttackDelta.text = string.Format("+ {0}", heroGrowupTmpl.attackUp - preAttributesAttackUp);
			labelPhyDefDelta.text = string.Format("+ {0}", heroGrowupTmpl.armorUp - preAttributesArmorUp);
			labelMagDefDelta.text = string.Format("+ {0}", heroGrowupTmpl.magicResistanceUp - preAttributesMagicUp);
			attributeGrowthText = string.Format("{0}+{1}\n{2}+{3}\n{4}+{5}\n{6}+{7}", 
			                                    StormLocalization.Get("EquipRefineType3"), heroGrowupTmpl.hpUp - preAttributesHpUp,
			                                    StormLocalization.Get("EquipRefineType1"), heroGrowupTmpl.attackUp - preAttributesAttackUp,
			                                    StormLocalization.Get("EquipRefineType2"), heroGrowupTmpl.armorUp - preAttributesArmorUp,
			                                    StormLocalization.Get("EquipRefineType10"), heroGrowupTmpl.magicResistanceUp - preAttributesMagicUp);
		}
		else
		{
			lableHpDelta.text = string.Empty;
			labelAttackDelta.text = string.Empty;
			labelPhyDefDelta.text = string.Empty;
			labelMagDefDelta.text = string.Empty;
		}

		if (!isToppestLevel)
		{
			// Runs only below the top level; SetMaterialList also returns early when
			// heroGrowupTmpl is null.
			SetMaterialList(heroGrowupTmpl);
		}
		else
		{
			commonlyFragmentBtn.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// A slot counts as a fragment requirement only when its type is Fragment and both its item id
	/// and its count are positive.
	/// </summary>
	private bool ContainHeroFragment(int mtype, int itemID, int needCoun)
	{
		
		if (mtype == (int)EmStuffType.Fragment && itemID > 0 && needCoun > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Checks the five material slots in order and returns the first fragment requirement as reward
	/// data, or null when no slot holds one.
	/// </summary>
	private RewardData NeedHeroFragment(GrowupskillTemplateVO heroGrowupTmpl)
	{
		RewardData itemData = new RewardData();
		if (ContainHeroFragment(heroGrowupTmpl.materialType1, heroGrowupTmpl.materialID1, heroGrowupTmpl.material1))
		{
			itemData.rewardKind = heroGrowupTmpl.materialType1;
			itemData.rewardId = heroGrowupTmpl.materialID1;
			itemData.rewardCount = heroGrowupTmpl.material1;
			return itemData;
		}
		else if (ContainHeroFragment(heroGrowupTmpl.materialType2, heroGrowupTmpl.materialID2, heroGrowupTmpl.material2))
		{
			itemData.rewardKind = heroGrowupTmpl.materialType2;
			itemData.rewardId = heroGrowupTmpl.materialID2;
			itemData.rewardCount = heroGrowupTmpl.material2;
			return itemData;
		}
		else if (ContainHeroFragment(heroGrowupTmpl.materialType3, heroGrowupTmpl.materialID3, heroGrowupTmpl.material3))
		{
			itemData.rewardKind = heroGrowupTmpl.materialType3;
			itemData.rewardId = heroGrowupTmpl.materialID3;
			itemData.rewardCount = heroGrowupTmpl.material3;
			return itemData;
		}
		else if (ContainHeroFragment(heroGrowupTmpl.materialType4, heroGrowupTmpl.materialID4, heroGrowupTmpl.material4))
		{
			itemData.rewardKind = heroGrowupTmpl.materialType4;
			itemData.rewardId = heroGrowupTmpl.materialID4;
			itemData.rewardCount = heroGrowupTmpl.material4;
			return itemData;
		}
		else if (ContainHeroFragment(heroGrowupTmpl.materialType5, heroGrowupTmpl.materialID5, heroGrowupTmpl.material5))
		{
			itemData.rewardKind = heroGrowupTmpl.materialType5;
			itemData.rewardId = heroGrowupTmpl.materialID5;
			itemData.rewardCount = heroGrowupTmpl.material5;
			return itemData;
		}
		return null;

	}
	
	public void SetMaterialList(GrowupskillTemplateVO heroGrowupTmpl)
	{
		if (heroGrowupTmpl == null)
		{
			return;
		}
		
		// Reset before the five calls, each of which may add one, so the total ranges from 0 to 5.
		isMaterialEnough = 0;
		SetMaterailItem(0, heroGrowupTmpl.materialType1, heroGrowupTmpl.materialID1, heroGrowupTmpl.material1);
		SetMaterailItem(1, heroGrowupTmpl.materialType2, heroGrowupTmpl.materialID2, heroGrowupTmpl.material2);
		SetMaterailItem(2, heroGrowupTmpl.materialType3, heroGrowupTmpl.materialID3, heroGrowupTmpl.material3);
		SetMaterailItem(3, heroGrowupTmpl.materialType4, heroGrowupTmpl.materialID4, heroGrowupTmpl.material4);
		SetMaterailItem(4, heroGrowupTmpl.materialType5, heroGrowupTmpl.materialID5, heroGrowupTmpl.material5);
		
		//当存在没有的物品碎片时，在材料栏显示通用碎片按钮
		if (NeedHeroFragment(heroGrowupTmpl) != null)
		{
			
			commonlyFragmentBtn.SetActive(true);
			commonlyFragmentBtn.transform.localPosition = new Vector3(-100f, 0f, 0f);
			upgradeBtn.transform.localPosition = new Vector3(100f, 0f, 0f);
		}
		else
		{
			commonlyFragmentBtn.SetActive(false );
			upgradeBtn.transform.localPosition = Vector3.zero;
		}
	}
	
	private void SetMaterailItem(int index, int mtype, int itemID, int needCount)
	{
		// A zero count marks an unused slot: it is hidden and counts as satisfied so it never
		// blocks the upgrade.
		if (needCount == 0)
		{
			materialItemArray[index].gameObject.SetActive(false);
			isMaterialEnough++;
			return;
		}
		
		materialItemArray[index].gameObject.SetActive(true);
		CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(mtype, itemID);
		bundle.myName = MUtils.GetHeroQualityColor(bundle.grade) + bundle.myName + "[-]";
		string text = null;
		if (needCount <= bundle.ownCount)
		{
			text = string.Format("[5eff19]{0}/{1}[-]", MUtils.FormatNumber(bundle.ownCount), MUtils.FormatNumber(needCount));
			isMaterialEnough++;
		}
		else
		{
			text = string.Format("[ff1f00]{0}/{1}[-]", MUtils.FormatNumber(bundle.ownCount), MUtils.FormatNumber(needCount));
		}
		// Stored on the icon and passed on by OnMaterialItemClicked when it opens the origin
		// panel.
		object[] args = new object[] { itemID, mtype };
		materialItemArray[index].SetInfo(bundle.myName, 0, bundle.iconID, bundle.grade,
		                                 bundle.heroLevelIconID, args, bundle.isGoldPurpleHero, bundle.isHeroFragment);
		materialItemArray[index].lblNumber.text = text;
	}
	
	/// <summary>
	/// Returns the growup template for the level after traitLv, or null at the top level or when no
	/// id can be formed.
	/// </summary>
	private GrowupskillTemplateVO GetGrowupTemplate(HeroTemplateVO heroTmpl, int traitLv)
	{
		if(heroTmpl == null){
			return null;
		}

		//最高阶返回 null
		if(heroTmpl.reincarnationhero == 0 && traitLv == HeroDataCenter.GetGrowupLimit(heroTmpl.grade)){
			return null;
		}

		//不会溢出
		int growupLimit = HeroDataCenter.GetGrowupLimit(heroTmpl.grade);
		//超过第一个转生阶数
		if(heroTmpl.reincarnationstar1 > 0 && growupLimit > (heroTmpl.reincarnationstar1-1)){
			growupLimit = heroTmpl.reincarnationstar1 - 1;
		}

		int id = 0;
		if(traitLv < growupLimit){
			//没到转生处, 如果前面有转生，该英雄传1阶数就成了 -1
			id = heroTmpl.heroID * 100 + traitLv + 1;
		}else{
			//到转生处，直接查询对应的重生英雄
			if(heroTmpl.reincarnationhero > 0){
				// The reincarnation hero's level-0 row, e.g. reincarnationhero 2002 gives 200200.
				id = heroTmpl.reincarnationhero * 100;
			}
		}

		if(id > 0){
			return StaticDataCenter.GetGrowupskillTemplateVO(id);
		}else{
			return null;
		}
	}
	
	public void OnBagUpdated(params object[] args)
	{
		// Skips hidden pages; otherwise it recomputes the next template from current server data,
		// which refreshes isMaterialEnough as well.
		if (gameObject.activeSelf)
		{
			SetMaterialList(GetGrowupTemplate(heroData.heroTmpl, (int)heroData.heroServerData.traitLv));
		}
	}
	
	public void OnUpgradeBtnClicked()
	{	
		//无阶
		if (heroData.heroTmpl == null)
		{
			UIPopTipsManager.PopText("Error: HeroTmeplateVO for this hero is not existed", true);
			return;
		}

		//未开启突破
		if(!couldUpdate)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_HeroCannotUprade"),true);
			return;
		}

		//满级转生
		if (isToppestLevel)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_HighestGrade"),true);
			return;
		}

		// The checks run in order: missing template, upgrade not open, top level, no next
		// template, hero level too low, materials short; only when all pass is the request sent by
		// hero key.
		GrowupskillTemplateVO nextHeroTmpl = GetGrowupTemplate(heroData.heroTmpl, (int)heroData.heroServerData.traitLv);
		if (nextHeroTmpl == null)
		{
			UIPopTipsManager.PopText("Error: GrowupskillTemplateVO for this hero is not existed", true);
			return;
		}
		
		//英雄等级不足
		if (nextHeroTmpl.level > heroData.heroServerData.lv)
		{
			UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Id_HeroSystem_UpgradeLevel_Insufficient"), nextHeroTmpl.level), true);
			return;
		}
		
		//材料不足
		if (materialItemArray.Length != isMaterialEnough)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_UpgradeMaterial_Insufficient"),true);
			return;
		}
		
		HeroDataCenter.AddVanceHero(heroData.heroServerData.key);
	}
	
	public void OnCommonlyFragmentClick()
	{
		if (heroData == null)
			return;
		GrowupskillTemplateVO growupTmpl = GetGrowupTemplate(heroData.heroTmpl, (int)heroData.heroServerData.traitLv);
		if (growupTmpl != null)
		{
			UICommonlyFragmentPanel commonlyFragment = UIPanelManagerGlobal.GetInstance().OpenPanel("UICommonlyFragmentPanel") as UICommonlyFragmentPanel;
			RewardData itemData = NeedHeroFragment(heroGrowupTmpl);
			commonlyFragment.SetData(itemData);
		}
	}
	
	public void OnMaterialItemClicked(UIIconCtrl ctrl)
	{
		UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", ctrl.userDataArray);
	}

	public void OnHeroStarUped(HeroAttributeBean oldData,HeroAttributeBean newData)
	{
		// Ignores events for other heroes, compared by key, and events arriving while no next
		// template is known.
		if (heroGrowupTmpl == null || heroData.heroServerData.key != oldData.key)
			return;

		lblLevelUpDes.text = attributeGrowthText;
		heroStarUpAnima.Play();
		upgradeSuccessDlg.SetData(oldData,newData);
		upgradeSuccessDlg.gameObject.SetActive(true);
	}
}
