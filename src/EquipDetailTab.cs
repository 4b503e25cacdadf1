/*
 * Fills an equipment detail tab from an EquipDataInfo and handles its split, enhance and refine
 * buttons. RefreshDetail is the entry point. It stores the item, fills name, level, refine stars,
 * wearer and up to two base stat rows, and calls ShowRefineAtt for items above grade 2. The button
 * handlers act on the stored item, then close the parent UIEquipDetailPanel, or hide this object
 * when there is none.
 */
using System.Collections.Generic;

public class EquipDetailTab : UnityEngine.MonoBehaviour 
{
    /// <summary>
    /// Looked up lazily in RefreshDetail; while it is null, the tab closes itself by deactivating.
    /// </summary>
    private UIEquipDetailPanel uiequipDetailPanel;
    private EquipDataInfo equipDataInfo;
	public UILabel lblEnhanceLev;
	public UILabel lblStarLev;

    public UILabel nameLabel;
    public UILabel heroname;
    public UILabel description;
    public UILabel equipPosition;

    public UILabel lblEnhanceLev1;
    public UILabel equipEnhanceproperty1;
    public UILabel equipEnhanceproperty1num;
    public UILabel equipEnhanceproperty2;
    public UILabel equipEnhanceproperty2num;

    public HeroStarQualityCtrl succientStarsCtrl;
    public UISprite succientStars;
	public UnityEngine.GameObject uplevelAttObj;
    public UILabel uplevelAtt;
	public UILabel uplevelAttNum;
	
	/// <summary>
	/// ShowRefineAtt writes four rows, so this list needs at least four entries.
	/// </summary>
	public List< EquipRefiningAtt> equipRefiningAtts;
	public UnityEngine.GameObject equipRefiningAttPanel;
    
	public UIEquipSuitPanel equipSuitPanel;
    public UIIconCtrl icon;
    public UIEquipDetailGrid equipDetailGrid;
    
    
    /// <summary>
    /// Shows the four refine rows from the succinct template of the stored item, so RefreshDetail
    /// must set equipDataInfo first. Without a template the panel is hidden.
    /// </summary>
    public void ShowRefineAtt(long key)
    {
        succinctTempVO = SuccinctTemplateVODataCenter.GetTemplateVO(equipDataInfo.equipTemplateVO.equipID,false);
        if (succinctTempVO == null)
        {
            equipRefiningAttPanel.SetActive(false);
            return;
        }
        equipRefiningAttPanel.SetActive(true);
        
        EquipRefineInfo equipRefineInfo = BagDataCenter.GetEquipRefineInfoByKey(key);

        // With no refine record, each row shows its type with current value 0 and star 0.
        // EquipRefiningAtt adds nothing at star 0, so every row reads 0.
        if (equipRefineInfo == null)
        {
            equipRefiningAtts[0].SetData(succinctTempVO.succinct1,0,succinctTempVO.limit1,0);
            equipRefiningAtts[1].SetData(succinctTempVO.succinct2, 0, succinctTempVO.limit2, 0);
            equipRefiningAtts[2].SetData(succinctTempVO.succinct3, 0, succinctTempVO.limit3, 0);
            equipRefiningAtts[3].SetData(succinctTempVO.succinct4, 0, succinctTempVO.limit4, 0);
        }
        else {
            equipRefiningAtts[0].SetData(succinctTempVO.succinct1, equipRefineInfo.equipFinishSuccinct.curValue1, succinctTempVO.limit1, equipRefineInfo.equipFinishSuccinct.grade);
            equipRefiningAtts[1].SetData(succinctTempVO.succinct2, equipRefineInfo.equipFinishSuccinct.curValue2, succinctTempVO.limit2, equipRefineInfo.equipFinishSuccinct.grade);
            equipRefiningAtts[2].SetData(succinctTempVO.succinct3, equipRefineInfo.equipFinishSuccinct.curValue3, succinctTempVO.limit3, equipRefineInfo.equipFinishSuccinct.grade);
            equipRefiningAtts[3].SetData(succinctTempVO.succinct4, equipRefineInfo.equipFinishSuccinct.curValue4, succinctTempVO.limit4, equipRefineInfo.equipFinishSuccinct.grade);
        }
    }

    /// <summary>
    /// Cached by ShowRefineAtt for the item shown last.
    /// </summary>
    private SuccinctTemplateVO succinctTempVO;


