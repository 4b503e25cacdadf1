/*
 * Keeps the client's red-dot badge state and announces every change through one EventDispatcher,
 * where each event name is a RedPointType member name, sometimes with a suffix. Badge entries from
 * the server arrive as GC_Red_Point_Msg batches. HandleRedPointMessage merges them into a per-type
 * dictionary of lit entries and then notifies each type; the club and operation-activity helpers
 * build such batches locally and send them down the same path. Most other public methods recompute
 * one badge from a data center and dispatch the result at once. The time-based badges first remove
 * any TimerSchedule entry of the same name and then register a new one, so the badge can light
 * later without another call. RemoveAllData resets the stored state and the two once-only flags.
 */
using UnityEngine;
using System.Collections.Generic;
using Newbie;

public class RedPointManager
{
    // 红点类型
    public enum RedPointType
    {
        // 任务模块
        TaskCanFinish = 1,                      //任务可以完成
        // 运营活动模块
        OperationActivity = 2,                  //运营活动
        ClubRedPoint = 3,                       //公会模块
        ClimbTowerHaveReward = 4,               //爬塔可以领取奖励
        MailHaveNew = 5,                        //邮件有新邮件
        GrowthFundCanAward = 6,                 //成长基金可以领取
        PriceShopUpdate = 7,                    //折扣商店刷新
        ShareRedPont = 8,                       //分享
        InviteActive = 9,                       //邀请
        HeroCanComposite = 10,                  //武将碎片可以合成
        EquipFragmentCanComposite = 11,         //装备碎片可以合成
        FlagBeastCanUnlock = 12,                //战尊兽可以解锁
        MonthCardCanAward = 13,                 //月卡可以领取
        SignInCanSign = 14,                     //签到可以签到
        BattleFieldCanGetStar = 15,             //关卡可以领取星星
        MysteryShopFreeOpen = 16,               //神秘商店免费激活
        RecruitCanFree = 17,                    //招募免费激活
        OrnementCanComposite = 18,              //饰品可以合成
        HeroHasStrongEquip = 19,                //队伍里有强力装备
        BattleFiledEliteCanFight = 20,          //关卡精英可以战斗
        HeroHasNewPurple = 21,                  //武将背包有新的紫武将
        TreasureHaveFree = 22,                  //抽卡有免费抽取
        FirstRechargeCanGet = 23,               //首充可以领取
        RewardShopCanBuy = 24,                  //更新奖励商店
        PvpHaveStrongHero = 25,                 //武将有新的pvp武将出来
        CanStrengthRaise = 26,                  //体力复苏
        NewFunctionOpen = 27,                   //新功能开启
        DailyTaskCanDo = 28,                    //每日任务可以做
        BattleWaveSpacialCanFight = 29,         //主线特殊战斗可打
        OperationActiviyModeExchange = 30,      //运营活动积分兑换
        BattleWaveNightmareCanFight = 31,       //噩梦战斗可打
        GodBeastSoulCanCompound = 32,           //战灵可合成
        GodBeastHigherSoulToEquip = 33,         //有更高的战灵可替换
        OrnamentChipsCanCompose = 34,           //饰品碎片可合成
    }
    /// <summary>
    /// Lazily created shared instance returned by GetInstance. The constructor is public, so only
    /// callers that go through GetInstance share this object and its state.
    /// </summary>
    private static RedPointManager _RedPointManager;
    /// <summary>
    /// Every badge notification goes through this dispatcher. Event names come from
    /// RedPointType.ToString(), sometimes with a suffix: "1" to "8" for the equipment slots in
    /// HeroHasStrongEquip, or "cancel" for the end of a stamina window.
    /// </summary>
    public EventDispatcher eventDispatcher = new EventDispatcher();
    /// <summary>
    /// Server-style badge state. The key is the RedPointType name, and the value holds only
    /// currently lit entries, told apart by param1 through param5. A key is created the first time
    /// a lit entry of that type arrives. It then stays, possibly with an empty list, until
    /// RemoveAllData clears the dictionary.
    /// </summary>
    private Dictionary<string, List<RedPointInfo>> redPointDic = new Dictionary<string, List<RedPointInfo>>();
    /// <summary>
    /// Holds heroes of grade 4 or higher that were reported after the first HeroHasNewPurple call
    /// and have not yet been clicked. The Contains check before each Add keeps every hero in the
    /// list at most once.
    /// </summary>
    private List<HeroData> purpleHeroData = new List<HeroData>();                       //新的紫卡

    public RedPointManager()
    {

    }

    public static RedPointManager GetInstance()
    {
        if (_RedPointManager == null)
        {
            _RedPointManager = new RedPointManager();
        }
        return _RedPointManager;
    }

    /// <summary>
    /// Set by the first HeroHasNewPurple call, which only reports an empty badge. Purple heroes are
    /// collected only on later calls.
    /// </summary>
    bool isFirst = false;
    /// <summary>
    /// Lets the parameterless OperationActiviyModeExchange scan run once, until RemoveAllData sets
    /// this back to false.
    /// </summary>
    bool IsOperationActiviyModeExchange = false;

    //退出游戏清掉数据
    public void RemoveAllData()
    {
        // Resetting both flags makes the next HeroHasNewPurple call behave as a first call again,
        // and lets the operation-activity scan run once more.
        isFirst = false;
        IsOperationActiviyModeExchange = false;
        redPointDic.Clear();
        purpleHeroData.Clear();
        eventDispatcher.Clean();
    }

