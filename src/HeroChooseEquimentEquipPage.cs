/*
 * Shows the details of one piece of equipment chosen for a hero and sends the dress or unsnatch
 * request for it. SetData activates the page and stores the slot position, the hero and the
 * initial selection. Selections then arrive through SlectedEquipmentItem or showGridItemDetail.
 * These set curSlectedEquipData, fill the labels through SetEquipAtt (which calls ShowRefineAtt
 * and SetSuccientStar), open the suit panel and leave one of three action buttons visible. The
 * button handlers read curSlectedEquipData, equipData and heroData. Each of the three send
 * handlers sets isEquipBtnClicked and records the hero id in HeroDataCenter.
 */
using System.Collections.Generic;
using FengBao.StaticData;
using UnityEngine;

public class HeroChooseEquimentEquipPage : MonoBehaviour
{   
    /// <summary>
    /// Sprite names indexed by refine star count. SetSuccientStar reads this only when stars &gt;
    /// 0, so entry 0 is never read and the star count must stay within 1 to 5.
    /// </summary>
    static string[] imageNamesFiveStar = new string[]{"one_05","one_05","two_05","three_05","four_05","five_05"};

    public UIEquipDetailGrid equipDetailGrid;
    public UIEquipSuitPanel equipSuitPanel;	
	
	public UIIconCtrl equipmentIcon;
	public UILabel lblEquipEnhanceLev;
	public UILabel lblEquipStarLev;
	public UILabel equipmentName;
	public UILabel equipmentDes;	
	public UILabel equipmentType;
	public UILabel lblEquipEnhanceLev2;
	public UILabel equipEnhanceproperty1;
	public UILabel equipEnhanceproperty1num;
	public UILabel equipEnhanceproperty2;
	public UILabel equipEnhanceproperty2num;
    public HeroStarQualityCtrl succientStarsCtrl;
    public UISprite succientStars;
	
	public GameObject uplevelAttObj;
	public UILabel uplevelAtt;
	public UILabel uplevelAttNum;

	public UIButton btnXieXia;
	public UIButton btnTiHUuan;
	public UIButton btnZhuangBei;

    /// <summary>
    /// ShowRefineAtt always writes indices 0 to 3, so this list must hold at least four entries.
    /// </summary>
    public List<EquipRefiningAtt> equipRefiningAtts;
    public GameObject equipRefiningAttPanel;
    public UIScrollView equipmentInfoScrollview;

    /// <summary>
    /// Read by every send handler for the hero's server key and hero id.
    /// </summary>
    [HideInInspector]
    public HeroData heroData;
    [HideInInspector]
	public EmEquipPosition equipPosition;
	/// <summary>
	/// Item already worn in this slot, compared by bag key in showGridItemDetail to choose the
	/// button. SetData resets it to null, so it has to be assigned after SetData when the slot is
	/// occupied.
	/// </summary>
	[HideInInspector]
	public EquipDataInfo equipData;
	[HideInInspector]
	public EquipDataInfo curSlectedEquipData;
    /// <summary>
    /// Set true when a dress or unsnatch request is sent, and reset to false by SetData.
    /// </summary>
    [HideInInspector]
    public bool isEquipBtnClicked;

	public void CloseThisPanel()
	{
		gameObject.SetActive(false);

	}

	/// <summary>
	/// Clears the previous selection, hero and worn item before storing the new values. It renders
	/// nothing itself, so showGridItemDetail must run to fill the labels and buttons.
	/// </summary>
	public void SetData(EmEquipPosition pos,EquipDataInfo data,HeroData herodata)
	{
		gameObject.SetActive(true);
		isEquipBtnClicked = false;
        curSlectedEquipData = null;
        heroData = null;
        equipData = null;

		equipPosition = pos;
		if(!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}

        curSlectedEquipData = data;
        heroData = herodata;
	}

    /// <summary>
    /// Forwards the grid item's data. showGridItemDetail ignores a null equipData.
    /// </summary>
    public void SlectedEquipmentItem(EquipmentDetailedItemCtrl data)
    {
        showGridItemDetail(data.equipData);
    }

