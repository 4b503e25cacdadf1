/*
 * Grid cell for one owned equipment item. It shows the name and level, an icon that opens the
 * detail panel when clicked, up to two nonzero stats, the equipping hero, the refine grade and the
 * action buttons. The enhance and refine buttons check function unlocks 11 and 35 before opening
 * the enhance and refine panel on tab 1 or tab 2. RefreshProperty computes each stat as base plus
 * per-level growth times level plus the refine bonus.
 */
using UnityEngine;
using Games.Item;
using Games.GlobeDefine;

public class EquipListItemCtrl : UISuperGridItemCtrl
{
    public UILabel lblName;
    public UILabel lblEquipHeroDes;
    public UILabel lblPropertyKey1;
    public UILabel lblPropertyValue1;
    public UILabel lblPropertyKey2;
    public UILabel lblPropertyValue2;

    public UILabel lblLevel;

    public UIIconCtrl iconctrl;

    public AwardCtrl awardctrl;

    public UILabel lblStarLev;
    public GameObject objRefineBtn;
    public GameObject objStrengthenBtn;


    private UISuperGridItemInfo gridData;
   
    public EquipDataInfo equipData;

    EquipRefineInfo attData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;

        this.equipData = (EquipDataInfo)data.mDataBase;

        this.lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(equipData.equipTemplateVO.grade), StormLocalization.Get(equipData.equipTemplateVO.nameID));
        this.lblLevel.text = "Lv." + equipData.equipBagInfo.lv;

        RewardData rewardData = new RewardData();
        rewardData.rewardKind = (int)EItemType.EquipmentAndDebris;
        rewardData.rewardId = equipData.equipTemplateVO.equipID;
        rewardData.rewardCount = 0;
        awardctrl.SetRewardData(rewardData,false);
        // The delegate reads this.equipData when clicked, so a reused cell opens the equipment it
        // currently shows.
        awardctrl.SetOnClickFunc(new CommonDefine.voidfunc(delegate()
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("EquipDetailPanel", this.equipData.equipBagInfo.equipId,this.equipData.equipBagInfo.key);
            }));
        RefreshProperty(equipData);
        // A heroKey of 0 means not equipped; a hero that can't be found also leaves the label
        // blank.
        if (equipData.equipBagInfo.heroKey != 0)
        {
            HeroData data1 = HeroDataCenter.GetHeroDataByHeroKey(equipData.equipBagInfo.heroKey);
            if (data1 != null)
            {
                lblEquipHeroDes.text = string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(data1.heroTmpl.grade), StormLocalization.Get(data1.heroTmpl.nameType));
            }
            else
            {
                lblEquipHeroDes.text = string.Empty;
            }
        }
        else
        {
            lblEquipHeroDes.text = string.Empty;
        }

        SetSelectedState(gridData.bSelectedState);

        // The refine button appears only for grade 3 and above, the same rule OnBtnRefineClicked
        // enforces.
        objRefineBtn.SetActive(equipData.equipTemplateVO.grade >= 3);

        SetRefineAttInfo(equipData.equipBagInfo.key);
    }


    void SetRefineAttInfo(long key)
    {
        attData = BagDataCenter.GetEquipRefineInfoByKey(key);
        // The grade is shown only when both the finished and the current succinct records exist;
        // otherwise the label shows 0.
        if (attData != null && attData.equipFinishSuccinct != null && attData.equipCurSuccinct != null)
        {
            lblStarLev.text = attData.equipFinishSuccinct.grade.ToString();
        }
        else
        {
            lblStarLev.text = "0";
        }
    }


    public override void SetSelectedState(bool selected)
    {
        base.SetSelectedState(selected);
    }
    public void OnBtnStrengthClicked()
    {   

        // Locked function 11 shows the unlock hint from its NewFunctionTemplateVO instead of
        // opening the panel.
        if(!RoleDataCenter.IsFunctionOpened(11))
        {
            NewFunctionTemplateVO newFunctionTemplateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(11, true);
            MUtils.ShowNotice(StormLocalization.Get(newFunctionTemplateVO.clickTips));
            return;
    }
        UIPanelManagerMainCity.GetInstance().OpenPanel("EquipEnhanceAndRefiningPanel", 1, equipData);
    }
    public void OnBtnRefineClicked()
    {
        if (!RoleDataCenter.IsFunctionOpened(35))
        {
            NewFunctionTemplateVO newFunctionTemplateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(35, true);
            MUtils.ShowNotice(StormLocalization.Get(newFunctionTemplateVO.clickTips));
            return;
        }
        // The grade check is repeated here, so a click on a lower grade shows a notice.
        if (equipData.equipTemplateVO.grade >= 3)
            UIPanelManagerMainCity.GetInstance().OpenPanel("EquipEnhanceAndRefiningPanel", 2, equipData);
        else
            MUtils.ShowNotice(StormLocalization.Get("EquipRefine_LevNotReach"), (GameObject)null);
    }

    public void RefreshProperty(EquipDataInfo info)
    {
        // Cleared first so stats left from a previously shown item don't linger.
        lblPropertyKey1.text = string.Empty;
        lblPropertyValue1.text = string.Empty;

        lblPropertyKey2.text = string.Empty;
        lblPropertyValue2.text = string.Empty;

        EquipTemplateVO equipTemplateVO = info.equipTemplateVO;

        EquipBagInfo equipBagInfo = info.equipBagInfo;

        EquipRefineInfo equipRefineInfo =  BagDataCenter.GetEquipRefineInfoByKey(equipBagInfo.key);
        
        SuccinctTemplateVO succinctVO = SuccinctTemplateVODataCenter.GetTemplateVO(equipTemplateVO.equipID, false);

        // Index order is attack, magic resistance, armor, hp; attName and the switch below follow
        // the same order.
        int[] baseAtt = new int[] { equipTemplateVO.attack, equipTemplateVO.magicResistance, equipTemplateVO.armor, equipTemplateVO.hp };
        int[] equipUpAtt = new int[] { equipTemplateVO.attackUp, equipTemplateVO.magicResistanceUp, equipTemplateVO.armorUp, equipTemplateVO.hpUp };

        string[] attName = new string[]{"EquipRefineType1","EquipRefineType10","EquipRefineType2","EquipRefineType3"};

        for (int i = 0; i < baseAtt.Length; i++)
        {
            if (baseAtt[i] != 0)
            {
                int succinctType = 1;
                // Maps the stat index to the succinct type codes 1, 10, 2 and 3, matching the
                // attName suffixes.
                switch (i)
                { 
                    case 0:
                        succinctType = 1;
                        break;
                    case 1:
                        succinctType = 10;
                        break;
                    case 2:
                        succinctType = 2;
                        break;
                    case 3:
                        succinctType = 3;
                        break;
                }

                int refineValue = BagDataCenter.GetEquipmentRefineAttValue(succinctVO, equipRefineInfo, succinctType);
                // The first nonzero stat fills slot 1 and each later one overwrites slot 2. With
                // three nonzero stats, slot 2 shows the last of them.
                if (string.IsNullOrEmpty(lblPropertyKey1.text))
                {
                    lblPropertyKey1.text = StormLocalization.Get(attName[i])+":";
                    // For example, base 50, growth 5 at level 10, and refine 12 give 50 + 50 + 12
                    // = 112.
                    lblPropertyValue1.text = MUtils.FormatNumber(baseAtt[i] + equipUpAtt[i] * equipBagInfo.lv + refineValue);
                }
                else
                {
                    lblPropertyKey2.text = StormLocalization.Get(attName[i]) + ":";
                    lblPropertyValue2.text = MUtils.FormatNumber(baseAtt[i] + equipUpAtt[i] * equipBagInfo.lv+ refineValue);
                }
            }
        }
		
    }
}