    /// <summary>
    /// Merges one batch into redPointDic, then notifies each type named in the batch with that
    /// type's whole current list. A lit entry is added only if no stored entry has the same five
    /// params, and an unlit entry removes its match. Notification follows runs of equal types, so a
    /// batch with its types grouped together sends one event per type.
    /// </summary>
    public void HandleRedPointMessage(GC_Red_Point_Msg msg)
    {
        //处理服务器发来的红点消息
        foreach (RedPointInfo info in msg.redPointsList)
        {
            // The numeric type is cast to RedPointType and turned into its name. A number with no
            // enum member produces its digits as the key, so incoming type values must agree with
            // the enum values.
            string redPointKey = ((RedPointType)info.type).ToString();
            if (redPointDic.ContainsKey(redPointKey))
            {
                List<RedPointInfo> redPointList = redPointDic[redPointKey];
                RedPointInfo sameRedPoint = null;
                // Looks for a stored entry whose param1 to param5 are all identical. If several
                // match, the last one wins. Both branches record the match; the lit or unlit
                // decision is made after the loop.
                foreach (RedPointInfo r in redPointList)
                {
                    if ((r.param1 == info.param1) && (r.param2 == info.param2) && (r.param3 == info.param3) && (r.param4 == info.param4) && (r.param5 == info.param5))
                    {
                        if (info.isLight > 0)
                        {
                            sameRedPoint = r;
                        }
                        else
                        {
                            sameRedPoint = r;
                        }
                    }
                }
                // Four cases. A lit entry with no match is appended. A lit entry that matches
                // keeps the stored object and drops the incoming one, including any other fields
                // it carries. An unlit entry that matches removes the stored one. An unlit entry
                // with no match changes nothing.
                if (sameRedPoint == null)
                {
                    if (info.isLight > 0)
                        redPointList.Add(info);
                }
                else
                {
                    if (info.isLight > 0) { }
                    else
                        redPointList.Remove(sameRedPoint);
                }
            }
            else
            {
                // For a type not yet in the dictionary, the key is created only when the entry is
                // lit. An unlit entry for such a type leaves the dictionary unchanged, and because
                // the key is still missing, no event is sent for it below.
                List<RedPointInfo> redPointList = new List<RedPointInfo>();
                if (info.isLight > 0)
                {
                    redPointList.Add(info);
                    redPointDic.Add(redPointKey, redPointList);
                }
            }
        }

        // Sends one event at the end of each run of equal types. Example: types [3, 3, 5]. At i=0
        // the types match and it skips; at i=1, 3 differs from 5, so ClubRedPoint is sent; the
        // final 5 is sent after the loop. Types [3, 5, 3] would send ClubRedPoint twice.
        for (int i = 0; i < msg.redPointsList.Count - 1; i++)
        {
            if (msg.redPointsList[i].type == msg.redPointsList[i + 1].type)
            {
                continue;
            }
            else
            {
                string lastRedPointKey = ((RedPointType)msg.redPointsList[i].type).ToString();
                // The payload is the live stored list, so it includes entries lit by earlier
                // batches. After removals the list can be empty, and an empty list is still sent.
                if (redPointDic.ContainsKey(lastRedPointKey) && redPointDic[lastRedPointKey] != null)
                    eventDispatcher.DispatchEvent(lastRedPointKey, new object[] { redPointDic[lastRedPointKey] });
            }
        }

        // The last entry is never compared with a following one, so it is notified here. An empty
        // redPointsList has no last entry and sends nothing.
        if (msg.redPointsList.Count == 0)
            return;
        string lastRedPointKey1 = ((RedPointType)msg.redPointsList[msg.redPointsList.Count - 1].type).ToString();
        if (redPointDic.ContainsKey(lastRedPointKey1) && redPointDic[lastRedPointKey1] != null)
            eventDispatcher.DispatchEvent(lastRedPointKey1, new object[] { redPointDic[lastRedPointKey1] });
    }

    /// <summary>
    /// Reports the first hero fragment that can be compounded. Entries with missing server or
    /// template data are logged and skipped. At the first fragment with couldCompound set, its
    /// heroID is sent and the method returns; if none qualifies, an event with no arguments is
    /// sent.
    /// </summary>
    public void HeroCanComposite()
    {
        List<HeroDebrisData> debrisDatalist = HeroDataCenter.GetHeroDebrisData();

        foreach (HeroDebrisData heroDebrisData in debrisDatalist)
        {
            if (heroDebrisData == null || heroDebrisData.heroDebrisServerData == null || heroDebrisData.heroDebrisTmpl == null)
            {
                Debug.LogError(" some thing is null");
                continue;
            }

            if (heroDebrisData.couldCompound)
            {
                eventDispatcher.DispatchEvent(RedPointType.HeroCanComposite.ToString(), new object[] { heroDebrisData.heroDebrisTmpl.heroID });
                return;
            }
        }

        eventDispatcher.DispatchEvent(RedPointType.HeroCanComposite.ToString());
    }

    public void TaskCanFinish()
    {

    }