	/// <summary>
	/// A null entry leaves the page unchanged. Otherwise all three buttons are hidden and exactly
	/// one is shown again. With a worn item, the same bag key shows btnXieXia and a different key
	/// shows btnTiHUuan. With no worn item, a heroKey of 0 shows btnZhuangBei and any other heroKey
	/// shows btnTiHUuan.
	/// </summary>
	public void showGridItemDetail(EquipDataInfo data)
	{
		if(data == null)
		{
			return;
		}
		curSlectedEquipData = data;
        SetEquipAtt(curSlectedEquipData);
        equipSuitPanel.OpenEquipSuitPanel(curSlectedEquipData, false, heroData);

        btnXieXia.gameObject.SetActive(false);
        btnTiHUuan.gameObject.SetActive(false);
        btnZhuangBei.gameObject.SetActive(false);
        if (equipData != null)
        {
            if (curSlectedEquipData.equipBagInfo.key == equipData.equipBagInfo.key)
            {
                btnXieXia.gameObject.SetActive(true);
            }
            else
            {
                btnTiHUuan.gameObject.SetActive(true);
            }
        }
        else
        {
            if (curSlectedEquipData.equipBagInfo.heroKey == 0)
            {
                btnZhuangBei.gameObject.SetActive(true);
            }
            else
            {
                btnTiHUuan.gameObject.SetActive(true);
            }
        }

        equipDetailGrid.UpdateGrid();
	}

    /// <summary>
    /// The refine panel appears only when the equipment id has a succinct template. Without stored
    /// refine info, every row shows current value 0 and grade 0 against its limit. Otherwise the
    /// four rows take curValue1 to curValue4 in order and all share the single grade from
    /// equipFinishSuccinct.
    /// </summary>
    public void ShowRefineAtt(EquipBagInfo datainfo)
    {
        SuccinctTemplateVO vo = SuccinctTemplateVODataCenter.GetTemplateVO(datainfo.equipId);
        if (vo == null)
        {
            equipRefiningAttPanel.SetActive(false);
            return;
        }
        equipRefiningAttPanel.SetActive(true);

        EquipRefineInfo refineInfo = BagDataCenter.GetEquipRefineInfoByKey(datainfo.key);
        if (refineInfo == null)
        {            
            equipRefiningAtts[0].SetData(vo.succinct1, 0, vo.limit1, 0);
            equipRefiningAtts[1].SetData(vo.succinct2, 0, vo.limit2, 0);
            equipRefiningAtts[2].SetData(vo.succinct3, 0, vo.limit3, 0);
            equipRefiningAtts[3].SetData(vo.succinct4, 0, vo.limit4, 0);
        }
        else
        {
            equipRefiningAtts[0].SetData(vo.succinct1, refineInfo.equipFinishSuccinct.curValue1, vo.limit1, refineInfo.equipFinishSuccinct.grade);
            equipRefiningAtts[1].SetData(vo.succinct2, refineInfo.equipFinishSuccinct.curValue2, vo.limit2, refineInfo.equipFinishSuccinct.grade);
            equipRefiningAtts[2].SetData(vo.succinct3, refineInfo.equipFinishSuccinct.curValue3, vo.limit3, refineInfo.equipFinishSuccinct.grade);
            equipRefiningAtts[3].SetData(vo.succinct4, refineInfo.equipFinishSuccinct.curValue4, vo.limit4, refineInfo.equipFinishSuccinct.grade);
        }
    }

