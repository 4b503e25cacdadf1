/*
 * Keeps the player's heroes, hero fragments and help entries in static lists and answers queries
 * about them. It also works out upgrade, fate and reincarnation-chain details from the hero,
 * growup and story templates. Request methods (CompoundHero, EatDrug and others) pass their
 * arguments to message helpers and set pending markers. OnHeroDetailedListReceived later reads
 * those markers to trigger the compose panel or the strengthen effect once, then zeroes them. The
 * message handlers merge incoming beans into the lists, recompute each entry's sortValue and
 * re-sort the heroes. They then notify UIHeroPanel and UIHeroInfoPanel only when those instances
 * exist.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 武将数据中心
/// </summary>
public static class HeroDataCenter
{
    // 帮助信息数据
    static private List<HeroHelpInfo> heroHelpList = new List<HeroHelpInfo>();
    //武将信息数据
    static private List<HeroData> heroDataList = new List<HeroData>();
    // 武将碎片数据
    static private List<HeroDebrisData> heroDebrisDataList = new List<HeroDebrisData>();
    // 玩家是否在操作
    public static bool isPlayerStrenthedHero = false;
	/// <summary>
	/// Set by CompoundHero to debrisId / 100 and compared against the heroId of each newly added
	/// hero in OnHeroDetailedListReceived; it is zeroed on the first match so the compose panel
	/// opens once.
	/// </summary>
	public static int compoundedHeroId = 0; 
    /// <summary>
    /// This class only ever assigns 0 here; a nonzero value set by callers makes the next detailed
    /// update for that heroId call OnHeroEquipmentChanged with the old and new beans, then zeroes
    /// the value.
    /// </summary>
    public static int equipmentChangedHeroId = 0;
    /// <summary>
    /// 重新打开界面事件
    /// </summary>
    public static void OnPanelOpened()
    {
        // Drops any pending marker from an earlier request so a reopened panel does not play a
        // stale effect or open the compose panel.
        compoundedHeroId = 0;
        isPlayerStrenthedHero = false;
        equipmentChangedHeroId = 0;
    }

    /// <summary>
    /// 镶嵌碎片
    /// </summary>
    public static void CompoundHero(int debrisId, long debrisKey)
    {
        // Integer division maps a fragment id to the hero id it is compared against, e.g. 123401 /
        // 100 = 1234; JudgeHeroDebrisCouldCompound uses the same convention.
        HeronewCGMessage.CG_Compose_HeroInfo(debrisKey, true);
        compoundedHeroId = debrisId / 100;
    }

    /// <summary>
    /// 英雄升星
    /// </summary>
    public static void AddVanceHero(long id)
    {
		// No marker is set here; a star-up is detected later because the incoming traitLv differs
		// from the stored one.
		HeronewCGMessage.CG_UpTrait_HeroInfo(id, true);
    }

    /// <summary>
    /// 英雄喂药
    /// </summary>
    /// <param name="expItemList">LevelUpDrug packet list.  List&lt;LevelUpItemBean&gt;</param>
    public static void EatDrug(long key, List<LevelUpItemBean> expItemList)
    {
		HeronewCGMessage.CG_LevelUp_HeroInfo(key, expItemList, true);
        // The flag is read and cleared by the next OnHeroDetailedListReceived, which plays the
        // strengthen effect exactly once.
        isPlayerStrenthedHero = true;
    }

    /// <summary>
    /// 一键上装
    /// </summary>
    public static void OnKeyPutOn(long key)
    {
		// Only forwards the hero key; any resulting equipment change is handled by the
		// detailed-list handler via equipmentChangedHeroId.
		EquipCGMessage.CG_QuickDress_Equip(key, true);
    }

    /// <summary>
    /// 武将详细信息刷新
    /// </summary>
    public static void OnHeroDetailedListReceived(GC_HeroDetailedList_Show_Msg msg)
    {
        // The flag is consumed before the merge, so the effect fires once for the next list,
        // whether or not that list contains the fed hero.
        if (isPlayerStrenthedHero)
        {
            // 操作导致show消息，播放强化成功动画和音效
            HeroStrengthed();
            isPlayerStrenthedHero = false;
        }
        // Declared outside the loop so that, after the inner for ends, i < Count means a key
        // matched and broke out, and i == Count means the hero is new.
        int i = 0;
        // Only heroes first added by this message are collected here and handed to
        // RedPointManager.
        List<HeroData> heroDataAddedList = new List<HeroData>(); // 紫色武将处理

        foreach (HeroAttributeBean heroDetailData in msg.showHeroDetailedList)
        {
            HeroTemplateVO heroTmpl = StaticDataCenter.GetHeroTemplate(heroDetailData.heroId);
            // An entry whose template is missing is skipped completely: it is neither updated nor
            // added.
            if (heroTmpl == null)
            {
                continue;
            }
            // 已有武将信息，更新武将信息
            for (i = 0; i < heroDataList.Count; ++i)
            {
                HeroData data = heroDataList[i];
                if (data.heroServerData.key == heroDetailData.key)
                {
                    if (data.heroServerData.lv < heroDetailData.lv)
                    {
                        // 武将升级了
                        HeroLevelUped(data.heroServerData, heroDetailData);
                    }
                    if (data.heroServerData.traitLv != heroDetailData.traitLv)
                    {
                        HeroStarUped(data.heroServerData, heroDetailData);
                    }
                    // The same key can arrive with a different heroId; swapping the template keeps
                    // the sort value and later template checks consistent with the new id.
                    if (data.heroServerData.heroId != heroDetailData.heroId)
                    {
                        data.heroTmpl = heroTmpl;
                    }
                    if (heroDetailData.heroId == equipmentChangedHeroId)
                    {
                        equipmentChangedHeroId = 0;
                        OnHeroEquipmentChanged(data.heroServerData, heroDetailData);
                    }
                    // The stored bean is replaced by the incoming one, and the sort value is
                    // recomputed from it immediately after.
                    data.heroServerData = heroDetailData;
                    CalculateHeroSortValue(data);
                    break;
                }
            }
            // 没有武将信息，添加武将
            if (i >= heroDataList.Count)
            {
                HeroData data = new HeroData();
                data.heroServerData = heroDetailData;
                data.heroTmpl = heroTmpl;
                CalculateHeroSortValue(data);
                heroDataList.Add(data);
                heroDataAddedList.Add(data);
                if (data.heroTmpl == null)
                {
                    UnityEngine.Debug.LogError(string.Format("hero template id = {0} could not found", heroDetailData.heroId));
                }
                // Example: after CompoundHero with debrisId 123401, the first newly added hero
                // with heroId 1234 opens the compose panel.
                if (heroDetailData.heroId == compoundedHeroId)
                {
                    compoundedHeroId = 0;
                    OnHeroCompouned(heroDetailData);
                }
            }
        }
        // Called even when the added list is empty.
        RedPointManager.GetInstance().HeroHasNewPurple(heroDataAddedList);

        // Sorting happens once, after every bean has been merged, so indexes from
        // GetHeroIndexByHeroId refer to this new order.
        SortHeroList(heroDataList);
		if (UIHeroPanel.instance!=null)
		{
			UIHeroPanel.instance.RefreshHeroList();
        }
		if (UIHeroInfoPanel.instance!=null)
		{
			UIHeroInfoPanel.instance.OnHeroDataUpdated();
		}
    }
	
    /// <summary>
    /// 武将分解
    /// </summary>
    public static void OnHeroDecomposeListReceived(GC_HeroDecomposeList_Msg msg)
    {
        // Each decomposed key removes the first stored hero with that key; keys that are not
        // stored are ignored, and the break follows RemoveAt so index shifting does not matter.
        int i = 0;
        foreach (HeroDecompose heroDecomposeData in msg.heroDecomposeList)
        {
            for (i = 0; i < heroDataList.Count; ++i)
            {
                HeroData data = heroDataList[i];
                if (data.heroServerData.key == heroDecomposeData.key)
                {
                    heroDataList.RemoveAt(i);
                    break;
                }
            }
        }
        // Owning a hero blocks compounding its fragments, so every fragment's couldCompound and
        // sortValue are refreshed after removal; the fragment list itself is not re-sorted here.
        RecalculateDebrisSortValue();
        if (UIHeroPanel.instance != null)
        {
            UIHeroPanel.instance.RefreshHeroList();
        }
        if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.OnHeroDataUpdated();
        }
    }

    /// <summary>
    /// 武将碎片刷新
    /// </summary>
    public static void OnHeroDebrisListReceived(List<HeroFragmentMsgBean> beanList)
    {
        // The message replaces the whole fragment list; an empty beanList leaves it empty.
        heroDebrisDataList.Clear();
        foreach(HeroFragmentMsgBean bean in beanList)
        {
            HeroDebrisData data = new HeroDebrisData();
            data.heroDebrisServerData = bean;
            data.heroDebrisTmpl = StaticDataCenter.GetHeroFragmentTemplate(bean.heroFragmentId);
            heroDebrisDataList.Add(data);
            // JudgeHeroDebrisCouldCompound must run before CalculateHeroDebrisSortValue, because
            // the sort value adds a bonus based on couldCompound.
            JudgeHeroDebrisCouldCompound(data);
            CalculateHeroDebrisSortValue(data);
            if (data.heroDebrisTmpl == null)
            {
                UnityEngine.Debug.LogError(string.Format("hero debris template id = {0} could not found", bean.heroFragmentId));
            }
        }
        if (UIHeroPanel.instance != null)
        {
            UIHeroPanel.instance.RefreshDebrisList();
        }
    }

    /// <summary>
    /// 武将技能信息刷新
    /// </summary>
    public static void OnHeroSkillDataReceived(GC_HeroSkill_Show_Msg bean)
    {
        // Only the first hero with the key gets the new skill list reference; an unknown key
        // changes nothing, but the info panel is still notified.
        for (int i = 0; i < heroDataList.Count; ++i)
        {
            if (heroDataList[i].heroServerData.key == bean.heroKey)
            {
                heroDataList[i].heroServerData.heroSkillList = bean.heroSkillList;
                break;
            }
        }
        if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.OnHeroDataUpdated();
        }
    }

    /// <summary>
    /// 英雄碎片发生变化
    /// </summary>
    public static void OnUpdateDebrisList(GC_Update_HeroFragment_Info_Msg msg)
    {
        // statusType 0 removes by heroFragmentId, 1 appends a new entry, and 2 updates the count
        // of the entry whose key matches; any other value is ignored.
        foreach (HeroFragmentMsgBean bean in msg.updateHeroFragmentList)
        {
            HeroDebrisData data = null;
            if (bean.statusType == 0)
            {
                // 移除碎片数据
                RemoveHeroDebris(bean.heroFragmentId);
            }
            else if (bean.statusType == 1)
            {
                // 添加碎片数据
                HeroDebrisData debrisData = new HeroDebrisData();
                debrisData.heroDebrisServerData = bean;
                debrisData.heroDebrisTmpl = StaticDataCenter.GetHeroFragmentTemplate(bean.heroFragmentId);
                // Appended without checking for an existing entry with the same id.
                heroDebrisDataList.Add(debrisData);
                JudgeHeroDebrisCouldCompound(debrisData);
                CalculateHeroDebrisSortValue(debrisData);
                if (debrisData.heroDebrisTmpl == null)
                {
                    UnityEngine.Debug.LogError(string.Format("hero debris template id = {0} could not found", bean.heroFragmentId));
                }
            }
            else if (bean.statusType == 2)
            {
                // 更新碎片数量
                for (int i = 0; i < heroDebrisDataList.Count; ++i)
                {
                    data = heroDebrisDataList[i];
                    if (data.heroDebrisServerData.key == bean.key)
                    {
                        // Only count changes; the compound flag and then the sort value are
                        // recomputed in that order.
                        data.heroDebrisServerData.count = bean.count;
                        JudgeHeroDebrisCouldCompound(data);
                        CalculateHeroDebrisSortValue(data);
                        break;
                    }
                }
            }
        }
        if (UIHeroPanel.instance != null)
        {
            UIHeroPanel.instance.RefreshDebrisList();
        }
    }
    /// <summary>
    /// Removes only the first entry with the given fragment id.
    /// </summary>
    private static void RemoveHeroDebris(int debrisID)
    {
        for (int i = 0; i < heroDebrisDataList.Count; ++i)
        {
            if (heroDebrisDataList[i].heroDebrisServerData.heroFragmentId == debrisID)
            {
                heroDebrisDataList.RemoveAt(i);
                break;
            }
        }
    }
    
    /// <summary>
    /// 武将缘分发生变化, 针对更新
    /// </summary>
    public static void OnHeroFateDataReceived(GC_Update_HeroFate_Info_Msg msg)
    {
        foreach (HeroFateMsgBean bean in msg.updateHeroFateList)
        {
            StoryTemplateVO storyTmpl = StoryTemplateVODataCenter.GetTemplateVO(bean.fateId);
            HeroData data = GetHeroDataByHeroKey(bean.key);
            // A fate with no story template, a hero that is not held, or a hero without a template
            // produces no popup.
            if (storyTmpl != null && data != null && data.heroTmpl != null)
            {
                // Outside the city, fate updates are received silently.
                if (Main.IsInCity())
                {
                    string str_hero = StormLocalization.Get(data.heroTmpl.nameType);
                    string str_id = StormLocalization.Get(storyTmpl.storyNameID);
                    // The localized format gets the hero name as {0} and the story name as {1}.
                    string msgStr = string.Format(StormLocalization.Get("Id_General_GotFate"), str_hero, str_id);
                    UIPopTipsManager.PopText(msgStr, true, "00bb00");
                }
            }
        }
    }

    /// <summary>
    /// 武将升级
    /// </summary>
    public static void HeroLevelUped(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.OnHeroLevelUp(oldData, newData);
        }
    }

    /// <summary>
    /// 武将升阶
    /// </summary>
    public static void HeroStarUped(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.HeroStarUped(oldData, newData);
        }
    }

    /// <summary>
    /// 武将强化
    /// </summary>
    public static void HeroStrengthed()
    {
        if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.OnHeroStrengthed();
        }
    }

    /// <summary>
    /// 武将碎片镶嵌
    /// </summary>
    public static void OnHeroCompouned(HeroAttributeBean bean)
    {
        // Builds a standalone HeroData that is not put into heroDataList; it exists only so the
        // compose panel can display the new hero.
        HeroData data = new HeroData();
        data.heroServerData = bean;
        data.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(bean.heroId);
        UIHeroComposePanel panel = UIPanelManagerMainCity.GetInstance().OpenPanel("HeroComposeUIPanel") as UIHeroComposePanel;
        panel.ShowHero(data);
    }

    /// <summary>
    /// 英雄装备发生变化
    /// </summary>
    public static void OnHeroEquipmentChanged(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.OnEquipmentChanged(oldData, newData);
        }
    }

    /// <summary>
    /// 设置好友信息列表（在战场最高级）
    /// </summary>
    public static void SetHeroHelpListInWarhighest(List<HeroAttributeBean> list)
    {
        // A null list empties the current help list in place; otherwise a new list replaces the
        // reference, so lists returned earlier by GetHeroHelpList keep their old content.
        if (list == null)
        {
            heroHelpList.Clear();
            return;
        }

        List<HeroHelpInfo> dataList = new List<HeroHelpInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            HeroHelpInfo info = new HeroHelpInfo();
            // rolekey is taken from the bean's key.
            info.rolekey = list[i].key;
            info.heroDetailed = list[i];
            dataList.Add(info);
        }
        heroHelpList = dataList;
    }

    /// <summary>
    /// 设置好友信息列表
    /// </summary>
    public static void SetHeroHelpList(List<HeroHelpInfo> list)
    {
        if (list == null)
        {
            heroHelpList.Clear();
        }
        else
        {
            // The caller's list itself is stored, so later changes the caller makes to it show up
            // here.
            heroHelpList = list;
        }
    }

    /// <summary>
    /// 得到帮助信息列表
    /// </summary>
    public static List<HeroHelpInfo> GetHeroHelpList()
    {
        // Returns the live list, not a copy.
        return heroHelpList;
    }

    /// <summary>
    /// 通过heroID 取得heroHelpInfo
    /// </summary>
    public static HeroHelpInfo GetHeroHelpInfoByHeroId(int heroId)
    {
        // Returns the first entry whose detailed heroId matches, or null.
        foreach (HeroHelpInfo info in heroHelpList)
        {
            if (info.heroDetailed.heroId == heroId)
            {
                return info;
            }
        }
        return null;
    }


    /// <summary>
    /// 得到武将列表数据
    /// </summary>
    public static List<HeroData> GetHeroData()
    {
        // Returns the live list in the order set by the last SortHeroList call.
        return heroDataList;
    }

    /// <summary>
    /// 得到武将列表数据数量
    /// </summary>
    public static int GetHeroDataCount()
    {
        return heroDataList.Count;
    }

    /// <summary>
    /// 通过下标得到武将数据
    /// </summary>
    public static HeroData GetHeroDataByIndex(int index)
    {
        // An out-of-range index yields null instead of throwing.
        if (index < 0 || index >= heroDataList.Count)
        {
            return null;
        }
        return heroDataList[index];
    }

    /// <summary>
    /// 得到武将碎片列表数据
    /// </summary>
    public static HeroDebrisData GetHeroDebrisDataByIndex(int index)
    {
        if (index < 0 || index >= heroDebrisDataList.Count)
        {
            return null;
        }
        return heroDebrisDataList[index];
    }

    /// <summary>
    /// Returns the key of the first held hero with this heroId, or 0L when none;
    /// GetEquipmentsFatedHeros treats 0 as not owned.
    /// </summary>
    public static long IsHeroOwned_HeroID(int heroID)
    {
        foreach (HeroData data in heroDataList)
        {
            if (data.heroServerData.heroId == heroID)
            {
                return data.heroServerData.key;
            }
        }
        return 0L;
    }

    /// <summary>
    /// Matches on the template's baseheroID, not on the hero's own heroId.
    /// </summary>
    public static bool IsBaseHeroOwned_HeroID(int heroID)
    {
        if (heroDataList != null)
        {
            foreach (HeroData data in heroDataList)
            {
                if (data.heroTmpl.baseheroID == heroID)
                {
                    return true;
                }
            }
        }
        return false;
    }

    // 判断轮回武将是否拥有, 其实也正常武将
    public static bool IsHeroOwned_Reincarnation(int heroID)
    {
        // A hero counts as owned if any held hero's heroId appears in the reincarnation chain of
        // heroID; an unknown template gives false.
        List<int> list = GetReincarnationList(heroID);
        if (list == null)
        {
            return false;
        }
        foreach (HeroData data in heroDataList)
        {
            // 判断为轮回武将或者自己
            int tmp = data.heroServerData.heroId;
            if (list.Contains(tmp))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds the reincarnation chain for heroID. With baseheroID &gt; 0 it starts at the base and
    /// follows reincarnationhero until 0 or a missing template, otherwise the list is just heroID.
    /// Example: base 1001 → reincarnationhero 2001 → 0 gives [1001, 2001] for either id.
    /// </summary>
    public static List<int> GetReincarnationList(int heroID)
    {
        HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(heroID);
        if (heroTmpl == null)
        {
            return null;
        }
        // 轮回武将只有一次, 轮找到base, 其他几次判断reincarnationhero
        List<int> list = new List<int>();
        // 寻找reincarnation
        int tmpID = 0;
        if (heroTmpl.baseheroID > 0)
        {
            tmpID = heroTmpl.baseheroID;
            while(tmpID > 0)
            {
                list.Add(tmpID);
                heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(tmpID);
                if (heroTmpl == null)
                {
                    break;
                }
                tmpID = heroTmpl.reincarnationhero;
            }
        }
        else
        {
            list.Add(heroID);
        }
        return list;
    }

    /// <summary>
    /// 得到武将列表数据，通过heroId
    /// </summary>
    public static HeroData GetHeroDataByHeroId(int heroId)
    {
        // Several held heroes can share a heroId; only the first one in current list order is
        // returned.
        foreach (HeroData data in heroDataList)
        {
            if (data.heroServerData.heroId == heroId)
            {
                return data;
            }
        }
        return null;
    }
    
    public static HeroData GetHeroDataByHeroKey(long heroKey)
    {
        foreach (HeroData data in heroDataList)
        {
            if (data.heroServerData.key == heroKey)
            {
                return data;
            }
        }
        return null;
    }
    
    /// <summary>
    /// 得到武将列表数据，通过heroId
    /// </summary>
    public static int GetHeroIndexByHeroId(int heroId)
    {
        // The index is valid only until the next sort of heroDataList; -1 means not found.
        for (int i = 0; i < heroDataList.Count; i++)
        {
            HeroData data = heroDataList[i];
            if (data.heroServerData.heroId == heroId)
            {
                return i;
            }
        }
        return -1;
    }

    // 得到pvp阵型内的武将数据
    public static List<HeroData> GetPvPHeroData()
    {
        // A new list is built on each call, filtered by ArenaDataCenter.IsOnPvPFormation.
        List<HeroData> arrDatas = new List<HeroData>();
        foreach (HeroData data in heroDataList)
        {
            if (ArenaDataCenter.IsOnPvPFormation(data))
            {
                arrDatas.Add(data);
            }
        }

        return arrDatas;
    }

    /// <summary>
    /// 得到武将碎片列表数据
    /// </summary>
    public static List<HeroDebrisData> GetHeroDebrisData()
    {
        return heroDebrisDataList;
    }

    /// <summary>
    /// 得到武将碎片列表数据数据量
    /// </summary>
    public static int GetHeroDebrisDataCount()
    {
        return heroDebrisDataList.Count;
    }

    /// <summary>
    /// 得到碎片数量
    /// </summary>
    public static int GetHeroDebrisCountByID(int id)
    {
        // Returns the count of the first fragment with this id, or 0 when none is held.
        foreach (HeroDebrisData data in heroDebrisDataList)
        {
            if (data.heroDebrisServerData.heroFragmentId == id)
            {
                return data.heroDebrisServerData.count;
            }
        }
        return 0;
    }

    /// <summary>
    /// Index of the first compoundable fragment in current list order, or -1.
    /// </summary>
    public static int GetFisrtCompoundableFramentIndex()
    {
        for (int index = 0; index < heroDebrisDataList.Count; index++)
        {
            if (heroDebrisDataList[index].couldCompound)
            {
                return index;
            }
        }
        return -1;
    }

     /*********************************排序相关START*********************************/
   
    /// <summary>
    /// 武将列表排序
    /// 紫色 + 可轮回 > 星级品质 > 战斗力
    /// </summary>
    public static void SortHeroList(List<HeroData> dataList)
    {
        // The parameter is not used; heroDataList is always the list sorted, in descending
        // sortValue.
        heroDataList.Sort(HeroSortFunc);
    }

    /// <summary>
    /// 武将碎片列表排序
    /// </summary>
    public static void SortHeroDebrisList()
    {
        heroDebrisDataList.Sort(HeroDebrisSortFunc);
    }

    /// <summary>
    /// 更新所有碎片是否能镶嵌的判断
    /// </summary>
    public static void RecalculateDebrisSortValue()
    {
        // Refreshes flags and values only; callers must call SortHeroDebrisList for the order to
        // follow.
        foreach (HeroDebrisData data in heroDebrisDataList)
        {
            JudgeHeroDebrisCouldCompound(data);
            CalculateHeroDebrisSortValue(data);
        }
    }

    public static int SortHeroByPower(HeroData heroA, HeroData heroB)
    {
        // Comparing B to A gives descending fight power.
        return (heroB.heroServerData.fightPower).CompareTo(heroA.heroServerData.fightPower);
    }
    /// <summary>
    /// 战斗力排序功能函数
    /// </summary>
    private static int HeroSortFunc(HeroData heroA, HeroData heroB)
    {
        // Descending by sortValue; List.Sort is unstable, so entries with equal values may swap
        // between sorts.
        return heroB.sortValue.CompareTo(heroA.sortValue);
    }

    /// <summary>
    /// 碎片排序功能函数
    /// </summary>
    private static int HeroDebrisSortFunc(HeroDebrisData debrisA, HeroDebrisData debrisB)
    {
        return debrisB.sortValue.CompareTo(debrisA.sortValue);
    }

    /// <summary>
    /// Leaves sortValue unchanged when the template is missing.
    /// </summary>
    private static void CalculateHeroSortValue(HeroData data)
    {
        if (data.heroTmpl != null)
        {
            // The long literal promotes grade, so there is no int overflow. Grade weighs 10^10 and
            // the reincarnation bonus 10^9, so both outrank fightPower while it stays below 10^9.
            // Example: grade 4 reincarnating at 50000 power gives 41,000,050,000, above grade 4
            // non-reincarnating at 900,000,000 (40,900,000,000).
            data.sortValue = data.heroTmpl.grade * 10000000000 + data.heroServerData.fightPower;
            // 紫色, 可轮回, 拍2紫2蓝
            if (data.heroTmpl.reincarnation != 0 && data.heroTmpl.grade <= 4)
            {
                data.sortValue += 1000000000;
            }
        }
    }

    private static void CalculateHeroDebrisSortValue(HeroDebrisData data)
    {
        if (data.heroDebrisTmpl != null)
        {
            // Grade weighs 10^12, count 10^8 and the fragment id fills the rest. Example: grade 3,
            // count 20, id 123401 → 3,002,000,123,401. The value is rebuilt from scratch on each
            // call, so the bonus below is not stacked for templated fragments.
            data.sortValue = data.heroDebrisTmpl.grade * 1000000000000 + data.heroDebrisServerData.count * 100000000L + data.heroDebrisServerData.heroFragmentId;
        }
        // 是否可以合成
        if (data.couldCompound)
        {
            // Adding 10^13 ranks every compoundable fragment above all others as long as grade
            // stays below 10.
            data.sortValue += 10000000000000;
        }
    }

    private static void JudgeHeroDebrisCouldCompound(HeroDebrisData d)
    {
        // Ownership is checked across the whole reincarnation chain, so holding any form of the
        // hero blocks compounding; the fragment id / 100 convention gives the hero id.
        bool isOwned = IsHeroOwned_Reincarnation(d.heroDebrisServerData.heroFragmentId / 100);
        bool couldCompound = false;
        if (d.heroDebrisTmpl != null)
        {
            // Needs at least synthesis pieces; with no template couldCompound stays false.
            couldCompound = (d.heroDebrisServerData.count >= d.heroDebrisTmpl.synthesis);
        }
        d.couldCompound = !isOwned && couldCompound;
    }

    /*********************************排序相关END*********************************/

    /// <summary>
    /// 开头的title段落的信息不显示内容
    /// </summary>
    public static List<HeroUpgradeInstruction> GetAllSkillText(int heroID, int stratum)
    {
        // Walks from the base template through the reincarnationhero chain, adding one entry per
        // growup template found at id heroID * 100 + stratum. Entries already reached get status 2
        // and no text; later ones get prompt plus risingStar text. Example: current grade 4 at
        // stratum 2 on a limit-5 stage gives 1–2 as 2, 3 as 1 and 4–5 as 0.
        List<HeroUpgradeInstruction> list = new List<HeroUpgradeInstruction>();
        HeroTemplateVO nowVO = StaticDataCenter.GetHeroTemplate(heroID);
        if (nowVO == null)
        {
            UnityEngine.Debug.LogError("hero template id = " + heroID + " is not found");
            return list;
        }
        // 查找base
        HeroTemplateVO baseVO = null;
        if (nowVO.baseheroID != 0)
        {
            // Templates in the chain are looked up through HeroTemplateVODataCenter, while the
            // starting and base templates come from StaticDataCenter.
            baseVO = StaticDataCenter.GetHeroTemplate(nowVO.baseheroID);
        }
        else
        {
            baseVO = nowVO;
        }
        if (baseVO == null)
        {
            UnityEngine.Debug.LogErrorFormat("hero template id = {0} is not found", nowVO.baseheroID);
            return list;
        }
        HeroTemplateVO tmp = baseVO;
        while (tmp != null)
        {
            // tmpGrowLimit 为本段可升阶数
            int tmpGrowLimit = GetGrowupLimit(tmp.grade);
            // A positive reincarnationstar1 caps the stage's strata at reincarnationstar1 - 1,
            // e.g. limit 5 with reincarnationstar1 3 gives 2.
            if (tmp.reincarnationstar1 > 0)
            {
                // 轮回星级1级,前2阶
                if (tmpGrowLimit > tmp.reincarnationstar1 - 1)
                {
                    tmpGrowLimit = tmp.reincarnationstar1 - 1;
                }
            }
            // 初始阶为1
            int startStratum = tmp == baseVO ? 1 : 0;
            int growupID = tmp.heroID * 100;
            
            for (int i = startStratum; i <= tmpGrowLimit; ++i)
            {
                GrowupskillTemplateVO growTmpl = StaticDataCenter.GetGrowupskillTemplateVO(growupID + i);
                if (growTmpl != null)
                {
                    HeroUpgradeInstruction info = new HeroUpgradeInstruction();
                    info.heroTmpl = tmp;
                    info.growupTmpl = growTmpl;
                    // Whether an entry is already reached depends on grade comparison, not on the
                    // stage's position in the chain.
                    if (tmp.grade > nowVO.grade || (tmp.grade == nowVO.grade && i > stratum))
                    {
                        info.text = string.Format("{0}{1}", StormLocalization.Get(growTmpl.prompt), StormLocalization.Get(growTmpl.risingStar));
                        if (nowVO.grade == tmp.grade && i == stratum + 1)
                        {
                            info.status = 1; // 银: 这个状态是可开启状态
                        }
                        // 是轮回武将，判断当前是否低一级的武将并且已到达最高
                        else if (nowVO.grade == tmp.grade + 1 && i == tmpGrowLimit)
                        {
                            info.status = 1;
                        }
                        else
                        {
                            info.status = 0;// 灰
                        }
                    }
                    else
                    {
                        info.status = 2; // 金
                    }
                    list.Add(info);
                }
            }
            if (tmp.reincarnationhero > 0)
            {
                tmp = HeroTemplateVODataCenter.GetTemplateVO(tmp.reincarnationhero);
            }
            else
            {
                tmp = null;
            }
        }
        return list;
    }

    /// <summary>
    /// 根据武将id找技能，200级100阶以下的武将技能index
    /// </summary>
    public static int GetOpenStratum(int heroID, int skillOrder)
    {
        string strOrder = skillOrder.ToString();
        int headID = heroID * 100;
        int i = 0;
        // The thousands digit of heroID picks the starting stratum: 10502 gives (10502 / 1000) %
        // 10 = 0, so the search starts at 1, while 12502 gives 2 and starts at 0.
        if (((heroID / 1000) % 10) == 0)
        {
            i = 1;
        }
        // Strata up to 5 are searched; 99 is returned when none opens the skill.
        for (; i < 6; ++i)
        {
            GrowupskillTemplateVO growTmplTmp = StaticDataCenter.GetGrowupskillTemplateVO(headID + i);
            // skillOpen is tested with string Contains against the decimal text of skillOrder, and
            // the returned template's ID must equal the requested id.
            if (growTmplTmp != null && growTmplTmp.ID == headID + i && growTmplTmp.skillOpen.Contains(strOrder))
            {
                return i;
            }
        }
        return 99;
    }


    public static int GetUpgradeStratum(int heroID, int heroStratum, int skillOrder)
    {
        return 0;
    }

    /// <summary>
    /// 通过index得到武将技能
    /// </summary>
    public static HeroSkill GetSkillDataInHeroData(HeroData _heroData, int skillID)
    {
        // Each null level (hero, server data, skill list) returns null instead of throwing;
        // otherwise the first skill with a matching skillId is returned.
        if (_heroData == null)
        {
            return null;
        }
        if (_heroData.heroServerData == null)
        {
            return null;
        }
        if (_heroData.heroServerData.heroSkillList == null)
        {
            return null;
        }
        foreach (HeroSkill skillBean in _heroData.heroServerData.heroSkillList)
        {
            if (skillBean.skillId == skillID)
            {
                return skillBean;
            }
        }
        return null;
    }

    /// <summary>
    /// 得到升阶上限
    /// </summary>
    public static int GetGrowupLimit(int grade)
    {
        // Grade 1 gives 0, grades 2 and 3 read their limits from the const template, and every
        // other grade, including 0 or negative, gets 5.
        if (grade == 1)
        {
            // 白色不存在升阶，强化逻辑不一样
            return 0;
        }
        if (grade == 2)
        {
            return StaticDataCenter.GetConstVO().greenHeroGrowUp;
        }
        if (grade == 3)
        {
            return StaticDataCenter.GetConstVO().blueHeroGrowUp;
        }
        return 5;
    }

    /// <summary>
    /// 武将是否可升阶
    /// </summary>
    public static bool CouldUpgrade(HeroData heroData)
    {
        HeroTemplateVO heroTmpl = heroData.heroTmpl;
        if (heroTmpl == null)
        {
            return false;
        }
        // Templates of grade 2 or lower never qualify.
        if (heroData.heroTmpl.grade <= 2)
        {
            // 蓝色及以下武将不可升阶
            return false;
        }
        // tmpGrowLimit 为本段可升阶数
        int tmpGrowLimit = GetGrowupLimit(heroTmpl.grade);
        if (heroTmpl.reincarnationstar1 > 0)
        {
            // 轮回星级1级,前2阶
            if (tmpGrowLimit > heroTmpl.reincarnationstar1 - 1)
            {
                tmpGrowLimit = heroTmpl.reincarnationstar1 - 1;
            }
        }
        int traitLv = (int)heroData.heroServerData.traitLv;
        // A non-reincarnating hero at or past its capped limit cannot go further.
        if (heroTmpl.reincarnation == 0 && traitLv >= tmpGrowLimit)
        {
            // 已达阶数上限并且无法轮回
            return false;
        }
        // 获取需要条件判断
        int tmpID = 0;
        // Below the limit the next stratum's growup id is used, e.g. heroID 3005 at traitLv 2 →
        // 300503. At the limit a reincarnating hero uses the next form's stratum-0 id; any other
        // reincarnation value leaves tmpID at 0.
        if (heroData.heroServerData.traitLv < tmpGrowLimit)
        {
            // 未达阶数上限
            tmpID = heroTmpl.heroID * 100 + traitLv + 1;
        }
        else if (heroTmpl.reincarnation == 1)
        {
            // 轮回武将的升阶条件
            tmpID = heroData.heroTmpl.reincarnationhero * 100;
        }
        // This lookup goes through GrowupskillTemplateVODataCenter, unlike the StaticDataCenter
        // lookups in GetAllSkillText and GetOpenStratum.
        GrowupskillTemplateVO growTmpl = GrowupskillTemplateVODataCenter.GetTemplateVO(tmpID);
        if (growTmpl == null)
        {
            return false;
        }
        if (growTmpl.level > heroData.heroServerData.lv)
        {
            // 等级不足
            return false;
        }
        // 顺序判断1-5号物品
        CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(growTmpl.materialType1, growTmpl.materialID1);
        if (bundle.ownCount < growTmpl.material1)
        {
            return false;
        }
        bundle = MaterialOriginPanel.GetCommonItemInfo(growTmpl.materialType2, growTmpl.materialID2);
        if (bundle.ownCount < growTmpl.material2)
        {
            return false;
        }
        bundle = MaterialOriginPanel.GetCommonItemInfo(growTmpl.materialType3, growTmpl.materialID3);
        if (bundle.ownCount < growTmpl.material3)
        {
            return false;
        }
        bundle = MaterialOriginPanel.GetCommonItemInfo(growTmpl.materialType4, growTmpl.materialID4);
        if (bundle.ownCount < growTmpl.material4)
        {
            return false;
        }
        bundle = MaterialOriginPanel.GetCommonItemInfo(growTmpl.materialType5, growTmpl.materialID5);
        if (bundle.ownCount < growTmpl.material5)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 武将是否有过经验、等级、阶级、星级（升级或进阶相关操作）的变动
    /// </summary>
    public static bool IsHeroTrained(this HeroData heroData)
    {
        // An extension method: the hero counts as trained when lv > 1, traitLv > 0 or exp > 0;
        // missing server data counts as untrained.
        if (heroData.heroServerData != null)
        {
            if (heroData.heroServerData.lv > 1 || heroData.heroServerData.traitLv > 0 || heroData.heroServerData.exp > 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    public static void Clear()
    {
        // New lists replace the old ones, so references handed out earlier keep their contents.
        // The help list, equipmentChangedHeroId and the equipment fate cache are not reset here.
        heroDataList = new List<HeroData>();
        heroDebrisDataList = new List<HeroDebrisData>();
        isPlayerStrenthedHero = false;
        compoundedHeroId = 0;
    }

    /// <summary>
    /// 获取缘分属性名称
    /// </summary>
    /// <param name="att">缘分属性</param>
    /// <returns>属性名</returns>
    public static string GetFateAttributeName(EmFateAttributes att)
    {
        // Maps each fate attribute to its localized label; any unmapped value yields an empty
        // string.
        switch (att)
        {
            case EmFateAttributes.Attack:
                return StormLocalization.Get("Id_General_Attack2");
            case EmFateAttributes.Defense:
                return StormLocalization.Get("Id_General_Defense2");
            case EmFateAttributes.HP:
                return StormLocalization.Get("Id_General_Hp3");
            case EmFateAttributes.Critical:
                return StormLocalization.Get("Id_General_Critical2");
            case EmFateAttributes.Tenacity:
                return StormLocalization.Get("Id_General_Tinacity2");
            case EmFateAttributes.Dodge:
                return StormLocalization.Get("Id_General_Dodge2");
            case EmFateAttributes.HitRate:
                return StormLocalization.Get("Id_General_HitRate2");
            case EmFateAttributes.Parry:
                return StormLocalization.Get("Id_General_Parry2");
            case EmFateAttributes.Storm:
                return StormLocalization.Get("Id_General_Storm2");
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 获取武将的缘分数据列表
    /// </summary>    
    public static void GetFateDatList(List<FateItemData> list, HeroData heroData)
    {
        // The caller's list is cleared and refilled in place.
        list.Clear();

        if (heroData.heroTmpl == null)
        {
            return;
        }

        string storyStr = heroData.heroTmpl.storyID;
        string[] storyStrs = null;
        // Fates already obtained are matched as strings against the comma-separated finishFateIds.
        string[] hasGotStrs = heroData.heroServerData.finishFateIds.Split(',');

        int ItemNum = 0;

        // An empty storyID or "0" means the hero has no fates, so the list stays empty.
        if (storyStr != string.Empty && storyStr != "0")
        {
            storyStrs = storyStr.Split('|');
            ItemNum = storyStrs.Length;
        }

        for (int i = 0; i < ItemNum; ++i)
        {
            string id = storyStrs[i];
            FateItemData data = new FateItemData();
            // A non-numeric entry makes Convert.ToInt32 throw.
            data.id = Convert.ToInt32(id);
            data.hasGot = HasGotAFate(id, hasGotStrs);
            data.fateTmpl = StoryTemplateVODataCenter.GetTemplateVO(data.id);

            list.Add(data);
        }
    }
    /// <summary>
    /// 检测缘分ID是否已经被获得
    /// </summary>
    public static bool HasGotAFate(string fateId, string[] fateIdList)
    {
        foreach (string id in fateIdList)
        {
            // An exact string comparison, so padded or differently formatted ids do not match.
            if (id.Equals(fateId))
            {
                return true;
            }
        }
        return false;
    }
    /**
     * 武将和装备ID检测是否满足缘分
     * @return true满足缘分
     **/
    public static bool IsEquimentHasFateWithHero(int heroID, int equipmentID)
    {
        // Non-positive equipment ids never match.
        if (equipmentID <= 0)
            return false;

        HeroTemplateVO heroTemp = HeroTemplateVODataCenter.GetTemplateVO(heroID);
        if (heroTemp == null) return false;
        //是否有缘分
        string[] fateList = heroTemp.storyID.Split('|');
        for (int idx = 0; idx < fateList.Length; idx++)
        {
            int id = 0;
            // A failed parse leaves id at 0, and that entry is skipped.
            int.TryParse(fateList[idx], out id);
            if (id > 0)
            {
                StoryTemplateVO storyVO = StoryTemplateVODataCenter.GetTemplateVO(id);
                // Only equipID1 of each story is compared.
                if (storyVO.equipID1 == equipmentID)
                {
                    return true;
                }
            }
        }//end for idx(fateList)
        return false;
    }
    /// <summary>
    /// Lazily built cache mapping equipID1 to its stories in template-array order; it is built once
    /// and kept for the rest of the session.
    /// </summary>
    private static Dictionary<int, List<StoryTemplateVO>> equipmentFateDict = null;
    private static void InitEquipmentFateDict()
    {
        // Once built, the cache is never rebuilt, so later template changes are not reflected.
        if (equipmentFateDict != null)
        {
            return;
        }
        equipmentFateDict = new Dictionary<int, List<StoryTemplateVO>>();

        StoryTemplateVO[] dataArray = StoryTemplateVODataCenter.instance.array;
        List<StoryTemplateVO> list = null;
        for (int i = 0; i < dataArray.Length; ++i)
        {
            StoryTemplateVO storyVO = dataArray[i];
            if (storyVO.equipID1 <= 0)
            {
                continue;
            }
            // Stories sharing an equipment id are appended to one list; the first one creates the
            // list.
            if (equipmentFateDict.TryGetValue(storyVO.equipID1,out list) == true)
            {
                list.Add(storyVO);
                continue;
            }
            list = new List<StoryTemplateVO>();
            list.Add(storyVO);
            equipmentFateDict.Add(storyVO.equipID1, list);
        }
    }
    /// <summary>
    /// For each story tied to the equipment, reports the first hero listed in heroID1 that the
    /// player holds, with its key. If none is held, the first listed id is reported as not owned.
    /// An equipment with no story gives an empty list.
    /// </summary>
    public static List<EuipmentsFatedHeroData> GetEquipmentsFatedHeros(int equipmentID)
    {        
        InitEquipmentFateDict();
        List<EuipmentsFatedHeroData> list = new List<EuipmentsFatedHeroData>(10);

        List<StoryTemplateVO> fateList = null;
        if (equipmentFateDict.TryGetValue(equipmentID, out fateList) == false)
        {
            return list;
        }

        for (int i = 0; i < fateList.Count; ++i)
        {
            StoryTemplateVO fateVO = fateList[i];            
            EuipmentsFatedHeroData itemData = new EuipmentsFatedHeroData();
            List<int> heroIDList = MUtils.GetIntArrayInString(fateVO.heroID1, '|');
            bool found = false;
            for (int j = 0; j < heroIDList.Count; ++j)
            {
                int heroID = heroIDList[j];
                long heroKey = IsHeroOwned_HeroID(heroID);
                if (heroKey != 0l)
                {
                    itemData.heroID = heroID;
                    itemData.isOwned = true;
                    itemData.heroKey = heroKey;
                    found = true;
                    break;
                }
            }
            if (found == false)
            {
                itemData.heroID = heroIDList[0];
                itemData.isOwned = false;
                itemData.heroKey = 0;
            }
            
            list.Add(itemData);
        }

        return list;
    }

    /// <summary>
    /// Collects the hero ids listed in heroID1 to heroID5 of every story named in the hero's
    /// storyID. Duplicates are kept, stories without a template are skipped, and an unknown hero
    /// gives an empty list.
    /// </summary>
    public static List<int> GetHeroStoryList(int heroID)
    {
        HeroTemplateVO heroVO = HeroTemplateVODataCenter.GetTemplateVO(heroID);
        List<int> storyIDList = new List<int>();
        if (heroVO == null)
        {
            return storyIDList;
        }
        string str = heroVO.storyID;
        List<int> idList = MUtils.SplitToIntList(str, '|');
        foreach( int id in idList)
        {
            StoryTemplateVO storyVO = StoryTemplateVODataCenter.GetTemplateVO(id);
            if (storyVO != null)
            {
                List<int> heroIDList = MUtils.SplitToIntList(storyVO.heroID1, '|');
                storyIDList.AddRange(heroIDList);

                heroIDList = MUtils.SplitToIntList(storyVO.heroID2, '|');
                storyIDList.AddRange(heroIDList);

                heroIDList = MUtils.SplitToIntList(storyVO.heroID3, '|');
                storyIDList.AddRange(heroIDList);

                heroIDList = MUtils.SplitToIntList(storyVO.heroID4, '|');
                storyIDList.AddRange(heroIDList);

                heroIDList = MUtils.SplitToIntList(storyVO.heroID5, '|');
                storyIDList.AddRange(heroIDList);
            }
        }
        return storyIDList;
    }
}