    public void EquipFragmentCanComposite()
    {
        List<FragmentDataInfo> listData = BagDataCenter.GetFragmentInBag();
        List<FragmentDataInfo> canCompoistList = new List<FragmentDataInfo>();

        foreach (FragmentDataInfo fragData in listData)
        {
            // A fragment qualifies once its bag count reaches the template's stack size. Example:
            // count 30 with stack 30 qualifies; count 29 does not.
            if (fragData.fragmentBagInfo.count >= fragData.fragmentTemplateVO.stack)
            {
                canCompoistList.Add(fragData);
            }
        }

        if (canCompoistList.Count > 0)
        {
            // The lit payload is 1 followed by every qualifying fragment. With none, the event
            // carries no arguments.
            eventDispatcher.DispatchEvent(RedPointType.EquipFragmentCanComposite.ToString(), new object[] { 1, canCompoistList });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.EquipFragmentCanComposite.ToString());
        }
    }

    public void FlagBeastCanUnlock()
    {

    }

    public void GrowthFundCanAward()
    {

    }

    public void MonthCardCanAward()
    {
        List<MonthCardInfo> cardList = ChargeDataCenter.GetMonthCardInfo();

        // A null card list is logged and the method returns without dispatching, so the badge
        // keeps whatever state it last had.
        if (cardList == null)
        {
            Debug.LogError("monthCardList is null");
            return;
        }

        foreach (MonthCardInfo card in cardList)
        {
            // Only the rechargeId of the first claimable card is sent, and the loop stops there.
            // If no card has status 1, an event with no arguments is sent.
            if (card.status == 1) //可领取
            {
                eventDispatcher.DispatchEvent(RedPointType.MonthCardCanAward.ToString(), new object[] { card.rechargeId });
                return;
            }
        }//for 

        eventDispatcher.DispatchEvent(RedPointType.MonthCardCanAward.ToString());

    }

    public void SignInCanSign()
    {
        List<SignInInfo> signInDataList = SignInLogic.signInDataList;
        // A null list is logged and the method returns with no event. Otherwise the first entry
        // with status 0 lights the badge with that entry's type.
        if (signInDataList == null)
        {
            Debug.LogError("signIn list is null");
            return;
        }

        foreach (SignInInfo signInInfo in signInDataList)
        {
            if (signInInfo.status == 0) //可签到
            {
                eventDispatcher.DispatchEvent(RedPointType.SignInCanSign.ToString(), new object[] { signInInfo.type });
                return;
            }
        }

        eventDispatcher.DispatchEvent(RedPointType.SignInCanSign.ToString());
    }

    //神秘商店免费激活红点
    public void MysteryShopFreeOpen(int freeNum, long freeTime)
    {
        // Template 1 supplies the cooldown between free refreshes, and the VIP template supplies
        // how many free refreshes are allowed.
        MysticalShopSettingTemplateVO tmpl = MysticalShopSettingTemplateVODataCenter.GetTemplateVO(1);
        VipPrivilegeTemplateVO vipTmpl = RoleDataCenter.GetVipPrivilegeTemplateVo();
        // The callback captures freeNum as passed to this call, so when the timer fires it reports
        // that count.
        TimerSchedule.TimerDelegate timer = delegate ()
        {
            eventDispatcher.DispatchEvent(RedPointType.MysteryShopFreeOpen.ToString(), new object[] { freeNum });
        };
        // Removing the named schedule first means each call replaces any pending timer instead of
        // adding a second one.
        TimerSchedule.GetInstance().RemoveSchedule(RedPointType.MysteryShopFreeOpen.ToString());
        if (freeNum >= vipTmpl.mysticalShopFree)  //免费刷新次数用完
        {
            eventDispatcher.DispatchEvent(RedPointType.MysteryShopFreeOpen.ToString(), new object[] { freeNum });
        }
        else
        {
            // Delay until the badge lights. It is the number of free refreshes left beyond the
            // next one, times the cooldown, plus freeTime. Example: 5 free, freeNum 2, freeCD
            // 3600, freeTime 600 gives (5−2−1)·3600+600 = 7800.
            long timerLong = (vipTmpl.mysticalShopFree - freeNum - 1) * tmpl.freeCD + freeTime;
            // Sends an event with no arguments now; the scheduled callback later sends it again
            // with freeNum.
            eventDispatcher.DispatchEvent(RedPointType.MysteryShopFreeOpen.ToString());
            TimerSchedule.GetInstance().AddSchedule(RedPointType.MysteryShopFreeOpen.ToString(), timer, timerLong);
        }

    }
    //招募的免费抽取
    public void RecruitCanFree()
    {
        // This local hides the isFirst field. It only records whether freeTime is already zero or
        // less.
        bool isFirst = false;
        long freeTime = RecruitDataCenter.FreeTime;
        TimerSchedule.TimerDelegate timer = delegate ()
        {
            eventDispatcher.DispatchEvent(RedPointType.RecruitCanFree.ToString(), new object[] { 1 });
        };
        TimerSchedule.GetInstance().RemoveSchedule(RedPointType.RecruitCanFree.ToString());
        if (freeTime <= 0) { isFirst = true; }
        // A positive freeTime sends an argument-less event now and schedules the event with 1
        // after freeTime. Zero or less sends 1 at once. Any earlier schedule has already been
        // removed above.
        if (!isFirst)
        {
            eventDispatcher.DispatchEvent(RedPointType.RecruitCanFree.ToString());
            TimerSchedule.GetInstance().AddSchedule(RedPointType.RecruitCanFree.ToString(), timer, freeTime);
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.RecruitCanFree.ToString(), new object[] { 1 });
        }
    }

    //饰品可以合成
    public void OrnementCanComposite()
    {
        // Collects every ornament template whose chips IsOrnmentChipsEnough reports as sufficient,
        // then sends 1 with that list. OrnamentChipsCanCompose runs the same check but sends only
        // a flag under its own key.
        List<OrnamentsTemplateVO> listData = OrnamentDataCenter.GetShiPingPickItems();
        List<OrnamentsTemplateVO> canCompoistList = new List<OrnamentsTemplateVO>();

        foreach (OrnamentsTemplateVO ornamentsData in listData)
        {
            if (OrnamentDataCenter.IsOrnmentChipsEnough(ornamentsData))
            {
                canCompoistList.Add(ornamentsData);
            }
        }

        if (canCompoistList.Count > 0)
        {
            eventDispatcher.DispatchEvent(RedPointType.OrnementCanComposite.ToString(), new object[] { 1, canCompoistList });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.OrnementCanComposite.ToString());
        }
    }

    //武将有强力装备
    public void HeroHasStrongEquip()
    {
        // Builds one hero list per slot plus a combined list, then sends eight events. The base
        // name with suffixes 1 to 6 and 8 carries 1, the heroes and the suffix number; the plain
        // name carries 1 and every hero that has any strong item. A slot with no heroes sends its
        // name with no arguments.
        List<HeroData> heroList = HeroDataCenter.GetHeroData();

        List<HeroData> hasSuperiorHeroList = new List<HeroData>();
        List<HeroData> hasStrongWeapon = new List<HeroData>();
        List<HeroData> hasStrongHelmet = new List<HeroData>();
        List<HeroData> hasStrongArmor = new List<HeroData>();
        List<HeroData> hasStrongShoes = new List<HeroData>();
        List<HeroData> hasStrongMagicweapon = new List<HeroData>();
        List<HeroData> hasStrongTalisman = new List<HeroData>();
        List<HeroData> hasStrongArtifact = new List<HeroData>();

        foreach (HeroData h in heroList)
        {
            //判断是否PVP武将
            if (RoleDataCenter.IsFunctionOpened(12))  //pvp上阵
            {
                // When function 12 is open, only heroes on the PvP formation are checked;
                // otherwise only those on the PvE formation are. A hero that is skipped adds
                // nothing to any list.
                if (!IsOnPvPFormation(h))
                {
                    continue;
                }
            }
            else   //pve上阵
            {
                if (!IsOnPveFormation(h))
                {
                    continue;
                }
            }


            int curHeroWeaponNum = 0;
            int curHeroHelmetNum = 0;
            int curHeroArmorNum = 0;
            int curHeroShoesNum = 0;
            int curHeroMagicweaponNum = 0;
            int curHeroTalismanNum = 0;
            int curHeroArtifactNum = 0;


            // Artifacts are looked up by hero. The four equipment slots and two ornament slots
            // below are looked up by the hero's server key.
            List<ArtifactDataInfo> artifactDataInfos = ArtifactDataCenter.GetStrongArtifactListByHero(h);
            if (artifactDataInfos.Count > 0)
            {
                hasStrongArtifact.Add(h);
            }
            curHeroArtifactNum = artifactDataInfos.Count;

            List<EquipDataInfo> strongWeapons = BagDataCenter.GetStrongEquipsInHeroPosition(EmEquipPosition.WUQI, h.heroServerData.key);
            if (strongWeapons.Count > 0)
            {
                hasStrongWeapon.Add(h);
            }
            curHeroWeaponNum = strongWeapons.Count;

            List<EquipDataInfo> strongHelmets = BagDataCenter.GetStrongEquipsInHeroPosition(EmEquipPosition.TOUKUI, h.heroServerData.key);
            if (strongHelmets.Count > 0)
            {
                hasStrongHelmet.Add(h);
            }
            curHeroHelmetNum = strongHelmets.Count;

            List<EquipDataInfo> strongArmors = BagDataCenter.GetStrongEquipsInHeroPosition(EmEquipPosition.KAIJIA, h.heroServerData.key);
            if (strongArmors.Count > 0)
            {
                hasStrongArmor.Add(h);
            }
            curHeroArmorNum = strongArmors.Count;

            List<EquipDataInfo> strongShoes = BagDataCenter.GetStrongEquipsInHeroPosition(EmEquipPosition.XIEZI, h.heroServerData.key);
            if (strongShoes.Count > 0)
            {
                hasStrongShoes.Add(h);
            }
            curHeroShoesNum = strongShoes.Count;

            List<OrnamentDataInfo> strongMagicweapon = OrnamentDataCenter.GetStrongShiPinsInBagByType(EmEquipPosition.FABAO, h.heroServerData.key);
            if (strongMagicweapon.Count > 0)
            {
                hasStrongMagicweapon.Add(h);
            }
            curHeroMagicweaponNum = strongMagicweapon.Count;

            List<OrnamentDataInfo> strongTalisman = OrnamentDataCenter.GetStrongShiPinsInBagByType(EmEquipPosition.HUFU, h.heroServerData.key);
            if (strongTalisman.Count > 0)
            {
                hasStrongTalisman.Add(h);
            }

            curHeroTalismanNum = strongTalisman.Count;

            // A hero joins the combined list if any of the seven per-slot counts is above zero.
            if (curHeroWeaponNum > 0 || curHeroHelmetNum > 0 || curHeroArmorNum > 0
                || curHeroShoesNum > 0 || curHeroMagicweaponNum > 0 || curHeroTalismanNum > 0 || curHeroArtifactNum > 0)
            {
                hasSuperiorHeroList.Add(h);
            }
        }

        if (hasStrongWeapon.Count > 0)
        {
            // The suffix is added by string concatenation, giving names such as
            // "HeroHasStrongEquip1". The suffixes used here are 1 to 6 and 8.
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 1, new object[] { 1, hasStrongWeapon, 1 });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 1);
        }

        if (hasStrongHelmet.Count > 0)
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 2, new object[] { 1, hasStrongHelmet, 2 });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 2);
        }

        if (hasStrongArmor.Count > 0)
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 3, new object[] { 1, hasStrongArmor, 3 });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 3);
        }

        if (hasStrongShoes.Count > 0)
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 4, new object[] { 1, hasStrongShoes, 4 });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 4);
        }

        if (hasStrongMagicweapon.Count > 0)
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 5, new object[] { 1, hasStrongMagicweapon, 5 });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 5);
        }

        if (hasStrongTalisman.Count > 0)
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 6, new object[] { 1, hasStrongTalisman, 6 });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 6);
        }

        if (hasStrongArtifact.Count > 0)
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 8, new object[] { 1, hasStrongArtifact, 8 });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString() + 8);
        }

        if (hasSuperiorHeroList.Count > 0)
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString(), new object[] { 1, hasSuperiorHeroList });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.HeroHasStrongEquip.ToString());
        }
    }


    public static void BattleFieldCanGetStar()
    {

    }

    public void BattleFiledEliteCanFight()
    {

    }

    //武将有新的紫卡 
    public void HeroHasNewPurple(List<HeroData> heroDataList)//传的是变化的那几张卡
    {
        // The first call after startup or after RemoveAllData ignores heroDataList and only sends
        // 0, so heroes present at that point are never marked as new.
        if (!isFirst)
        {
            isFirst = true;
            GetInstance().eventDispatcher.DispatchEvent(RedPointType.HeroHasNewPurple.ToString(), new object[] { 0 });
            return;
        }

        foreach (HeroData hero in heroDataList)
        {
            // Only heroes of grade 4 and above count. A hero already in the list is not added
            // again, and heroes stay listed until HeroHasNewPurpleClick removes them.
            if (!purpleHeroData.Contains(hero) && hero.heroTmpl.grade >= 4)
            {
                purpleHeroData.Add(hero);
            }
        }

        if (purpleHeroData.Count > 0)
        {
            GetInstance().eventDispatcher.DispatchEvent(RedPointType.HeroHasNewPurple.ToString(), new object[] { 1, purpleHeroData });
        }
        else
        {
            GetInstance().eventDispatcher.DispatchEvent(RedPointType.HeroHasNewPurple.ToString(), new object[] { 0 });
        }
    }
    //点击之后去掉红点
    public void HeroHasNewPurpleClick(HeroData herodata)
    {
        // Removes the clicked hero if present, then resends the remaining list, or 0 once none are
        // left.
        if (purpleHeroData.Contains(herodata))
        {
            purpleHeroData.Remove(herodata);
        }

        if (purpleHeroData.Count > 0)
        {
            GetInstance().eventDispatcher.DispatchEvent(RedPointType.HeroHasNewPurple.ToString(), new object[] { 1, purpleHeroData });
        }
        else
        {
            GetInstance().eventDispatcher.DispatchEvent(RedPointType.HeroHasNewPurple.ToString(), new object[] { 0 });
        }
    }

    public void PriceShopUpdate(long reFreshTime)
    {
        // Sends an argument-less event for this badge at once, before any new timer is set.
        eventDispatcher.DispatchEvent(RedPointType.PriceShopUpdate.ToString());

        TimerSchedule.GetInstance().RemoveSchedule(RedPointType.PriceShopUpdate.ToString());
        // A positive reFreshTime schedules CG_Show_SpecialPriceShop(1) rather than dispatching a
        // badge event directly. Zero or less leaves nothing scheduled, because the old entry was
        // removed above.
        if (reFreshTime > 0)
        {
            TimerSchedule.TimerDelegate timer = delegate ()
            {
                SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(1);
            };
            TimerSchedule.GetInstance().AddSchedule(RedPointType.PriceShopUpdate.ToString(), timer, reFreshTime);
        }
    }

    public void TreasureHaveFree()
    {
        GC_Show_Lottery_Msg lottery = TreasureDataCenter.GetTreasureServerData();
        // Sends an argument-less event and cancels any pending timer, then scans the lotteries
        // that have a template. A type 1 entry counts as free only with leftTimes > 0, while a
        // type 2 entry needs only a zero cooldown. If any entry is free, the badge lights now;
        // otherwise a timer lights it after the shortest cooldown found.
        eventDispatcher.DispatchEvent(RedPointType.TreasureHaveFree.ToString());
        TimerSchedule.GetInstance().RemoveSchedule(RedPointType.TreasureHaveFree.ToString());

        bool isHave = false;
        // Starting value for the minimum search. Any smaller cooldown replaces it, and if none
        // does, the timer uses this value. Example: two type 1 entries with cooldowns 300 and 120,
        // both with leftTimes > 0, give 120.
        long freetime = 100000000;
        foreach (LotteryInfo lotteryInfo in lottery.lotteryList)
        {
            LotteryTemplateVO lotteryTmpl = LotteryTemplateVODataCenter.GetTemplateVO(lotteryInfo.id);
            if (lotteryTmpl == null)
            {
                continue;
            }
            if (lotteryTmpl.freeType == 1)
            {
                if (lotteryInfo.freeCdTime == 0 && lotteryInfo.leftTimes > 0)
                {
                    isHave = true;
                }
                else if (lotteryInfo.leftTimes > 0 && freetime > lotteryInfo.freeCdTime)
                {
                    freetime = lotteryInfo.freeCdTime;
                }
            }
            else if (lotteryTmpl.freeType == 2)
            {
                if (lotteryInfo.freeCdTime == 0)
                {
                    isHave = true;
                }
                else if (freetime > lotteryInfo.freeCdTime)
                {
                    freetime = lotteryInfo.freeCdTime;
                }
            }
        }
        if (isHave)
        {
            eventDispatcher.DispatchEvent(RedPointType.TreasureHaveFree.ToString(), new object[] { 1 });
        }
        else
        {
            TimerSchedule.TimerDelegate timer = delegate ()
            {
                eventDispatcher.DispatchEvent(RedPointType.TreasureHaveFree.ToString(), new object[] { 1 });
            };
            TimerSchedule.GetInstance().AddSchedule(RedPointType.TreasureHaveFree.ToString(), timer, freetime);
        }
    }

    public void FirstRechargeCanGet()
    {
        GC_Charge_First_Msg first = ChargeDataCenter.GetFirstRechargeInfo();
        // Sends an argument-less event first, then sends 1 only when chargeFirst is 1. A null
        // message skips the second event.
        eventDispatcher.DispatchEvent(RedPointType.FirstRechargeCanGet.ToString());
        if (first != null)
        {
            if (first.chargeFirst == 1)
            {
                eventDispatcher.DispatchEvent(RedPointType.FirstRechargeCanGet.ToString(), new object[] { 1 });
            }
        }
    }
    public void RewardShopCanBuy(GC_Arena_History_Msg msg)
    {
        // Shows a one-time tip instead of dispatching a badge event. With function 12 open and a
        // message present, the first reward shop item whose ranking lies in [rank, rank + upRank)
        // and that has num > 0 or shopModel 1 shows the text, and the method stops. Example: rank
        // 50 and upRank 20 cover rankings 50 to 69.
        if (!RoleDataCenter.IsFunctionOpened(12))
        {
            return;
        }
        if (msg == null)
        {
            return;
        }
        int leftRanking = msg.rank;
        int rightRanking = msg.rank + msg.upRank;
        foreach (ShopData shop in ShopDataCenter.rewardShopList)
        {
            if (shop.tmpl.ranking < rightRanking && shop.tmpl.ranking >= leftRanking)
            {
                if (shop.num > 0 || shop.tmpl.shopModel == 1)
                {
                    UIPopTipsManager.PopText(StormLocalization.Get("RewardShopCanBuy_tip"));
                    return;
                }
            }
        }
    }
    public void PvpHaveStrongHero()
    {
        // A locked function, or a missing level template, returns without any event.
        if (!RoleDataCenter.IsFunctionOpened(12))
        {
            return;
        }
        List<HeroData> allHeroData = HeroDataCenter.GetHeroData();
        PlayerExpTemplateVO play = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv);
        if (play == null)
        {
            return;
        }
        // Looks at the smaller of the owned hero count and the level's pvpPlayer. Example: 10
        // heroes with pvpPlayer 5 means the first 5 after sorting.
        int count = allHeroData.Count < play.pvpPlayer ? allHeroData.Count : play.pvpPlayer;
        // Sorting a copy leaves the list returned by GetHeroData in its own order.
        List<HeroData> tempList = new List<HeroData>(allHeroData);
        tempList.Sort(HeroDataCenter.SortHeroByPower);
        List<HeroData> newHeroList = new List<HeroData>();
        List<HeroData> isPvpList = new List<HeroData>();
        for (int i = 0; i < count; i++)
        {
            if (IsOnPvPFormation(tempList[i]))
            {
            }
            else
            {
                newHeroList.Add(tempList[i]);
            }
            // Every examined hero goes into isPvpList, while newHeroList holds only those not on
            // the PvP formation. The flag sent below is 1 when newHeroList is non-empty.
            isPvpList.Add(tempList[i]);
        }
        if (newHeroList.Count > 0)
        {
            eventDispatcher.DispatchEvent(RedPointType.PvpHaveStrongHero.ToString(), new object[] { 1, isPvpList });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.PvpHaveStrongHero.ToString(), new object[] { 0, isPvpList });
        }
    }


    private bool IsOnPvPFormation(HeroData heroData)
    {
        return ArenaDataCenter.IsOnPvPFormation(heroData);
    }

    private bool IsOnPveFormation(HeroData heroData)
    {
        // Matches the hero's server key against each entry in the PvE hero list and returns on the
        // first match.
        foreach (RoleHeroBean info in RoleDataCenter.pveRoleHeroList)
        {
            if (heroData.heroServerData.key == info.heroKey)
            {
                return true;
            }
        }
        return false;
    }

    //体力恢复
    public void CanStrengthRaise()
    {
        TimerSchedule.TimerDelegate timer;
        TimerSchedule.TimerDelegate cancelTimer;

        // Sends an argument-less event and removes both pending timers before the current window
        // is checked, so each call restarts the schedule from scratch.
        eventDispatcher.DispatchEvent(RedPointType.CanStrengthRaise.ToString());

        //首先获取当前时间戳
        long time = StrengthRaiseDataCenter.GetCurDayTimeJavaLong();

        //通过时间戳获取当前时间可用的柜子
        strengthResumeTemplateVO curStrengthResumeTmpl = StrengthRaiseDataCenter.GetCurStrengthResumeTmpl(time);

        TimerSchedule.GetInstance().RemoveSchedule(RedPointType.CanStrengthRaise.ToString());
        TimerSchedule.GetInstance().RemoveSchedule(RedPointType.CanStrengthRaise.ToString() + "cancel");

        timer = delegate ()
        {
            eventDispatcher.DispatchEvent(RedPointType.CanStrengthRaise.ToString(), new object[] { 1 });
        };

        cancelTimer = delegate ()
        {
            eventDispatcher.DispatchEvent(RedPointType.CanStrengthRaise.ToString() + "cancel");
        };

        // Adds two timers measured from the same time snapshot. One lights the badge at the next
        // window's start; the other sends the separate "cancel" event at its end. Example: time
        // 1000, start 4600, end 8200 gives light after 3600 and cancel after 7200. If there is no
        // next window, no timers are added.
        CommonDefine.voidfunc func = () =>
        {
            //重新获取下一个阶段的柜子
            strengthResumeTemplateVO nextStrengthResumeTmpl = StrengthRaiseDataCenter.GetNextStrengthResumeTmpl(time);

            if (nextStrengthResumeTmpl != null)
            {
                //添加设置红点定时器
                TimerSchedule.GetInstance().AddSchedule(RedPointType.CanStrengthRaise.ToString(),
                    timer,
                    nextStrengthResumeTmpl.resumeStartTime - time);

                //添加取消红点定时器
                TimerSchedule.GetInstance().AddSchedule(RedPointType.CanStrengthRaise.ToString() + "cancel",
                    cancelTimer,
                    nextStrengthResumeTmpl.resumeEndTime - time);
            }
        };


        if (curStrengthResumeTmpl == null)
        {
            func();
        }
        else  //判断服务器数据是否是当前时间的数据
        {
            // When the current window's ID exceeds the stored status, the badge lights at once and
            // no timers are added. Otherwise the next window is scheduled.
            if (curStrengthResumeTmpl.ID > StrengthRaiseDataCenter.status)  //需要再请求一次服务器数据
            {
                eventDispatcher.DispatchEvent(RedPointType.CanStrengthRaise.ToString(), new object[] { 1 });
            }
            else
            {
                func();
            }

        }
    }

    //播新功能开启红点
    public void NewFunctionOpen(bool isHave)
    {
        if (isHave)
        {
            eventDispatcher.DispatchEvent(RedPointType.NewFunctionOpen.ToString(), new object[] { 1 });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.NewFunctionOpen.ToString());
        }
    }

    //每日任务可以领奖
    public void DailyTaskCanDo()
    {
        // Lights if any daily task is not in the unfinish state, or if boxList has fewer entries
        // than there are chest templates. Example: 3 entries in boxList with 4 chests lights it.
        // The chest check is skipped when the template center instance is null.
        bool isHave = false;
        List<DailyTaskData> dailyData = DailyTaskDatacenter.GetDailyTaskList();
        foreach (DailyTaskData info in dailyData)
        {
            if (info.GetTaskStatus() != DailyTaskData.DailyTaskStatus.unfinish)
            {
                isHave = true;
                break;
            }
        }
        //宝箱是否可领
        List<int> boxList = DailyTaskDatacenter.boxList;
        if (dailychestTemplateVODataCenter.instance != null)
        {
            if (boxList.Count < dailychestTemplateVODataCenter.instance.array.Length)
            {
                isHave = true;
            }
        }
        if (isHave)
        {
            eventDispatcher.DispatchEvent(RedPointType.DailyTaskCanDo.ToString(), new object[] { 1 });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.DailyTaskCanDo.ToString());
        }
    }

    //主线特殊战役可打
    public void BattleWaveSpacialCanFight()
    {
        // Sends 0 when the function is closed, when no attempts remain, or when no wave has
        // replays left; otherwise it sends 1.
        bool isOpen = RoleDataCenter.IsFunctionOpened((int)EmOpenFunctionType.SPEICIAL_DUPLICATE);
        if (!isOpen)
        {
            eventDispatcher.DispatchEvent(RedPointType.BattleWaveSpacialCanFight.ToString(), new object[] { 0 });
            return;
        }

        List<WaveInfo> waveinfo = BattleFieldDataCenter.specialBattleFieldList;
        // Remaining attempts = base elite count + bought − used. Example: 3 + 1 − 4 = 0, so 0 is
        // sent.
        int maxEliteWaveTimes = StaticDataCenter.GetConstVO().eliteBattle + RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes;
        if (maxEliteWaveTimes <= 0)
        {
            eventDispatcher.DispatchEvent(RedPointType.BattleWaveSpacialCanFight.ToString(), new object[] { 0 });
        }
        else
        {
            int couldFightCount = 0;
            foreach (WaveInfo info in waveinfo)
            {
                BattleNormalSetVO tmpl = BattleNormalSetVODataCenter.GetTemplateVO(info.waveId);
                if (tmpl == null) { continue; }

                // Each wave's leftover replays are clamped at 0, so a wave played more often than
                // its limit cannot cancel another wave's leftovers. Example: rePlayTimes 3 with
                // num 5 adds 0, not −2.
                int leftTimes = tmpl.rePlayTimes - info.num;
                if (leftTimes < 0) { leftTimes = 0; }
                couldFightCount += leftTimes;
            }

            if (couldFightCount <= 0)
            {
                eventDispatcher.DispatchEvent(RedPointType.BattleWaveSpacialCanFight.ToString(), new object[] { 0 });
            }
            else
            {
                eventDispatcher.DispatchEvent(RedPointType.BattleWaveSpacialCanFight.ToString(), new object[] { 1 });
            }
        }

    }

    //主线噩梦战役可打
    public void BattleWaveNightmareCanFight()
    {
        // Applies the same checks as the special waves, but uses function 71, the hardBattle
        // constant with hard buy/use counts, and the nightmare wave list.
        bool isOpen = RoleDataCenter.IsFunctionOpened(71);
        if (!isOpen)
        {
            eventDispatcher.DispatchEvent(RedPointType.BattleWaveNightmareCanFight.ToString(), new object[] { 0 });
            return;
        }

        List<WaveInfo> waveinfo = BattleFieldDataCenter.nightmareBattleFieldList;
        int maxEliteWaveTimes = StaticDataCenter.GetConstVO().hardBattle + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes;
        if (maxEliteWaveTimes <= 0)
        {
            eventDispatcher.DispatchEvent(RedPointType.BattleWaveNightmareCanFight.ToString(), new object[] { 0 });
        }
        else
        {
            int couldFightCount = 0;
            foreach (WaveInfo info in waveinfo)
            {
                BattleNormalSetVO tmpl = BattleNormalSetVODataCenter.GetTemplateVO(info.waveId);
                if (tmpl == null) { continue; }

                int leftTimes = tmpl.rePlayTimes - info.num;
                if (leftTimes < 0) { leftTimes = 0; }
                couldFightCount += leftTimes;
            }

            if (couldFightCount <= 0)
            {
                eventDispatcher.DispatchEvent(RedPointType.BattleWaveNightmareCanFight.ToString(), new object[] { 0 });
            }
            else
            {
                eventDispatcher.DispatchEvent(RedPointType.BattleWaveNightmareCanFight.ToString(), new object[] { 1 });
            }
        }

    }

    //运营活动积分兑换 Idx2
    public void OperationActiviyModeExchange()
    {
        // Guarded to run once until RemoveAllData. It turns each activity with modelType 2 into a
        // lit OperationActivity entry.
        if (IsOperationActiviyModeExchange) { return; }
        IsOperationActiviyModeExchange = true;
        List<OperationActiviyData> operationActivityList = OperationActivityDataCenter.GetOperationActivityList();

        foreach (OperationActiviyData item in operationActivityList)
        {
            if (item.activityListData.modelType == 2)
            {
                OperationActiviyModeExchange(item.activityListData.activityId, 1);
            }
        }
    }

    public void OperationActiviyModeExchange(int activityId, int isLight)
    {
        // Builds a one-entry batch of type OperationActivity with param1 set to the activity id,
        // and passes it to HandleRedPointMessage so it is stored and notified like server entries.
        // With isLight 0, it removes the stored entry whose params match, including param2 to
        // param5 as a new RedPointInfo leaves them.
        GC_Red_Point_Msg msg = new GC_Red_Point_Msg();
        msg.redPointsList = new List<RedPointInfo>();
        RedPointInfo info = new RedPointInfo();
        info.isLight = isLight;
        info.type = (int)RedPointType.OperationActivity;
        info.param1 = activityId;
        msg.redPointsList.Add(info);
        HandleRedPointMessage(msg);
    }

    // 公会捐献红点
    public void ClubContributClicked(int isLight)
    {
        // Works the same way for ClubRedPoint, with param1 set to the ContributionTimes index, so
        // lighting and clearing address the same stored entry.
        GC_Red_Point_Msg msg = new GC_Red_Point_Msg();
        msg.redPointsList = new List<RedPointInfo>();
        RedPointInfo info = new RedPointInfo();
        info.isLight = isLight;
        info.type = (int)RedPointType.ClubRedPoint;
        info.param1 = (int)ClubData.Idx.ContributionTimes;
        msg.redPointsList.Add(info);
        HandleRedPointMessage(msg);
    }

    //战灵可合成
    public void GodBeastSoulCanCompound()
    {
        if (GodBeastDataCenter.IsAnyEquipedSoulTypeCouldCompound())
        {
            eventDispatcher.DispatchEvent(RedPointType.GodBeastSoulCanCompound.ToString(),new object[]{1});
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.GodBeastSoulCanCompound.ToString(),new object[]{0});
        }
    }
    //战灵可替换高品质
    public void GodBeastHigherSoulToEquip()
    {
        // The payload is the entry count followed by the list, so a leading 0 means no higher soul
        // was found.
        List<int> list=GodBeastDataCenter.IsThereHigherLvSoulToEquip();
        eventDispatcher.DispatchEvent(RedPointType.GodBeastHigherSoulToEquip.ToString(), new object[] { list.Count, list });
    }

    //饰品碎片可合成
    public void OrnamentChipsCanCompose()
    {
        bool isHave = false;
        List<OrnamentsTemplateVO> listData = OrnamentDataCenter.GetShiPingPickItems();

        // Stops at the first template with enough chips. The payload is only 1 or 0, unlike
        // OrnementCanComposite, which sends the whole list.
        foreach (OrnamentsTemplateVO ornamentsData in listData)
        {
            if (OrnamentDataCenter.IsOrnmentChipsEnough(ornamentsData))
            {
                isHave = true;
                break;
            }
        }

        if (isHave)
        {
            eventDispatcher.DispatchEvent(RedPointType.OrnamentChipsCanCompose.ToString(), new object[] { 1 });
        }
        else
        {
            eventDispatcher.DispatchEvent(RedPointType.OrnamentChipsCanCompose.ToString(), new object[] { 0 });
        }
    }
}
