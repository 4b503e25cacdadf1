/*
 * Runs the hero-split tab. It keeps two cached candidate lists, one of owned heroes and one of
 * hero fragments, and rebuilds both whenever the server pushes either list. It also shows the
 * player's herosoul balance. Auto-fill and the chooser both read these cached lists to fill the
 * inherited useList slots. The confirm button hands the slotted items to DoSplitOrRebron, and it
 * first asks for confirmation when a slotted hero appears in a PvP hero's story list.
 */
using System.Collections.Generic;
using System.Text;

public class UIRetrieveHeroSplitPanel : UIRetrieveTab
{
    public UIRetrieveHeroAndFragmentChoose choosePanel;

    public UILabel herosoulLabel;

    /// <summary>
    /// Cached hero candidates, rebuilt by UpdateHeros. They are read by auto-fill and passed to the
    /// chooser, so they are stale or null until the first data callback has run.
    /// </summary>
    private List<ItemInfo> autoHeroList;

    private List<ItemInfo> autoHeroDebrisList;

    /// <summary>
    /// The slot whose add button opened the chooser. ChooseCallback starts placing new picks from
    /// this slot's position.
    /// </summary>
    private UIRetrieveItem curAddRetrieveItem;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        // Each callback registered here is removed in OnClose. Both hero list types share
        // UpdateHeros, so a change to either list rebuilds both candidate lists.
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, RefreshPlayInfo);
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, UpdateHeros);
        DynamicDataCenter.RequestData(EmDataType.HERO_DEBRIS_DATA_LIST, UpdateHeros);
    }

    public override void OnClose()
    {
        base.OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, RefreshPlayInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, UpdateHeros);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DEBRIS_DATA_LIST, UpdateHeros);
    }

    /// <summary>
    /// Rebuilds both lists together, because auto-fill merges them and the chooser receives both.
    /// </summary>
    private void UpdateHeros(params object[] paras)
    {
        //更新英雄列表
        this.autoHeroList = this.GetAutoHeroList();

        //更新英雄碎片列表
        this.autoHeroDebrisList = this.GetAutoHeroDebrisList();
    }

    private void RefreshPlayInfo(params object[] paras)
    {
        herosoulLabel.text = RoleDataCenter.roleInfoData.roleResBean.herosoul.ToString();
    }

    /// <summary>
    /// Auto-fill takes only heroes of grade 3 or below that are not in a lineup and not marked as
    /// unsplittable, plus fragments of grade 3 or below that are not unsplittable. It fills slots in sorted order until the
    /// slots or the candidates run out.
    /// </summary>
    public override void OnAddBtnClick()
    {
        TDDebug.LogUI("OnAddBtnClick");

        List<ItemInfo> autoheroitemlist = GetAutoHeroAndFragmentList();

        if (autoheroitemlist.Count <= 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPurpleHero"));
            return;
        }

        //先清空
        for (int i = 0; i < useList.Count; i++)
        {
            // Clearing first resets isCheck on whatever was slotted before, so earlier picks are
            // not left marked. It also means auto-fill replaces the current selection rather than
            // adding to it.
            useList[i].SetBaseData(null, this.gameObject);
        }

        for (int i = 0; i < useList.Count; i++)
        {
            // When there are fewer candidates than slots, the remaining slots stay empty from the
            // clear above. For example, 6 slots and 4 candidates fill slots 0 to 3.
            if (i >= autoheroitemlist.Count)
            {
                //没有更多的英雄可以选择了
                return;
            }
            useList[i].SetBaseData(autoheroitemlist[i], this.gameObject);
        }
    }

    public override void OnDoBtnClick()
    {
        TDDebug.LogUI("OnDoBtnClick");

        var allItems = GetUseItemInfoList();

        if (allItems.Count <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveHeroUseEmpty"));
            return;
        }

        // Collects the ids that appear in any PvP hero's story list. A slotted hero whose itemId
        // is among them triggers a warning before the split.
        var pvpStoryHeroList = GetPvpStoryHeroList();
        var heroIdList = new List<int>();
        foreach (var item in allItems)
        {
            if (pvpStoryHeroList.Contains(item.itemId))
            {
                heroIdList.Add(item.itemId);
            }
        }

        if (heroIdList.Count > 0)
        {
            var heroNames = new StringBuilder();
            foreach (var heroId in heroIdList)
            {
                var heroVo = HeroTemplateVODataCenter.GetTemplateVO(heroId);
                if (heroVo != null)
                {
                    // Each name is wrapped in its quality color. "[-]" is NGUI markup that ends
                    // the last color, and the trailing space it adds is removed by Trim below.
                    heroNames.Append(MUtils.GetHeroQualityColor(heroVo.grade));
                    heroNames.Append(StormLocalization.Get(heroVo.nameType));
                    heroNames.Append("[-] ");
                }
            }
            var notice = string.Format(StormLocalization.Get("retrieve_hero_split_story_prompt"), heroNames.ToString().Trim());
            // The split runs only from the notice's confirm callback, so cancelling the notice
            // sends nothing.
            MUtils.ShowNotice(notice, () =>
            {
                this.DoSplitOrRebron(StormLocalization.Get("RetrieveHeroSplitShow"), ERetrieveType.Split, ERetrieveItemType.Hero, allItems);
            });
        }
        else
        {
            this.DoSplitOrRebron(StormLocalization.Get("RetrieveHeroSplitShow"), ERetrieveType.Split, ERetrieveItemType.Hero, allItems);
        }
    }

    private List<int> GetPvpStoryHeroList()
    {
        var heroList = HeroDataCenter.GetPvPHeroData();
        var pvpStoryHeroList = new List<int>();
        foreach (var heroData in heroList)
        {
            // Ids are appended without removing duplicates. Only membership matters to the
            // Contains check in OnDoBtnClick.
            pvpStoryHeroList.AddRange(HeroDataCenter.GetHeroStoryList(heroData.heroTmpl.heroID));
        }
        return pvpStoryHeroList;
    }

    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail)
    {
        this.curAddRetrieveItem = itemDetail;

        // Passes the full cached lists, including heroes that auto-fill would exclude, so the
        // player can pick those by hand.
        this.choosePanel.Open(this.autoHeroList, this.autoHeroDebrisList, this.gameObject, 6);
    }

    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
    {
        // Clears the flag before emptying the slot, because SetBaseData(null) resets the flag on
        // the slot's current itemInfo anyway.
        itemDetail.itemInfo.isCheck = false;
        itemDetail.SetBaseData(null, this.gameObject);
    }

    /// <summary>
    /// Reconciles the chooser's result with the slots. A slotted item still in itemlist is kept and
    /// removed from itemlist; a slotted item no longer chosen is cleared. Whatever remains in
    /// itemlist is new and goes into empty slots, starting at the clicked slot and wrapping around.
    /// itemlist is modified in place.
    /// </summary>
    public override void ChooseCallback(List<ItemInfo> itemlist)
    {
        foreach (UIRetrieveItem item in useList)
        {
            if (item.itemInfo  == null)
            {
                continue;
            }
            if (itemlist.Contains(item.itemInfo))
            {
                itemlist.Remove(item.itemInfo);
            }
            else
            {
                item.SetBaseData(null, this.gameObject);
            }
        }

        var index = useList.IndexOf(curAddRetrieveItem);
        var emptyUseList = GetEmptyUseList(index);

        for (int i = 0; i < itemlist.Count; i++)
        {
            emptyUseList[i].SetBaseData(itemlist[i], this.gameObject);
        }
    }

    public List<ItemInfo> GetAutoHeroList()
    {
        // Builds an entry for every owned hero, including heroes in a lineup or marked
        // unsplittable. Those are only tagged through heroType, and GetAutoHeroAndFragmentList
        // filters on that tag.
        var herolist = HeroDataCenter.GetHeroData();

        List<ItemInfo> datalist = new List<ItemInfo>();

        foreach (var hero in herolist)
        {
            bool ispvphero = false;
            bool ispvehero = false;

            foreach (var info in RoleDataCenter.pvpRoleHeroList)
            {
                if (info.heroKey == hero.heroServerData.key)
                {
                    ispvphero = true;
                    break;
                }
            }

            foreach (var info in RoleDataCenter.pveRoleHeroList)
            {
                if (info.heroKey == hero.heroServerData.key)
                {
                    ispvehero = true;
                    break;
                }
            }

            var info1 = new ItemInfo();
            info1.key = hero.heroServerData.key;
            info1.itemType = 11;
            info1.itemId = hero.heroTmpl.heroID;
            info1.itemLv = (int)hero.heroServerData.lv;
            info1.count = 1;
            info1.grade = hero.heroTmpl.grade;
            info1.isGoldPurpleHero = hero.heroTmpl.reincarnation == 1;

            // The later assignment wins: a hero in both lineups ends up Pvp, and canresolve == 1
            // overrides either with UnSplit.
            if (ispvehero)
            {
                info1.heroType = ItemInfo.HeroType.Pve;
            }

            if (ispvphero)
            {
                info1.heroType = ItemInfo.HeroType.Pvp;
            }

            if (hero.heroTmpl.canresolve == 1)
            {
                info1.heroType = ItemInfo.HeroType.UnSplit;
            }

            info1.sortValue = GetHeroSortValue(hero, info1);

            datalist.Add(info1);
        }

        // Sort uses ItemInfo's own comparison.
        datalist.Sort();

        return datalist;
    }

    public List <ItemInfo> GetAutoHeroDebrisList()
    {
        var heroDebrisList = HeroDataCenter.GetHeroDebrisData();

        var datalist = new List<ItemInfo>();

        // Fragments without a template are skipped entirely, so they never reach the chooser or
        // auto-fill.
        foreach (HeroDebrisData item in heroDebrisList)
        {
            if (item.heroDebrisTmpl == null)
            {
                continue;
            }

            var info = new ItemInfo();
            info.key = item.heroDebrisServerData.key;
            info.itemType = 10;
            info.itemId = item.heroDebrisTmpl.heroID;
            info.count = item.heroDebrisServerData.count;
            // maxCount records the full owned count at build time, alongside count.
            info.maxCount = info.count;
            info.grade = item.heroDebrisTmpl.grade;

            if (item.heroDebrisTmpl.canresolve == 1)
            {
                info.heroType = ItemInfo.HeroType.UnSplit;
            }

            // The fragment's itemId divided by 100 is the id used to look up the hero template
            // here. GetHeroDebrisSortValue uses the same division.
            var herovo = HeroTemplateVODataCenter.GetTemplateVO(info.itemId / 100);
            info.isGoldPurpleHero = herovo.reincarnation == 1;
            info.sortValue = GetHeroDebrisSortValue(item, info);

            datalist.Add(info);
        }

        datalist.Sort();

        return datalist;
    }

    public List<ItemInfo> GetAutoHeroAndFragmentList()
    {
        var list = new List<ItemInfo>();

        foreach (var info in this.autoHeroList)
        {
            // Heroes qualify only if their grade is 3 or lower and their heroType is still 0,
            // meaning none of the tag assignments in GetAutoHeroList changed it. Fragments qualify
            // on grade and on not being UnSplit alone.
            if (info.grade <= 3 && info.heroType == 0)
            {
                list.Add(info);
            }
        }

        foreach (var info in this.autoHeroDebrisList)
        {
            if (info.grade <= 3 && info.heroType != ItemInfo.HeroType.UnSplit)
            {
                list.Add(info);
            }
        }

        list.Sort();

        return list;
    }

    /// <summary>
    /// Packs the fields into one long by bit offset, so higher fields outrank lower ones while each
    /// stays inside its width. For example, level 50, traitLv 2, reincarnation 0, grade 3 and
    /// heroType 0 give 50 + (2 &lt;&lt; 10) + (3 &lt;&lt; 22) = 12585010.
    /// </summary>
    private long GetHeroSortValue(HeroData herodata, ItemInfo itemInfo)
    {
        long value = 0;

        value = value | GetSortValue((int)herodata.heroServerData.lv, 0);

        value = value | GetSortValue((int)herodata.heroServerData.traitLv, 10);

        value = value | GetSortValue((int)herodata.heroTmpl.reincarnation, 20);

        value = value | GetSortValue((int)herodata.heroTmpl.grade, 22);

        value = value | GetSortValue((int)itemInfo.heroType, 30);

        return value;
    }

    private long GetHeroDebrisSortValue(HeroDebrisData heroDebrisData, ItemInfo itemInfo)
    {
        long value = 0;

        HeroTemplateVO vo = HeroTemplateVODataCenter.GetTemplateVO(heroDebrisData.heroDebrisTmpl.heroID / 100);

        // Inverting the count places larger stacks lower in the low bits. For example, a count of
        // 30 stores 999970 and a count of 500 stores 999500.
        value = value | GetSortValue(1000000 - heroDebrisData.heroDebrisServerData.count, 0);

        if (vo != null)
        {
            // This field is left at 0 when no hero template exists for the derived id.
            value = value | GetSortValue(vo.reincarnation, 42);
        }

        value = value | GetSortValue((int)heroDebrisData.heroDebrisTmpl.grade, 44);

        // heroType sits at bit 50, above grade at 44 and reincarnation at 42, so the unsplittable
        // tag outranks every other packed field.
        value = value | GetSortValue((int)itemInfo.heroType, 50);

        return value;
    }
    
    public void OnHelpClick()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", new object[] { StormLocalization.Get("RetrieveHeroSplitHelp") });
    }

    public void OnJumpClick()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("MysteryShopPanel");
    }
}