    public void RefreshDetail(EquipDataInfo info) 
	{
        // Cleared first because the stat loop below uses an empty property1 label to decide which
        // row it fills.
        equipEnhanceproperty1.text = string.Empty;
        equipEnhanceproperty2.text = string.Empty;
        equipEnhanceproperty1num.text = string.Empty;
        equipEnhanceproperty2num.text = string.Empty;

        if (uiequipDetailPanel == null)
        {
            uiequipDetailPanel = base.gameObject.GetComponent<UIEquipDetailPanel>();
        }
        equipDataInfo = info;
        equipSuitPanel.OpenEquipSuitPanel(equipDataInfo);
        
        EquipTemplateVO equiptype = info.equipTemplateVO;
        // Refine rows and the advance bonus apply only above grade 2.
        if (equiptype.grade >2)
        {
            ShowRefineAtt(info.equipBagInfo.key);
        }
        else
        {
            equipRefiningAttPanel.SetActive(false);
        }

		EquipBagInfo equipbag = info.equipBagInfo;

        // 英雄名字
        if (equipbag.heroKey == 0)
        {
            heroname.gameObject.SetActive(false);
        }
        else
        {
            heroname.gameObject.SetActive(true);
            HeroData hero  = HeroDataCenter.GetHeroDataByHeroKey(equipbag.heroKey);
            heroname.text = MUtils.GetHeroQualityColor(hero.heroTmpl.grade) + "(" + StormLocalization.Get(hero.heroTmpl.nameType) + ")";
        }
		
		if (equiptype != null)
        {
            icon.SetEquipWithOutName(equipDataInfo);
            nameLabel.text = MUtils.GetHeroQualityColor(equiptype.grade) + StormLocalization.Get(equiptype.nameID) + "[-]";
            lblEnhanceLev.text = string.Format("Lv.{0}", equipbag.lv);
            lblEnhanceLev1.text = string.Format("Lv.{0}", equipbag.lv);
            lblStarLev.text = BagDataCenter.GetEquipRefineLev(equipbag.key).ToString();
			SetSuccientStar(BagDataCenter.GetEquipRefineLev(equipbag.key), equiptype.grade);
            description.text = StormLocalization.Get(equiptype.typeID);
			
            equipPosition.text = StormLocalization.Get("equipment"+equiptype.equipType.ToString());
            // The three arrays line up by index: attack, magic resistance, armor, hp, with their
            // growth per level and their label keys.
            int[] values = new int[]
                {
                    equiptype.attack, equiptype.magicResistance, 
                    equiptype.armor, equiptype.hp
                };
            int[] UpValues = new int[]
                {
				    equiptype.attackUp, equiptype.magicResistanceUp, 
				    equiptype.armorUp, equiptype.hpUp
                };
            string[] EquipRefineTypes = new string[]
                {
                    "EquipRefineType1", "EquipRefineType10",
                    "EquipRefineType2", "EquipRefineType3"
                };

            // Each non-zero stat goes to the first empty row and later ones to the second, so with
            // three non-zero stats the third replaces the second. Example: attack 0, magic
            // resistance 5 with no growth, armor 8 with armorUp 2 at lv 5 puts 5 in row one and 18
            // in row two.
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != 0)
                {
                    if (string.IsNullOrEmpty(equipEnhanceproperty1.text))
                    {
                        equipEnhanceproperty1.text = StormLocalization.Get(EquipRefineTypes[i]) + ":";
                        equipEnhanceproperty1num.text = MUtils.FormatNumber(values[i] + UpValues[i] * equipDataInfo.equipBagInfo.lv);
                    }
                    else
                    {
                        equipEnhanceproperty2.text = StormLocalization.Get(EquipRefineTypes[i]) + ":";
                        equipEnhanceproperty2num.text = MUtils.FormatNumber(values[i] + UpValues[i] * equipDataInfo.equipBagInfo.lv);
                    }
                }
            }
			if (equiptype.grade > 2)
			{
				int starlev = BagDataCenter.GetEquipRefineLev(equipbag.key);
				// The advance entry is looked up by equipment ID and current refine level; without
				// one the row is hidden.
				advanceTemplateVO advancetem = StaticDataCenter.GetAdvanceTemplateVO(equiptype.equipID,starlev);
				uplevelAttObj.SetActive(advancetem != null);
				if (advancetem != null)
				{
                    uplevelAtt.text = StormLocalization.Get("EquipRefineType" + advancetem.succinct);
                    // The value is divided by 100 before the percent sign: 250 shows as 2.5%.
                    uplevelAttNum.text = (advancetem.value / 100F).ToString() + "%";
				}
			}
			else
			{uplevelAttObj.SetActive(false);}
        }

        equipDetailGrid.UpdateGrid();
    }

    /// <summary>
    /// Sets both the star control and the star sprite. The sprite is hidden at 0 stars and is
    /// otherwise picked by index, so stars must stay within 1..5.
    /// </summary>
    public void SetSuccientStar(int stars, int grade = 1)
    {
		if (succientStarsCtrl != null)
		{
			succientStarsCtrl.SetStar(stars);
		}
        if (succientStars != null)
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
	/// Indexed by star count; index 0 is never read because SetSuccientStar hides the sprite at 0.
	/// </summary>
	private static string[] imageNamesFiveStar = new string[] {	"one_05", "one_05", "two_05", "three_05", "four_05", "five_05" };









    //pop用户点选按钮

    /// <summary>
    /// 分解
    /// </summary>
    public void onRetriveClick()
    {
        // When the function is not open, the notice text comes from its NewFunction template and
        // the tab stays open.
        if (!RoleDataCenter.IsFunctionOpened(31))
        {
            NewFunctionTemplateVO consumeTitle = NewFunctionTemplateVODataCenter.GetTemplateVO(31);
            MUtils.ShowNotice(StormLocalization.Get(consumeTitle.clickTips), null, null);
        }
        else
        {
            if (equipDataInfo != null)
            {
                // A worn item can't be split. This branch returns before the close step below, so
                // the tab stays open.
                if (equipDataInfo.equipBagInfo.heroKey != 0)
                {
                    UIPopTipsManager.PopText(StormLocalization.Get("BagEquipCanNotSplit"), true);
                    return;
                }
                else
                {
                    UIRetrievePanel panel = UIPanelManagerMainCity.GetInstance().OpenPanel("RetrievePanel") as UIRetrievePanel;
                    panel.JumpEquipSplit(equipDataInfo.equipBagInfo.key);
                }
            }
            // The close step runs even when no item was stored.
            if (uiequipDetailPanel!=null)
            { uiequipDetailPanel.CloseClick(); }
            else { base.gameObject.SetActive(false);}
        }
    }

    /// <summary>
    /// 强化
    /// </summary>
    public void onEnhanceClick()
    {
        if (!RoleDataCenter.IsFunctionOpened(11))
        {
            NewFunctionTemplateVO consumeTitle = NewFunctionTemplateVODataCenter.GetTemplateVO(11);
            MUtils.ShowNotice(StormLocalization.Get(consumeTitle.clickTips), null, null);
        }
        else
        {
            if (equipDataInfo != null)
            {
                // Opens the shared enhance/refine panel on its Enhance page with the stored item.
                UIPanelManagerMainCity.GetInstance().OpenPanel("EquipEnhanceAndRefiningPanel",
                    (int)UIEquipEnhanceAndRefiningPanel.PanelType.Enhance, equipDataInfo);
            }
            if (uiequipDetailPanel != null)
            { uiequipDetailPanel.CloseClick(); }
            else { base.gameObject.SetActive(false); }
        }
    }

    /// <summary>
    /// 精炼
    /// </summary>
    public void onRefineClick()
    {
        if (!RoleDataCenter.IsFunctionOpened(35))
        {
            NewFunctionTemplateVO consumeTitle = NewFunctionTemplateVODataCenter.GetTemplateVO(35);
            MUtils.ShowNotice(StormLocalization.Get(consumeTitle.clickTips), null, null);
        }
        else
        {
            if (equipDataInfo != null)
            {
                // Refining needs grade 3 or more; lower grades get a notice, and the tab still
                // closes.
                if (equipDataInfo.equipTemplateVO.grade >= 3)
                {
                    UIPanelManagerMainCity.GetInstance().OpenPanel("EquipEnhanceAndRefiningPanel",
                                                                   (int)UIEquipEnhanceAndRefiningPanel.PanelType.Refine, equipDataInfo);
                }
                else
                {
                    MUtils.ShowNotice(StormLocalization.Get("EquipRefine_LevNotReach"));
                }
            }
            if (uiequipDetailPanel != null)
            { uiequipDetailPanel.CloseClick(); }
            else { base.gameObject.SetActive(false); }
        }
    }
}
