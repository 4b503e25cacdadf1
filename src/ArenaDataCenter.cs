/*
 * Caches arena data in static fields: the player's own formation and arena entry, a ranked list of
 * opponents, and the formation of the last player viewed. Request methods send client messages,
 * and the matching On...Received handlers store the server's replies and refresh ArenaPanel,
 * ArenaLineUpPanel or UIRoleOwnHeroPanel when those panels have live instances. The opponent list
 * is kept in ascending rank order, because every insertion goes through AddArenaInfo. The player's
 * own entry is built lazily from role data, takes power and rank from server replies, and is also
 * stored in the opponent list. RemoveAllDatas returns the cache to its empty state, so the next
 * request fetches everything again.
 */
using System.Collections.Generic;

/// <summary>
/// 竞技场数据中心
/// </summary>
public class ArenaDataCenter
{
    /// 排名上升人数
    public static int rankUp;
    /// 应战方头像
    public static int pvpEnemyImage;
    /// <summary>
    /// 破纪录奖励
    /// </summary>
    public static GC_Arena_History_Msg breakRecordAward = null;

    /// <summary>
    /// Last message received for another player's lineup; GetOthersFormation hands out only its
    /// arenaInfo.
    /// </summary>
    private static GC_Show_RoleHero_Msg othersFormation;
    /// <summary>
    /// Null means no formation reply has arrived yet; RequestArenaEmbattle only sends a request
    /// while it is null.
    /// </summary>
    private static List<ArenaEmbattleInfo> myFormation;
    private static ArenaInfo myArenaInfo;
    /// <summary>
    /// Sorted by rank ascending; entries with equal rank keep their arrival order.
    /// </summary>
    public static List<ArenaInfo> arenaInfoList;

    #region 消除全部数据
    /// <summary>
    /// Sets both lists back to null rather than empty, so the next RequestArenaEmbattle sends again
    /// and the next UpdatePlayerList rebuilds the list from scratch; pvpEnemyImage is left as it
    /// is.
    /// </summary>
    public static void RemoveAllDatas()
    {
        breakRecordAward = null;
        rankUp = 0;
        if (myFormation != null)
        {
            myFormation.Clear();
            myFormation = null;
        }
        othersFormation = null;
        if (arenaInfoList != null)
        {
            arenaInfoList.Clear();
            arenaInfoList = null;
        }
        myArenaInfo = null;
    }
    #endregion

    #region 排行榜自己的竞技场信息
    /// <summary>
    /// 是否有数据
    /// </summary>
    /// <returns></returns>
    public static bool HasArenaInfo()
    {
        return myArenaInfo != null;
    }

    /// <summary>
    /// 请求竞技场布阵信息
    /// </summary>
    /// <param name="wait">是否loading等待回复</param>
    public static void RequestArenaEmbattle(bool wait = true)
    {
        // Once a formation is cached, repeated calls do nothing, so fresh data after this point
        // arrives only through server pushes or after RemoveAllDatas.
        if (myFormation == null)
        {
            ArenaCGMessage.CG_Show_Arena_Embattle(wait);
        }
    }

    /// <summary>
    /// 当我的布阵信息被接受
    /// </summary>
    /// <param name="msg"></param>
    public static void OnMyFormationDataReceived(GC_Arena_Embattle_Hero_Msg msg)
    {
        //有数据且在界面时，更新显示
        myFormation = msg.arenaEmbattleList;
        // The entry must exist and carry the current role name, level and VIP before power and
        // heroes are written onto it below.
        if (myArenaInfo == null)
        {
            CreateMyArenaInfo();
        }
        else
        {
            UpdateMyArenaInfo();
        }
        myArenaInfo.fightPower = msg.fightPower;
        // The hero list is rebuilt from scratch on each reply, so heroes that have left the
        // formation do not linger.
        myArenaInfo.arenaHeroList.Clear();
        for (int i = 0; i < myFormation.Count; i++)
        {
            ArenaHeroInfo heroInfo = new ArenaHeroInfo();
            heroInfo.key = myFormation[i].heroKey;
            // If the hero is not found locally, the entry keeps only its key, and id, level, trait
            // level and power stay at their defaults.
            HeroData hero = HeroDataCenter.GetHeroDataByHeroKey(heroInfo.key);
            if (hero != null)
            {
                heroInfo.heroId = (int)hero.heroServerData.heroId;
                heroInfo.lv = (int)hero.heroServerData.lv;
                heroInfo.traitLv = (int)hero.heroServerData.traitLv;
                heroInfo.fightPower = hero.heroServerData.fightPower;
            }
            myArenaInfo.arenaHeroList.Add(heroInfo);
        }
        // Refreshes only when the arena panel already exists; otherwise the data simply waits in
        // the cache.
        if (ArenaPanel.instance != null)
        {
            ArenaPanel.instance.SetPower();
            ArenaPanel.instance.SetPlayerList();
        }
        // Runs even when no arena panel is open, so the lineup screen is notified on every
        // formation reply.
        ArenaLineUpPanel.OnFormationDataReceived();
    }

