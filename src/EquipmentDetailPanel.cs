/*
 * Shows one equipment by template ID. A bag item (key above 0) gets level, wearer, refine data and
 * buttons; without a key only the plain template is shown. _OnOpen unpacks its arguments and calls
 * RefreshDetail. That fills basic info, up to two stat rows with growth per level, the refine
 * group via ShowRefineAtt, the set panel and a grid of heroes linked to the equipment. The enhance
 * and refine buttons open the shared enhance/refine panel with the stored EquipDataInfo, then
 * close this panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipmentDetailPanel : UIPanelCtrlBase
{
    public UIIconCtrl icon;
    public UILabel nameLabel;
    public UILabel type;
    public UILabel lvLabel;
    public UILabel starlLabel;
    public UILabel equipedHero;
    public UIScrollView scrollView;

    public UILabel property1;
    public UILabel property1num;
    public UILabel property2;
    public UILabel property2num;

    public UILabel addName1;
    public UILabel addNameNum1;
    public UILabel addName2;
    public UILabel addNameNum2;

    public GameObject strengthBtn;
    public GameObject refineGroup;
    public List<EquipRefiningAtt> equipRefiningAtts;
    public GameObject uplevelAttObj;
    public UILabel uplevelAtt;
    public UILabel uplevelAttNum;
    public UISprite refineStars;
    public GameObject refineBtn;
    public UIEquipSuitPanel equipSuitPanel;
    public UIEquipDetailGrid equipDetailGrid;

    public GameObject fateGroup;
    public UISuperGrid fatedHeroGrid;
    public GameObject fatedHeroItemPrefab;
    public UILabel description;
    public GameObject newEquipmentTip;

    /// <summary>
    /// Key of the bag item being shown; 0 means only the template is shown. Reset on every open.
    /// </summary>
    [HideInInspector]
    public long equipmentKey = 0;

    private EquipDataInfo equipDataInfo;

    /// <summary>
    /// Arguments are positional: template ID as int, bag key as long, new flag as bool. Missing
    /// trailing ones keep their defaults. Unboxing needs exact types, so a key passed as a boxed
    /// int throws InvalidCastException.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        int equipmentID = 0;
        this.equipmentKey = 0;
        bool isNew = false;		
		
        if (obj.Length >= 1)
        {
            equipmentID = (int)obj[0];
        }
        if (obj.Length >= 2)
        {
            equipmentKey = (long)obj[1];
        }
        if (obj.Length >= 3)
        {
            isNew = (bool)obj[2];
        }
        this.RefreshDetail(equipmentID, this.equipmentKey, isNew);
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    private void RefreshDetail(int equipmentID, long equipmentKey,bool isNew)
    {
        EquipTemplateVO equipTmp = EquipTemplateVODataCenter.GetTemplateVO(equipmentID);
        // An unknown template leaves the panel showing whatever it held before.
        if (equipTmp == null)
        {
            return;
        }
        bool isEquipFromBag = equipmentKey > 0;
        // The refine record is fetched before the branch, even without a key; the bag branch reads
        // its finish grade for the star label.
        EquipRefineInfo refineInfo = BagDataCenter.GetEquipRefineInfoByKey(equipmentKey);
        newEquipmentTip.SetActive(isNew);
        // 基础信息部分
        this.icon.SetInfoWithJudge(null, -1, equipTmp.piture, equipTmp.grade, 0,null,equipTmp.isGold==1,equipTmp.equipID > 99999);
        this.nameLabel.text = MUtils.GetHeroQualityColor(equipTmp.grade) + StormLocalization.Get(equipTmp.nameID) + "[-]";
        this.type.text = StormLocalization.Get("equipment"+equipTmp.equipType.ToString());

        if (isEquipFromBag)
        {
            this.equipDataInfo = BagDataCenter.GetEquipByKey(equipmentKey);
            this.lvLabel.text = "Lv." + this.equipDataInfo.equipBagInfo.lv.ToString();
            this.starlLabel.text = refineInfo.equipFinishSuccinct.grade.ToString();
            this.starlLabel.gameObject.SetActive(true);

            HeroData hero = HeroDataCenter.GetHeroDataByHeroKey(equipDataInfo.equipBagInfo.heroKey);
            if (hero != null)
            {
                equipedHero.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(hero.heroTmpl.grade), StormLocalization.Get(hero.heroTmpl.nameType));
            }
            else
            {
                equipedHero.text = string.Empty;
            }
            this.strengthBtn.SetActive(true);
            refineBtn.SetActive(equipTmp.grade >= 3);
        }
        else
        {
            // Without a key, the item is a new EquipDataInfo holding only the template. Its
            // equipBagInfo stays null, and the strength and refine buttons are hidden.
            this.equipDataInfo = new EquipDataInfo();
            this.equipDataInfo.equipTemplateVO = equipTmp;
            this.lvLabel.text = string.Empty;
            this.starlLabel.gameObject.SetActive(false);
            this.strengthBtn.SetActive(false);
            refineBtn.SetActive(false);
            equipedHero.text = string.Empty;
        }

        // 设置属性面板，基础属性和精炼属性
        int[] values = new int[4];
        // Bag items show base plus growth times level, others base only. Example: attack 20 with
        // attackUp 3 at lv 4 gives 32.
        if (isEquipFromBag)
        {
            values = new int[]
                {
                    equipTmp.attack + equipTmp.attackUp*this.equipDataInfo.equipBagInfo.lv, 
                    equipTmp.magicResistance + equipTmp.magicResistanceUp*this.equipDataInfo.equipBagInfo.lv,
                    equipTmp.armor + equipTmp.armorUp*this.equipDataInfo.equipBagInfo.lv,
                    equipTmp.hp + equipTmp.hpUp*this.equipDataInfo.equipBagInfo.lv 
                };
        }
        else
        {
            values = new int[]
                {
                    equipTmp.attack,equipTmp.magicResistance,equipTmp.armor,equipTmp.hp
                };
        }
        int[] upValues = new int[]
                {
                    equipTmp.attackUp, equipTmp.magicResistanceUp, equipTmp.armorUp,equipTmp.hpUp
                };

        string[] equipRefineTypes = new string[]
                {
                    "EquipRefineType1", "EquipRefineType10",
                    "EquipRefineType2", "EquipRefineType3"
                };

        // Refine type IDs that match the suffixes of the label keys above.
        // GetEquipmentRefineAttValue uses them to add each stat's refine bonus.
        int[] equipRefineTypeBegins = new int[]
                {
                    1, 10,
                    2, 3
                };
        // 有精炼属性的
        SuccinctTemplateVO succinctVO = SuccinctTemplateVODataCenter.GetTemplateVO(equipTmp.equipID, false);


        // Clearing property1 lets the loop treat an empty row one as free; row two is cleared so
        // nothing is left from a previous item.
        this.property1.text = string.Empty;
        this.property2.text = string.Empty;
        this.property2num.text = string.Empty;
        addName2.text = string.Empty;
        addNameNum2.text = string.Empty;

        for (int i = 0; i < values.Length; i++)
        {
            // A stat that is zero on the template gets no refine bonus and no row.
            if (values[i] == 0)
            {
                continue;
            }
            values[i] += BagDataCenter.GetEquipmentRefineAttValue(succinctVO, refineInfo, equipRefineTypeBegins[i]);

            #region 分行显示
            if (string.IsNullOrEmpty(this.property1.text))
            {
                this.property1.text = StormLocalization.Get(equipRefineTypes[i]) + ":";
                this.property1num.text = MUtils.FormatNumber(values[i]);
                // The growth rows mirror the stat rows and show the increase per level, not a
                // total.
                addName1.text = StormLocalization.Get(equipRefineTypes[i]) + ":";
                addNameNum1.text = MUtils.FormatNumber(upValues[i]);
            }
            else
            {
                this.property2.text = StormLocalization.Get(equipRefineTypes[i]) + ":";
                this.property2num.text = MUtils.FormatNumber(values[i]);

                addName2.text = StormLocalization.Get(equipRefineTypes[i]) + ":";
                addNameNum2.text = MUtils.FormatNumber(upValues[i]);
            }
            #endregion
        }

        // The refine group appears only for bag items of grade 3 or more.
        if (!isEquipFromBag || equipTmp.grade < 3)
        {
            refineGroup.SetActive(false);
        }
        else
        {
            refineGroup.SetActive(true);
            this.ShowRefineAtt(equipTmp, equipmentKey, refineInfo);
        }

        // Equipment IDs above 99999 count as gold, and their linked heroes are looked up by ID /
        // 100: 123405 looks up 1234.
        bool isGold = equipTmp.equipID > 99999;
        this.equipSuitPanel.OpenEquipSuitPanel(this.equipDataInfo, isGold);

        // 获取装备记忆
        List<EuipmentsFatedHeroData> datas = HeroDataCenter.GetEquipmentsFatedHeros(isGold ? equipTmp.equipID / 100 : equipTmp.equipID);
        // Owned heroes sort ahead of unowned ones.
        datas.Sort(EuipmentsFatedHeroData.CompaireFunc);
        if (datas.Count == 0)
        {
            this.fateGroup.SetActive(false);
        }
        else
        {
            this.fateGroup.SetActive(true);
            this.fatedHeroGrid.SetInfoList<EuipmentsFatedHeroData>(datas, this.fatedHeroItemPrefab, false, true);
        }

        this.description.text = StormLocalization.Get(equipTmp.typeID);

        this.equipDetailGrid.UpdateGrid();
        // Resets the scroll view because the content just changed.
        this.scrollView.ResetPosition();

    }

    /// <summary>
    /// Shows the four refine rows and the advance bonus. The rows use the record fetched again by
    /// key, while the star sprite reads the refineInfo argument, so callers must pass the record
    /// for the same key.
    /// </summary>
    public void ShowRefineAtt(EquipTemplateVO equipTmp, long key, EquipRefineInfo refineInfo)
    {
        SuccinctTemplateVO refinementTempVO = SuccinctTemplateVODataCenter.GetTemplateVO(equipTmp.equipID, false);
        if (refinementTempVO == null)
        {
            this.refineGroup.SetActive(false);
            return;
        }
        this.refineGroup.SetActive(true);

        EquipRefineInfo equipRefineInfo = BagDataCenter.GetEquipRefineInfoByKey(key);

        if (equipRefineInfo == null)
        {
            this.equipRefiningAtts[0].SetData(refinementTempVO.succinct1, 0, refinementTempVO.limit1, 0);
            this.equipRefiningAtts[1].SetData(refinementTempVO.succinct2, 0, refinementTempVO.limit2, 0);
            this.equipRefiningAtts[2].SetData(refinementTempVO.succinct3, 0, refinementTempVO.limit3, 0);
            this.equipRefiningAtts[3].SetData(refinementTempVO.succinct4, 0, refinementTempVO.limit4, 0);
        }
        else
        {
            this.equipRefiningAtts[0].SetData(refinementTempVO.succinct1, equipRefineInfo.equipFinishSuccinct.curValue1, refinementTempVO.limit1, equipRefineInfo.equipFinishSuccinct.grade);
            this.equipRefiningAtts[1].SetData(refinementTempVO.succinct2, equipRefineInfo.equipFinishSuccinct.curValue2, refinementTempVO.limit2, equipRefineInfo.equipFinishSuccinct.grade);
            this.equipRefiningAtts[2].SetData(refinementTempVO.succinct3, equipRefineInfo.equipFinishSuccinct.curValue3, refinementTempVO.limit3, equipRefineInfo.equipFinishSuccinct.grade);
            this.equipRefiningAtts[3].SetData(refinementTempVO.succinct4, equipRefineInfo.equipFinishSuccinct.curValue4, refinementTempVO.limit4, equipRefineInfo.equipFinishSuccinct.grade);
        }
        if (equipTmp.grade > 2)
        {
            int starlev = BagDataCenter.GetEquipRefineLev(key);
            advanceTemplateVO advancetem = StaticDataCenter.GetAdvanceTemplateVO(equipTmp.equipID, starlev);
            uplevelAttObj.SetActive(advancetem != null);
            if (advancetem != null)
            {
                uplevelAtt.text = StormLocalization.Get("EquipRefineType" + advancetem.succinct) + ":";
                uplevelAttNum.text = (advancetem.value / 100F).ToString() + "%";
            }
        }
        else
        {
            uplevelAttObj.SetActive(false);
        }
        // The finish grade picks the sprite directly, so it must lie within 0..5; 0 shows the
        // empty-star sprite.
        refineStars.spriteName = imageNamesFiveStar[refineInfo.equipFinishSuccinct.grade];
        refineStars.MakePixelPerfect();
    }
	
	private static string[] imageNamesFiveStar = new string[] {	"empty_05", "one_05", "two_05", "three_05", "four_05", "five_05" };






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
                UIPanelManagerMainCity.GetInstance().OpenPanel("EquipEnhanceAndRefiningPanel", 
                    (int)UIEquipEnhanceAndRefiningPanel.PanelType.Enhance, equipDataInfo);
            }
            // After opening the Enhance page, the panel closes itself, even when no item is
            // stored.
            CloseClick();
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
            if (equipDataInfo!=null)
            {
                // Refining needs grade 3 or more; lower grades get a notice, and the panel closes
                // either way.
                if (equipDataInfo.equipTemplateVO.grade >=3 )
                {
                    UIPanelManagerMainCity.GetInstance().OpenPanel("EquipEnhanceAndRefiningPanel",
                                                               (int)UIEquipEnhanceAndRefiningPanel.PanelType.Refine, equipDataInfo);
                }
                else
                {
                    MUtils.ShowNotice(StormLocalization.Get("EquipRefine_LevNotReach"));
                }
            }
            CloseClick();
        }
    }
}
