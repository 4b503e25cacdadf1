/*
 * Hero rebirth tab on UIRetrieveTab. GetAutoHeroList turns trained heroes into ItemInfo entries
 * tagged with their pvp or pve lineup. The add button auto-fills slots with heroes of grade 3 or
 * lower that are in no lineup, and a slot's add button opens choosePanel with the full list. The
 * cost label and the diamond check both use heroRebirth from the ResolveTemplateVO for slot 0's
 * grade. The do button calls DoSplitOrRebron only when that diamond check passes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Module.LangCtrl;

public class UIRetrieveHeroRebronPanel : UIRetrieveTab
{
    public UIretrieveHeroChoose choosePanel;
    public UILabel costNum;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        costNum.text = "0";
    }

    public override void OnClose()
    {
        base.OnClose();     
    }

    public override void OnAddBtnClick()
    {
        TDDebug.LogUI("OnAddBtnClick");
        List<ItemInfo> heroList = GetAutoHeroList();
        List<ItemInfo> chooseList = new List<ItemInfo>();
        foreach (ItemInfo info in heroList)
        {
            // Auto-fill leaves out heroes above grade 3 and heroes in a pvp or pve lineup.
            if (info.grade > 3 || info.heroType != ItemInfo.HeroType.None)
            {
                continue;
            }
            chooseList.Add(info);
        }
        if (chooseList.Count <= 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPowerHero"));
            return;
        } 
        // Slots fill in list order. Running out of candidates returns before RefreshCost, so the
        // cost updates only if every slot received a hero.
        for (int i = 0; i < useList.Count; i++)
        {
            if (i >= chooseList.Count)
            {
                return;
            }
            useList[i].SetBaseData(chooseList[i], gameObject);
        }
        RefreshCost();
    }


    public override void OnDoBtnClick()
    {
        List<ItemInfo> list = GetUseItemInfoList();
        if (list.Count <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveHeroUseEmpty"), true);
            return;
        }
        if (useList[0].itemInfo != null)
        {
            ResolveTemplateVO vo = ResolveTemplateVODataCenter.GetTemplateVO(useList[0].itemInfo.grade);
            // The rebirth starts only when CheckUserDiamondAndShowNotice returns true for this
            // cost.
            if (MUtils.CheckUserDiamondAndShowNotice(vo.heroRebirth))
            {
                DoSplitOrRebron(StormLocalization.Get("RetrieveHeroRebornShow"), ERetrieveType.Rebron, ERetrieveItemType.Hero, GetUseItemInfoList());
            }
        }

    }

    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail)
    {
        choosePanel.Open(GetAutoHeroList(), gameObject);
    } 

    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
    {
        itemDetail.SetBaseData(null, gameObject);
        // Emptying a slot also resets the cost to zero.
        costNum.text = "0";
    }

    private void RefreshCost()
    { 
        if (useList[0].itemInfo != null)
        {
            ResolveTemplateVO vo = ResolveTemplateVODataCenter.GetTemplateVO(useList[0].itemInfo.grade);
            costNum.text = vo.heroRebirth.ToString();
        }
        else
        {
            costNum.text = "0";
        }
    }
    public override void ChooseCallback(List<ItemInfo> itemList)
    {
        // Only the first chosen entry is used: it goes into slot 0, and the cost follows it.
        useList[0].SetBaseData(itemList[0], gameObject);
        RefreshCost();
    }

    public List<ItemInfo> GetAutoHeroList()
    {
        List<HeroData> dataList = HeroDataCenter.GetHeroData();
        List<ItemInfo> itemList = new List<ItemInfo>();
        foreach (HeroData data in dataList)
        {
            // A hero is skipped only when its level is 1 or lower and its trait level is 0 or
            // lower, so raising either one makes it eligible.
            if (data.heroServerData.lv <= 1 && data.heroServerData.traitLv <= 0)
            {
                continue;
            }
            bool isOnBattle = false;
            bool isPveBattle = false;
            // These loops compare hero keys against each lineup's RoleHeroBean entries.
            foreach (RoleHeroBean bean in RoleDataCenter.pvpRoleHeroList)
            {
                if (bean.heroKey == data.heroServerData.key)
                {
                    isOnBattle = true;
                }
            }
            foreach (RoleHeroBean bean in RoleDataCenter.pveRoleHeroList)
            {
                if (bean.heroKey == data.heroServerData.key)
                {
                    isPveBattle = true;
                }
            }
            ItemInfo info = new ItemInfo();
            info.key = data.heroServerData.key;
            info.itemType = ItemInfo.HERO;
            info.itemId = data.heroTmpl.heroID;
            info.count = 1;
            info.itemLv = (int)data.heroServerData.lv ;
            info.grade = data.heroTmpl.grade;
            if (isPveBattle)
            {
                info.heroType = ItemInfo.HeroType.Pve;
            }
            // Pvp is assigned after Pve, so a hero in both lineups ends up tagged Pvp.
            if (isOnBattle)
            {
                info.heroType = ItemInfo.HeroType.Pvp;
            }
            info.sortValue = GetHeroSortValue(data, info);
            itemList.Add(info);
        }

        itemList.Sort();
        return itemList;
    }

    private long GetHeroSortValue(HeroData herodata, ItemInfo itemInfo)
    {
        long sortValue = 0;
        // The offsets are level 0, trait level 10, a constant 1 at 40, reincarnation 42, grade 44
        // and lineup type 50. heroType is set before this call, so the lineup type is included.
        sortValue |= GetSortValue((int)herodata.heroServerData.lv, 0);
        sortValue |= GetSortValue((int)herodata.heroServerData.traitLv, 10);
        sortValue |= GetSortValue(1, 40);
        sortValue |= GetSortValue(herodata.heroTmpl.reincarnation, 42);
        sortValue |= GetSortValue(herodata.heroTmpl.grade, 44);
        sortValue |= GetSortValue((int)itemInfo.heroType, 50);
        return sortValue;
    }

    public void OnHelpClick()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("RetrieveHeroRebronHelp"));	
    }
}