    /// <summary>
    /// 创建我自己的竞技场信息
    /// </summary>
    public static void CreateMyArenaInfo()
    {
        // Builds the entry only once; later role changes reach it through UpdateMyArenaInfo
        // instead.
        if (myArenaInfo != null)
        {
            return;
        }
        myArenaInfo = new ArenaInfo();
        RoleInfoBean roleInfoBean = RoleDataCenter.roleInfoData.roleInfoBean;
        // roleKey is written only here, and UpdatePlayerList relies on it to recognise and keep
        // the player's own row.
        myArenaInfo.roleKey = roleInfoBean.roleKey;
        myArenaInfo.name = roleInfoBean.name;
        myArenaInfo.image = roleInfoBean.image;
        myArenaInfo.lv = roleInfoBean.lv;
        myArenaInfo.vipLevel = roleInfoBean.vipLv;
        myArenaInfo.godBeast = GodBeastDataCenter.beastData;
        myArenaInfo.arenaHeroList = new List<ArenaHeroInfo>();
    }

    /// <summary>
    /// 更新我自己的竞技场信息
    /// </summary>
    public static void UpdateMyArenaInfo()
    {
        // Does nothing before CreateMyArenaInfo has run, so callers create the entry first when it
        // is missing.
        if (myArenaInfo == null)
        {
            return;
        }
        RoleInfoBean roleInfoBean = RoleDataCenter.roleInfoData.roleInfoBean;
        myArenaInfo.name = roleInfoBean.name;
        myArenaInfo.image = roleInfoBean.image;
        myArenaInfo.lv = roleInfoBean.lv;
        myArenaInfo.vipLevel = roleInfoBean.vipLv;
        myArenaInfo.godBeast = GodBeastDataCenter.beastData;
    }

    /// <summary>
    /// 获得自己的战力
    /// </summary>
    /// <returns></returns>
    public static long GetMyPower()
    {
        // Returns 0 before any formation or list reply has created the entry.
        if (myArenaInfo == null)
        {
            return 0;
        }
        return myArenaInfo.fightPower;
    }

    /// <summary>
    /// 获得自己的排名
    /// </summary>
    /// <returns></returns>
    public static int GetMyRank()
    {
        if (myArenaInfo == null)
        {
            return 0;
        }
        return myArenaInfo.rank;
    }

    #endregion

    #region 排行榜列表中人的信息
    /// <summary>
    /// 请求竞技场信息
    /// </summary><param name="wait">是否loading等待回复</param>
    public static void RequestArenaList(bool wait = true)
    {
        // Asks for the formation first, and only if it is not cached, so HasHeroInFormation has
        // data by the time the player challenges.
        RequestArenaEmbattle(wait);
        ArenaCGMessage.CG_Show_Arena(wait);
    }

    public static void OnArenaDataReceived(GC_Show_Arena_Msg msg)
    {
        // Runs before the own entry is ensured: on the first reply arenaInfoList is null, so the
        // branch that reads myArenaInfo.roleKey is skipped, while later replies find the entry
        // already created.
        UpdatePlayerList(msg.arenaInfoList);
        if (myArenaInfo == null)
        {
            CreateMyArenaInfo();
        }
        else
        {
            UpdateMyArenaInfo();
        }
        myArenaInfo.fightPower = msg.fightPower;
        myArenaInfo.clubFlag = msg.clubFlag;
        // Example: a stored rank of 12 and a new rank of 8 give rankUp 4; a stored rank of 0
        // updates the rank without recording a rise, and a drop in rank leaves rankUp unchanged.
        if (myArenaInfo.rank != msg.rank)
        {
            if (myArenaInfo.rank > msg.rank && myArenaInfo.rank != 0)
            {
                rankUp = myArenaInfo.rank - msg.rank;
            }
            myArenaInfo.rank = msg.rank;
            // Removing and re-adding keeps the list sorted; if the own entry is not in the list
            // yet, Remove changes nothing and AddArenaInfo inserts it.
            arenaInfoList.Remove(myArenaInfo);
            AddArenaInfo(myArenaInfo);
        }
        // The flag marks a panel open that is waiting for data, so the panel opens only after the
        // list has arrived; otherwise an already open panel is refreshed and shows any rank rise.
        if (ArenaPanel.isOpenningPanel)
        {
            ArenaPanel.isOpenningPanel = false;
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaPanel");
            ArenaPanel.instance.SetPlayerList();
        }
        else if (ArenaPanel.instance != null)
        {
            ArenaPanel.instance.SetData();
            ArenaPanel.instance.SetPlayerList();
            ArenaPanel.instance.ShowRankUp();
        }
    }