	/// <summary>
	/// The two attribute label pairs are cleared first because the loop below picks the pair to
	/// fill by checking whether the first name label is still empty.
	/// </summary>
	public void SetEquipAtt(EquipDataInfo info)
	{
		equipEnhanceproperty1.text = string.Empty;
		equipEnhanceproperty1num.text = string.Empty;
		equipEnhanceproperty2.text = string.Empty;
        equipEnhanceproperty2num.text = string.Empty;

        EquipTemplateVO equipTemplateVO = info.equipTemplateVO;

        //洗练
        if (equipTemplateVO.grade > 2)
        {
            // Grades 3 and above get refine rows, and lower grades hide the panel.
            ShowRefineAtt(info.equipBagInfo);
        }
        else
        {
            equipRefiningAttPanel.SetActive(false);
        }

		EquipBagInfo equipBagInfo = info.equipBagInfo;
		if(equipTemplateVO != null)
		{			
			equipmentIcon.SetEquipWithOutName(info);
			equipmentName.text = MUtils.GetHeroQualityColor(equipTemplateVO.grade) + StormLocalization.Get(equipTemplateVO.nameID) + "[-]";
			lblEquipEnhanceLev.text = string.Format("Lv.{0}",info.equipBagInfo.lv);
			lblEquipEnhanceLev2.text = string.Format("Lv.{0}",info.equipBagInfo.lv);
			// The refine level is looked up by bag key and serves both as this label and as the
			// star count below.
			lblEquipStarLev.text = BagDataCenter.GetEquipRefineLev(equipBagInfo.key).ToString();

            SetSuccientStar(BagDataCenter.GetEquipRefineLev(equipBagInfo.key), equipTemplateVO.grade);

			equipmentDes.text = StormLocalization.Get(equipTemplateVO.typeID);
			equipmentType.text = StormLocalization.Get("equipment"+equipTemplateVO.equipType);
			
			// These three arrays share an index: attack, magic resistance, armor and hp, each
			// paired with its per-level increment and localization key.
			int[] atts = new int[]{equipTemplateVO.attack,
					equipTemplateVO.magicResistance,
					equipTemplateVO.armor,
					equipTemplateVO.hp};
			
			int[] incrementValue = new int[]{equipTemplateVO.attackUp,
					equipTemplateVO.magicResistanceUp,
					equipTemplateVO.armorUp,
					equipTemplateVO.hpUp};
			
			string[] attTypes = new string[]{"EquipRefineType1","EquipRefineType10","EquipRefineType2","EquipRefineType3"};				
			// Only stats with a non-zero base are shown. The first fills pair 1, and each later
			// one overwrites pair 2, so with three such stats the last one is shown. Value = base
			// + increment × enhance level; for example, attack 100 with attackUp 5 at lv 4 gives
			// 120.
			for(int i = 0; i < atts.Length; i++)
			{
				if(atts[i] != 0)
				{
					if(string.IsNullOrEmpty(equipEnhanceproperty1.text))
					{
						equipEnhanceproperty1.text = StormLocalization.Get(attTypes[i]) + ":";
						equipEnhanceproperty1num.text = MUtils.FormatNumber(atts[i] + (incrementValue[i] * info.equipBagInfo.lv));
					}
					else
					{
						equipEnhanceproperty2.text = StormLocalization.Get(attTypes[i]) + ":";
						equipEnhanceproperty2num.text = MUtils.FormatNumber(atts[i] + (incrementValue[i] * info.equipBagInfo.lv));
					}
				}
			}

            // For grade 3 and above, the advance template for this equipment at its refine level
            // supplies one bonus. Its value is in hundredths of a percent, so 250 shows as 2.5%.
            if (equipTemplateVO.grade > 2)
            {
                advanceTemplateVO advanceVO = StaticDataCenter.GetAdvanceTemplateVO(equipTemplateVO.equipID, BagDataCenter.GetEquipRefineLev(equipBagInfo.key));
                uplevelAttObj.SetActive(advanceVO != null);
                if (advanceVO != null)
                {
                    uplevelAtt.text = StormLocalization.Get("EquipRefineType" + advanceVO.succinct);
                    uplevelAttNum.text = (advanceVO.value / 100f).ToString() + "%";
                }
            }
            else
            {
                uplevelAttObj.SetActive(false);
            }

            // Returns the info view to its start position after the content changed.
            equipmentInfoScrollview.ResetPosition();
		}
	}

    /// <summary>
    /// Updates whichever star widgets are assigned. The sprite is hidden at 0 stars. Otherwise it
    /// is picked from imageNamesFiveStar by the star count and resized to its pixel size.
    /// </summary>
    public void SetSuccientStar(int stars, int grade = 1)
    {
        if (succientStarsCtrl != null)
        {
            succientStarsCtrl.SetStar(stars);
        }

        if(succientStars != null)
        {
            succientStars.gameObject.SetActive(stars > 0);
            if (stars > 0)
            {
                succientStars.spriteName = imageNamesFiveStar[stars];
                succientStars.MakePixelPerfect();
            }
        }
    }