    /// <summary>
    /// Merges a server page into the cached list: it updates or inserts every received entry, then
    /// drops cached entries that were not received, except the player's own row.
    /// </summary>
    public static void UpdatePlayerList(List<ArenaInfo> newInfoList)
    {
        if (arenaInfoList == null)
        {
            arenaInfoList = new List<ArenaInfo>();
            foreach (ArenaInfo info in newInfoList)
            {
                AddArenaInfo(info);
            }
        }
        else
        {
            // Updating in place keeps the existing objects and their hero lists; only roles that
            // are not yet known are inserted.
            foreach (ArenaInfo newInfo in newInfoList)
            {
                bool isExist = UpdateArenaInfo(newInfo);
                if (!isExist)
                {
                    AddArenaInfo(newInfo);
                }
            }
            bool isMatched = false;
            // i only advances when an entry is kept, because RemoveAt moves the next entry into
            // slot i; advancing after a removal would skip it.
            for (int i = 0; i < arenaInfoList.Count; )
            {
                isMatched = false;
                ArenaInfo oldInfo = arenaInfoList[i];
                //是自己的话，不删除
                if (oldInfo.roleKey == myArenaInfo.roleKey)
                {
                    isMatched = true;
                }
                else
                {
                    foreach (ArenaInfo newInfo in newInfoList)
                    {
                        if (oldInfo.roleKey == newInfo.roleKey)
                        {
                            isMatched = true;
                            break;
                        }
                    }
                }
                if (isMatched)
                {
                    i += 1;
                }
                else
                {
                    arenaInfoList.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// 验证人员存在且排名一致，否则更新其排名，并再次寻找其位置
    /// </summary>
    /// <param name="newInfo"></param>
    public static bool UpdateArenaInfo(ArenaInfo newInfo)
    {
        // Matches on roleKey and copies display fields onto the cached object, so references held
        // elsewhere see the new values.
        foreach (ArenaInfo oldInfo in arenaInfoList)
        {
            if (oldInfo.roleKey == newInfo.roleKey)
            {
                oldInfo.name = newInfo.name;
                oldInfo.image = newInfo.image;
                oldInfo.lv = newInfo.lv;
                oldInfo.fightPower = newInfo.fightPower;
                // An empty incoming hero list keeps the hero list already cached for that role.
                if (newInfo.arenaHeroList.Count > 0)
                {
                    oldInfo.arenaHeroList = newInfo.arenaHeroList;
                }

                if (oldInfo.rank != newInfo.rank)
                {
                    oldInfo.rank = newInfo.rank;
                    // Moves the entry to its new sorted position; the return right after this is
                    // needed, because the foreach must not keep iterating a list it has just
                    // changed.
                    arenaInfoList.Remove
                        (oldInfo);
                    AddArenaInfo(oldInfo);
                }

                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 按照排名顺序插入
    /// </summary>
    /// <param name="newInfo"></param>
    public static void AddArenaInfo(ArenaInfo newInfo)
    {
        // Inserts before the first entry with a strictly higher rank, so equal ranks go after
        // existing ones. Example: ranks [1,3,5] plus 4 inserts at index 2, giving [1,3,4,5].
        for (int i = 0; i < arenaInfoList.Count; i++)
        {
            ArenaInfo info = arenaInfoList[i];
            if (newInfo.rank < info.rank)
            {
                arenaInfoList.Insert(i, newInfo);
                return;
            }
        }
        arenaInfoList.Add(newInfo);
    }

    #endregion

    #region 查看他人竞技场信息


    public static void OnOthersFormationDataReceived(GC_Show_RoleHero_Msg msg)
    {
        // Stores the whole message, and the panel reads it back through GetOthersFormation when it
        // redraws.
        othersFormation = msg;
        if (UIRoleOwnHeroPanel.instance != null)
        {
            UIRoleOwnHeroPanel.instance.SetData();
        }
    }

    public static void OnOthersHeroAttributeDataReceived(GC_Select_RoleHero_Msg msg)
    {
        // Builds a throwaway HeroData from the message, looking up the template by heroId, so the
        // detail panel can show a hero the player does not own.
        HeroData hero = new HeroData();
        hero.heroServerData = msg.showHeroDetailed;
        hero.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO((int)msg.showHeroDetailed.heroId, true);
        // Opens the panel through the club UI manager or the main-city UI manager depending on
        // where the player is, then asks the server for that hero's equipment ornaments.
        if (Main.IsInClub())
        {
            UIPanelManagerClub.GetInstance().OpenPanel("HeroDetailedAttributePanel", hero);
        }
        else
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("HeroDetailedAttributePanel", hero);
        }
        SystemCGMessage.CG_Get_Equipment_Ornaments(msg.roleKey, msg.showHeroDetailed.key, true);
    }

    #endregion

    #region 挑战
    /// <summary>
    /// 纪录被打破
    /// </summary>
    /// <param name="msg"></param>
    public static void OnRecordBroken(GC_Arena_History_Msg msg)
    {
        breakRecordAward = msg;
    }

    /// <summary>
    /// 点击对手头像
    /// </summary>
    /// <param name="roleKey"></param>
    public static void Challenge(long roleKey)
    {
        // The checks run in order: not yourself, then enough energy, then a non-empty own
        // formation; the first one that fails stops the challenge without sending anything.
        if (roleKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
        {
            UIPopTipsManager.PopText("Cannot challenge yourself!", true, "ffffff");
            return;
        }
        // Short on energy opens the energy purchase panel instead of showing a tip.
        if (RoleDataCenter.strengthEnergyInfo.energy < StaticDataCenter.GetConstVO().energyConsumption)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 6);
            return;
        }
        // A formation that was never received counts as empty here, so the challenge is blocked
        // until the formation reply has arrived.
        if (!HasHeroInFormation())
        {
            UIPopTipsManager.PopText(StormLocalization.Get("NoneHeroONTower"), true, "ffffff");
            return;
        }
        ArenaCGMessage.CG_Challenge_Arena(roleKey, true);
    }

    #endregion

    /// <summary>
    /// 获取他人布阵
    /// </summary>
    /// <returns></returns>
    public static ArenaInfo GetOthersFormation()
    {
        if (othersFormation == null)
        {
            return null;
        }
        else
        {
            return othersFormation.arenaInfo;
        }
    }

    /// <summary>
    /// 根据排名获取竞技场模板
    /// </summary>
    /// <param name="rank"></param>
    /// <returns></returns>
    public static ArenaRewardTemplateVO GetArenaAwardTemplateByRank(int rank)
    {
        // Returns the first template whose inclusive range from rankedCap to rankedBottom holds
        // the rank. Example: cap 11 and bottom 20 match ranks 11 to 20; a rank that no range
        // covers gives null.
        foreach (ArenaRewardTemplateVO vo in ArenaRewardTemplateVODataCenter.instance.array)
        {
            if (vo.rankedCap <= rank && rank <= vo.rankedBottom)
            {
                return vo;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取自己阵型
    /// </summary>
    /// <returns></returns>
    public static List<ArenaEmbattleInfo> GetMyFormation()
    {
        // Replaces a missing formation with an empty list and keeps it, so from then on
        // RequestArenaEmbattle sends nothing until RemoveAllDatas runs.
        if (myFormation == null)
        {
            UnityEngine.Debug.LogError("ArenaDataCenter: myFormation == null");
            myFormation = new List<ArenaEmbattleInfo>();
        }
        return myFormation;
    }

    /// <summary>
    /// 当阵型中有武将
    /// </summary>
    /// <returns></returns>
    public static bool HasHeroInFormation()
    {
        if (myFormation == null)
        {
            UnityEngine.Debug.LogError("ArenaDataCenter: myFormation == null");
            return false;
        }
        return myFormation.Count > 0;
    }

    /// <summary>
    /// 是否在阵型中
    /// </summary>
    /// <param name="heroKey"></param>
    /// <returns></returns>
    public static bool IsHeroInPVP(long heroKey)
    {
        if (myFormation == null)
        {
            return false;
        }
        foreach (ArenaEmbattleInfo info in myFormation)
        {
            if (info.heroKey == heroKey)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 当前武将化身是否有武将在pvp中(ID判定)
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns></returns>
    public static bool IsHeroInPvp_Reincarnation(int heroID)
    {
        if (myFormation == null)
        {
            return false;
        }

        // Expands the id to every linked reincarnation id, then finds the owned hero for each id
        // and checks whether that hero's key is in the cached formation.
        List<int> reincarnationList = HeroDataCenter.GetReincarnationList(heroID);

        if (reincarnationList == null)
        {
            return false;
        }

        for (int i = 0; i < reincarnationList.Count; i++)
        {
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroId(reincarnationList[i]);
            if (heroData != null)
            {
                foreach (ArenaEmbattleInfo info in myFormation)
                {
                    if (info.heroKey == heroData.heroServerData.key)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 是否在pvp队伍中
    /// </summary>
    /// <param name="heroData"></param>
    /// <returns></returns>
    public static bool IsOnPvPFormation(HeroData heroData)
    {
        // Reads RoleDataCenter.pvpRoleHeroList and not the cached arena formation, so the two
        // checks can answer differently.
        foreach (RoleHeroBean tower in RoleDataCenter.pvpRoleHeroList)
        {
            if (heroData.heroServerData.key == tower.heroKey)
            {
                return true;
            }
        }
        return false;
    }
}