	/// <summary>
	/// When the enhance function is locked, shows the unlock hint from its function template and
	/// stops. Otherwise opens the shared panel with 1 and the selected item.
	/// </summary>
	public void onEquipEnhanceClick()
	{
        // 是否开启
        if (!RoleDataCenter.IsFunctionOpened((int)FunctionOpenID.EQUIP_ENHANCE))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)FunctionOpenID.EQUIP_ENHANCE, true);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips));
            return;
        }

		if(curSlectedEquipData != null)
		{
			UIPanelManagerMainCity.GetInstance().OpenPanel("EquipEnhanceAndRefiningPanel",new object[]{1,curSlectedEquipData});
		}
	}

	/// <summary>
	/// Uses the same lock check for refining. After that, only grade 3 and above open the shared
	/// panel with 2, and lower grades get a notice instead.
	/// </summary>
	public void onEquipRefineClick()
	{
        // 是否开启
        if (!RoleDataCenter.IsFunctionOpened((int)FunctionOpenID.EQUIP_SUCCINCT))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)FunctionOpenID.EQUIP_SUCCINCT, true);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips));
            return;
        }

        if (curSlectedEquipData.equipTemplateVO.grade >= 3)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("EquipEnhanceAndRefiningPanel", new object[] { 2, curSlectedEquipData });
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("EquipRefine_LevNotReach"), null, string.Empty, string.Empty, string.Empty, string.Empty);
        }
		
	}

	/// <summary>
	/// Sends the dress request pairing the hero's server key with the selected bag key, then
	/// records the hero id.
	/// </summary>
	public void OnBtnTiHuanClicked()
	{
		if(curSlectedEquipData != null)
		{
            isEquipBtnClicked = true;
			EquipCGMessage.CG_Dress_Equip(heroData.heroServerData.key, curSlectedEquipData.equipBagInfo.key);
            HeroDataCenter.equipmentChangedHeroId = (int)heroData.heroServerData.heroId;
		}
	}

	/// <summary>
	/// Works like onEquipEnhanceClick, but also requires MUtils.IsEquip to accept the slot position
	/// stored by SetData.
	/// </summary>
	public void OnBtnQiangHuaClicked()
	{
        if (!RoleDataCenter.IsFunctionOpened((int)FunctionOpenID.EQUIP_ENHANCE))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)FunctionOpenID.EQUIP_ENHANCE, true);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips));
            return;
        }

		if(MUtils.IsEquip(equipPosition))
		{
			if(curSlectedEquipData != null)
			{
				UIPanelManagerMainCity.GetInstance().OpenPanel("EquipEnhanceAndRefiningPanel",new object[]{1,curSlectedEquipData});
			}
		}
	}

	/// <summary>
	/// Sends the same request as OnBtnTiHuanClicked; only the triggering button differs.
	/// </summary>
	public void OnBtnZhuangBeiClicked()
	{
		if(curSlectedEquipData != null)
		{
            EquipCGMessage.CG_Dress_Equip(heroData.heroServerData.key, curSlectedEquipData.equipBagInfo.key);
            isEquipBtnClicked = true;
            HeroDataCenter.equipmentChangedHeroId = (int)heroData.heroServerData.heroId;
		}
	}

	/// <summary>
	/// Unsnatches the worn item equipData rather than the selection, so nothing is sent when the
	/// slot is empty.
	/// </summary>
	public void OnBtnXieXiaClicked()
	{
		if(equipData != null)
		{
            EquipCGMessage.CG_Unsnatch_Equip(heroData.heroServerData.key, equipData.equipBagInfo.key);
            isEquipBtnClicked = true;
            HeroDataCenter.equipmentChangedHeroId = (int)heroData.heroServerData.heroId;
		}
	}

	/// <summary>
	/// Only writes a log line and changes no state.
	/// </summary>
	public void OnReinforceBtnClicked()
	{
		Debug.Log("OnReinforceBtnClicked");
	}

	public void OnEquipBtnClicked()
	{
		Debug.Log("OnEquipBtnClicked");
	}
}
