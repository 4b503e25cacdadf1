/*
 * Keeps the client's copies of server state in static classes: role info, resources and battle
 * record, stamina and energy, opened function ids, hero lineups, shop entries with VIP purchase
 * limits, stamina resume windows, the server clock offset and chat history. Each handler takes a
 * server message and first compares stored values with the incoming ones to fire UI effects, guide
 * events or red points. It then replaces the stored data and calls DynamicDataCenter.ReceiveData
 * with a data type so listeners refresh. SetRoleInfo must run before the role update handlers,
 * UpdateStrengthNotify and the shop's VIP lookups, because they read roleInfoData.roleInfoBean
 * without a null check. SystemDataCenter.ServerTime sets the millisecond offset that every
 * server-time helper below subtracts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FengBao_StaticData;

/// <summary>
/// 角色信息数据
/// </summary>
public class RoleDataCenter
{
    /// <summary>
    /// Clears LoginManager.isYKLogin and shows a localized success popup; it touches no stored role
    /// data.
    /// </summary>
    public static void OnBindAccountOK()
    {
        LoginManager.isYKLogin = false;
        UIPopTipsManager.PopText(StormLocalization.Get("Login_bindAccountSuccess"), true);
    }

    #region 基本信息

    /*角色信息接受*/
    public static void SetRoleInfo(GC_Loading_Role_Msg info)
    {
        // The whole loading message is kept, and the Updata* handlers below later replace its
        // roleInfoBean, roleResBean and roleWarBean one at a time.
        roleInfoData = info;
        // Resets the baseline that UpdateNoWarTime subtracts from, so the countdown received here
        // is reduced only by time elapsed after this point.
        RoleDataCenter.lastUpdateNoWarTime = Time.realtimeSinceStartup;
        DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);

        RedPointManager.GetInstance().BattleFiledEliteCanFight();
        RedPointManager.GetInstance().DailyTaskCanDo();     
		// The platform controller is fetched again for the call, and the null check keeps
		// platforms without a controller from throwing.
		if (PlatformManager.GetInstance().GetCurrentPlatformController() != null)
		{
			PlatformManager.GetInstance().GetCurrentPlatformController().pxSaveRoleInfo();
		}

    }

    //角色信息 玩家指定
    public static void setGameInfo(int type)
    {
        //1 玩家选择服务器 2 创建角色 3 角色升级 4 玩家创建或者进入帮会
        BasePlatform curPlatform = PlatformManager.GetInstance().GetCurrentPlatformController();
        // Nothing is reported without a platform controller, and only platform types 24 and 31
        // report anything at all.
        if (curPlatform != null)
        {
            if (Main.platformType == 24)
            {
                // These defaults are sent when LoginManager has no effective server, so the SDK
                // call still receives non-null strings.
                string quickServerID = "0";
                string quickServerName = string.Empty;
                if (LoginManager.GetEffectServerInfo() != null)
                {
                    quickServerID = LoginManager.GetEffectServerInfo().serverID.ToString();
                    quickServerName = LoginManager.GetEffectServerInfo().serverName;
                }

                // Appending string.Empty turns roleKey into a string; the level and VIP level are
                // sent as text as well.
                ZhangQuGameSdk.setGameInfo(type, quickServerName, quickServerID,
                    roleInfoData.roleInfoBean.name,
                    roleInfoData.roleInfoBean.roleKey + string.Empty,
                    roleInfoData.roleInfoBean.lv.ToString(),
                    roleInfoData.roleInfoBean.vipLv.ToString()
                );
            } else if (Main.platformType == 31)
            {
				// For this platform only the type is forwarded, reduced to whether it equals 1.
				QuickSDKGameSdk.UploadUserInfo(type == 1);
            }
        }
    }

    //角色名
    public static void UpdateRoleName(string name)
    {
        roleInfoData.roleInfoBean.name = name;
        DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
    }

    /*角色基本信息数据更新*/
    public static void UpdataRoleBaseMsg(GC_Update_Role_Msg info)
    {
        bool isLevelup = false;
        //过滤掉角色等级
        if (roleInfoData != null && roleInfoData.roleInfoBean.lv != info.roleInfoBean.lv)
        {
            isLevelup = true;
            if (BeginnersGuideLogic.HasPlayed() == false)
            {
                RoleDataCenter.isShowLevelUpPanel = true;
                // The panel opens at once only in the city while the sweep result panel is closed;
                // in other cases isShowLevelUpPanel stays true for later code to act on.
                if (Main.IsInCity() && !FbSaoDangResultpanel.isOpened)
                {
                    UIPanelManagerMainCity.GetInstance().OpenPanel("LevelUpNotepanel");
                }
            }
        }

        // Leaving a club is detected as the club id going from nonzero to zero, and the notice
        // appears only while in the club scene, using the ReturnToCityScene callback name.
        if (roleInfoData.roleInfoBean.clubId != 0 && info.roleInfoBean.clubId == 0)
        {
            if (Main.curState == GameState.GS_CLUB)
            {
                MUtils.ShowNotice(StormLocalization.Get("Club_You_Exited_Club"), Main.GetInstance().gameObject, "ReturnToCityScene");
            }
        }

        // The new bean replaces the old reference only after every old-versus-new comparison above
        // has run.
        roleInfoData.roleInfoBean = info.roleInfoBean;

        //上传
        if (isLevelup && Main.platformType == 31)
        {
            RoleDataCenter.setGameInfo(3);
        }

        DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
        RedPointManager.GetInstance().DailyTaskCanDo();     
    }

    /*角色资源信息数据更新*/
    public static void UpdataRoleResourceMsg(GC_Update_RoleRes_Msg info)
    {
        //钻石
        if (roleInfoData != null && roleInfoData.roleResBean.diamond < info.roleResBean.diamond)
        {
            if ((Main.curState == GameState.GS_CITY && !RouletteLogic.isRouletteUIShow) ||
                Main.curState == GameState.GS_CLUB)
            {
                UIPanelManagerGlobal.GetInstance().yuanBaoEffect.Play();
            }
        }
        if (roleInfoData.roleResBean.expPool != info.roleResBean.expPool)
        {
            RoleDataCenter.OnExpPoolChanged(roleInfoData.roleResBean.expPool, info.roleResBean.expPool);
        }

        roleInfoData.roleResBean = info.roleResBean;

        DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
    }

    /*角色战况信息数据更新*/
    public static void UpdataRoleBattleMsg(GC_Update_RoleWar_Msg info)
    {
        // A change in maxWave sets the new-wave flag, clears the PlayerPrefs key to 0 and hands
        // the new wave to the dialogue logic.
        if (roleInfoData.roleWarBean.maxWave != info.roleWarBean.maxWave)
        {
            isNewNormalWaveOpened = true;
            PlayerPrefs.SetInt("IsNewNormalWavePlayed", 0);
            DialogueLogic.SetOpenNewWaveDlg(info.roleWarBean.maxWave);
            // Only this exact maxWave value sends the guide event with argument 39.
            if (info.roleWarBean.maxWave == 310)
            {
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, 39);
            }
        }
        // A change in maxWaveEssence sets both the opened flag and the notice flag; nothing here
        // clears either one.
        if (roleInfoData.roleWarBean.maxWaveEssence != info.roleWarBean.maxWaveEssence)
        {
            isNewSpecialWaveOpened = true;
            isNewSpecialWaveOpenedNoticePlay = true;
        }

        roleInfoData.roleWarBean = info.roleWarBean;
        // Like SetRoleInfo, this restarts the no-war countdown baseline.
        RoleDataCenter.lastUpdateNoWarTime = Time.realtimeSinceStartup;
        
        DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);

        //战场精英通知
        RedPointManager.GetInstance().BattleFiledEliteCanFight();
    }

    #endregion

    #region 体力能量信息

    /// <summary>
    /// DateTime.Now.Ticks are local time in 100-nanosecond units. lastPhysical and lastEnergy end
    /// up as the smaller of the previous and new values: old 50 and new 30 gives 30, and old 30 and
    /// new 50 also gives 30. On the first receipt, while strengthEnergyInfo is null, both keep
    /// their earlier values.
    /// </summary>
    public static void UpdateRoleStrengthEnergyInfo(PhysicalInfo info)
    {
        StrengthEnergyStation.dataReceiveTime = System.DateTime.Now.Ticks;
        if (RoleDataCenter.strengthEnergyInfo != null)
        {
            if (info.physical < RoleDataCenter.strengthEnergyInfo.physical)
            {
                RoleDataCenter.lastPhysical = info.physical;
            }
            else
            {
                RoleDataCenter.lastPhysical = RoleDataCenter.strengthEnergyInfo.physical;
            }

            if (info.energy < RoleDataCenter.strengthEnergyInfo.energy)
            {
                RoleDataCenter.lastEnergy = info.energy;
            }
            else
            {
                RoleDataCenter.lastEnergy = RoleDataCenter.strengthEnergyInfo.energy;
            }
        }

        // Must be stored before UpdateStrengthNotify, which reads strengthEnergyInfo.physical.
        RoleDataCenter.strengthEnergyInfo = info;

        //刷新通知
        UpdateStrengthNotify();

        DynamicDataCenter.ReceiveData(EmDataType.PLAYER_STRENGTH_ENERY);
    }

    #endregion

    #region 其他信息

    /// <summary>
    /// Counts nowarTime down in milliseconds by the real time elapsed since lastUpdateNoWarTime.
    /// For example, 5000 with 2.5 s elapsed becomes 2500.
    /// </summary>
    public static void UpdateNoWarTime()
    {
        float time = Time.realtimeSinceStartup;
        //玩家当天未战斗时间
        if (roleInfoData != null && roleInfoData.roleInfoBean != null)
        {
            if (roleInfoData.roleInfoBean.nowarTime > 0)
            {
                roleInfoData.roleInfoBean.nowarTime -= (long)((time - lastUpdateNoWarTime) * 1000);
                // An exact hit on 0 is set to -1 so that the next block clamps it and broadcasts
                // once, the same as an overshoot below zero. When the value is already 0, neither
                // branch runs and nothing is broadcast.
                if (roleInfoData.roleInfoBean.nowarTime == 0)
                {
                    roleInfoData.roleInfoBean.nowarTime = -1;
                }
            }
            if (roleInfoData.roleInfoBean.nowarTime < 0)
            {
                roleInfoData.roleInfoBean.nowarTime = 0;
                DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
            }
            // The baseline advances on every call that finds a role bean, including after the
            // countdown has reached 0.
            lastUpdateNoWarTime = time;
        }
    }

    #endregion

    #region 新功能开启消息

    /// <summary>
    /// Replaces the whole opened-function set with the server's full list, then tells the main city
    /// panel if one exists.
    /// </summary>
    public static void OnOpenedFunctionDataReceived(GC_Load_OpenFunction_Msg msg)
    {
        functionOpenStatus.Clear();
        foreach (OpenFunctionBean openFunction in msg.openFunctionList)
        {
            functionOpenStatus.Add(openFunction.openFunctionId);
        }

        if (MainCityUIPanel.instance != null)
        {
            MainCityUIPanel.instance.OnOpenedFunctionDataReceived();
        }

        DynamicDataCenter.ReceiveData(EmDataType.NEW_FUNCTION_OPEN);
    }

    /// <summary>
    /// New ids are appended without a duplicate check, so the list may repeat ids; callers only use
    /// Contains. Each id also goes to the guide while it has not been played.
    /// </summary>
    public static void OnNewFunctionOpened(GC_Update_OpenFunction_Msg msg)
    {
        //更新开启功能列表
        foreach (OpenFunctionBean openFunction in msg.openFunctionList)
        {
            functionOpenStatus.Add(openFunction.openFunctionId);
            if (!BeginnersGuideLogic.HasPlayed())
            {
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, openFunction.openFunctionId);
            }
        }

        //有需要主动获取信息的功能开启，推送消息
        RoleDataCenter.GetNewFunctionMsg(msg);

        //开启的功能中需要红点提示及特殊功能
        foreach (OpenFunctionBean openFunction in msg.openFunctionList)
        {
            NewFunctionTemplateVO newFunction = NewFunctionTemplateVODataCenter.GetTemplateVO(openFunction.openFunctionId);
            if (newFunction != null && newFunction.isPrompt == 1)
            {
                RedPointManager.GetInstance().NewFunctionOpen(true);
                if (newFunction.ID == 42)
                {
                    isSpecialWaveFunctionOpened = true;
                }
                break;
            }
        }

        DynamicDataCenter.ReceiveData(EmDataType.NEW_FUNCTION_OPEN);
    }

    /// <summary>
    /// Forwards the old and new pool values to the hero info panel only while it has an instance.
    /// </summary>
    private static void OnExpPoolChanged(int oldValue, int newValue)
    {
        if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.OnRoleExpPoolChanged(oldValue, newValue);
        }
    }

    //拉去新开启功能对应消息
    private static void GetNewFunctionMsg(GC_Update_OpenFunction_Msg msg)
    {
        // Each known function id sends its own fetch request with true; ids without a case are
        // skipped.
        foreach (OpenFunctionBean openFunction in msg.openFunctionList)
        {
            switch (openFunction.openFunctionId)
            {
                case 5:   //签到
                    {
                        SignInCGMessage.CG_Show_SignIn(true);
                    }
                    break;
                case 3:   //招兵
                    {
                        RecruitCGMessage.CG_Show_Recruit(true);
                    }
                    break;
                case 27:   //密市
                    {
                        MysteryShopCGMessage.CG_Show_MysteryShop(true);
                    }
                    break;
                case 25:   //成长基金
                    {
                         LevelupfundCGMessage.CG_Show_LevelUpFund(true);
                    }
                    break;
                case 12:   //竞技
                    {
                         ArenaCGMessage.CG_Show_Arena(true);
                    }
                    break;
                case 19:    //邮件
                    {
                         MailDataCenter.CheckMailList(true);
                    }
                    break;
                case 29:  //踏破乾坤
                    {
                        ClimbCGMessage.CG_Get_ClimbInfo(true);
                    }
                    break;
                case 30:  //世界首领
                    {
                        BossCGMessage.CG_Get_BossList(true);
                    }
                    break;
                case 22:  //征讨敌将
                    {
                        WarDailyCGMessage.CG_WarDaily_ChallengeTimes(true);
                    }
                    break;
                case 28:  //特价商铺
                    {
                        SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(1, true);
                    }
                    break;
                case 23:  //将星祈愿
                    {
                        LotteryCGMessage.CG_Show_Lottery(true);
                    }
                    break;
            }
        }
    }

    #endregion

    /// <summary>
    /// 获取下一级vip特权可享受数据
    /// </summary>
    /// <returns></returns>
    public static VipPrivilegeTemplateVO GetVipPrivilegeTemplateVo()
    {
        // Looks up the next level's template: at VIP 3 it asks for level 4. The result is whatever
        // the data center returns for that id.
        int myVipLv = roleInfoData.roleInfoBean.vipLv;
        VipPrivilegeTemplateVO nextVo = VipPrivilegeTemplateVODataCenter.GetTemplateVO(myVipLv + 1);
        return nextVo;
    }

    /// <summary>
    /// 判断功能是否开启（供外部直接调用，会判断后提示下一个开启功能）
    /// </summary>
    /// <param name="functionID"></param>
    /// <returns></returns>
    public static bool CheckFunctionOpenStateAndShowInfo(EmFunctionID functionID)
    {
        // When the function is closed, the template's clickTips key is localized and shown. This
        // needs a template to exist for the id.
        if (IsFunctionOpened((int)functionID) == false)
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)functionID);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips), (UILogPanel.handlefunc)null, (UILogPanel.handlefunc)null);
            return false;
        }
        return true;
    }

    /// <summary>
    /// 判断功能是否开启（供内部使用，只判断功能是否开启）
    /// </summary>
    /// <param name="functionID"></param>
    /// <returns></returns>
    public static bool IsFunctionOpened(int functionID)
    {
        // Ids of zero or below count as opened, so checks without a function condition always
        // pass.
        if (functionID <= 0)
        {
            //为0时表示未开启任何功能或检查条件
            return true;
        }
        else
        {
            // Id 601 has no entry of its own here; it counts as opened when 29 or 92 is in the
            // set.
            if (functionID == 601)
            {
                return functionOpenStatus.Contains(29) || functionOpenStatus.Contains(92);
            }

            return functionOpenStatus.Contains(functionID);
        }
    }

    /// <summary>
    /// 刷新玩家pvp英雄数据
    /// </summary>
    /// <param name="msg"></param>
    public static void RefreshRolePvpHero(GC_Role_PvpHero_Msg msg)
    {
        // The message's list is stored by reference, so RemoveAllDatas later clears that same list
        // object.
        RoleDataCenter.pvpRoleHeroList = msg.roleHeroList;

        //更新英雄红点提示
        RedPointManager.GetInstance().PvpHaveStrongHero();
        RedPointManager.GetInstance().HeroHasStrongEquip();
    }

    /// <summary>
    /// 刷新玩家pve英雄数据
    /// </summary>
    /// <param name="msg"></param>
    public static void RefreshRolePveHero(GC_Role_PveHero_Msg msg)
    {
        RoleDataCenter.pveRoleHeroList = msg.roleHeroList;

        //更新英雄红点提示
        RedPointManager.GetInstance().HeroHasStrongEquip();
    }

    /// <summary>
    /// Resets the per-account state. roleInfoData becomes a fresh empty message, not null. The wave
    /// flags, lastPhysical, lastEnergy, playOneLouderTime and isSpecialWaveFunctionOpened are not
    /// touched here.
    /// </summary>
    public static void RemoveAllDatas()
    {
        roleInfoData = new GC_Loading_Role_Msg();
        requestLouderTime = 0f;

        systemBroadcastList.Clear();
        curPlaySystemBroadcastIndex = 0;

        RoleDataCenter.lastUpdateNoWarTime = 0;
        strengthEnergyInfo = null;

        functionOpenStatus.Clear();
        isShowLevelUpPanel = false;

        RoleDataCenter.pvpRoleHeroList.Clear();
        RoleDataCenter.pveRoleHeroList.Clear();
    }

    #region 注册/激活
    /// <summary>
    /// 更新推送
    /// </summary>
    public static void UpdateStrengthNotify()
    {
        // Notification 1 is always cancelled and is scheduled again only when stamina is below the
        // level's cap. This needs strengthEnergyInfo to be set.
        int curLevel = roleInfoData.roleInfoBean.lv;
        PlayerExpTemplateVO curLevelVo = PlayerExpTemplateVODataCenter.GetTemplateVO(curLevel);
        if (curLevelVo == null)
        {
            NotificationManager.GetInstance().CancelNotify(1);
        }
        else
        {
            NotificationManager.GetInstance().CancelNotify(1);
            int curStrength = strengthEnergyInfo.physical;
            constantTemplateVO curConst = constantTemplateVODataCenter.GetTemplateVO(1);
            if (curStrength < curLevelVo.physical)
            {
                // The delay is (cap - current) × strengthInterval minutes, in milliseconds: cap
                // 100, current 90 and interval 6 give 10 × 6 × 60 × 1000 = 3,600,000. The long
                // cast comes first, so the products are computed in long.
                long delayTime = (long)(curLevelVo.physical - curStrength) * curConst.strengthInterval * 60L * 1000L;
                NotificationManager.GetInstance().NoitfyStrength(delayTime);
            }

        }
    }
    #endregion

    /// <summary>
    /// Compares against diamonds, and an amount equal to the balance counts as enough.
    /// </summary>
    public static bool CheckGoldEnough(int num)
    {
        return (num <= roleInfoData.roleResBean.diamond);
    }

    #region 字段
    //玩家信息
    public static GC_Loading_Role_Msg roleInfoData = new GC_Loading_Role_Msg();
    /// <summary>
    /// A Time.realtimeSinceStartup value in seconds, used as the baseline for the no-war countdown.
    /// </summary>
    public static float lastUpdateNoWarTime;

    public static float requestLouderTime = 0f;
    public static float playOneLouderTime = 0f;

    //新区开放功能漏判断，保存一下之前的功能状态（原先保存整个消息结构，用于inscreasenum的判断。现在通过基本信息的progvalue判断）
    public static bool isNewNormalWaveOpened = false;
    public static bool isNewSpecialWaveOpened = false;  
    public static bool isNewNightmareWaveOpened = false;
    public static bool isNewSpecialWaveOpenedNoticePlay = false;
    

    //体力能量信息
    public static PhysicalInfo strengthEnergyInfo = null;
    /// <summary>
    /// Holds the smaller of the previous and latest stamina values, as set in
    /// UpdateRoleStrengthEnergyInfo.
    /// </summary>
    public static int lastPhysical;
    public static int lastEnergy;

    //开启的功能id
    private static List<int> functionOpenStatus = new List<int>();

    /// <summary>
    /// 是否显示等级提升面板
    /// </summary>
    public static bool isShowLevelUpPanel = false;

    public static bool isSpecialWaveFunctionOpened = false;

    //系统广播
    public static List<Broadcast> systemBroadcastList = new List<Broadcast>();
    /// <summary>
    /// Reset to 0 together with the broadcast list in RemoveAllDatas.
    /// </summary>
    public static int curPlaySystemBroadcastIndex = 0;

    //pvp防守阵站英雄位置
    public static List<RoleHeroBean> pvpRoleHeroList = new List<RoleHeroBean>();
    //pve战斗阵容英雄位置
    public static List<RoleHeroBean> pveRoleHeroList = new List<RoleHeroBean>();

    #endregion
}

/// <summary>
/// One shop entry. It pairs a PvP shop template with the remaining purchase count num and the
/// latest server MallInfo. Shop lists are ordered by CompareTo, with buyable entries first.
/// </summary>
public class ShopData : System.IComparable
{
    public PvPshopTemplateVO tmpl = null;
    //当前可购买数量
    public int num = 0;
    public int id = 0;
    public MallInfo mallInfo = null;

    public EItemType GetCostType()
    {
        return (EItemType)(tmpl.coinType);
    }

    /// <summary>
    /// With isIncreasing == 1, each unit i costs price + ((count + i) / increasingParameter) ×
    /// increasingPrice, using integer division, so increasingParameter must be nonzero. Example:
    /// price 100, parameter 5, step 20, count 8, num 3 gives 120 + 120 + 140 = 380.
    /// </summary>
    public int GetPrice(int num)
    {
        int nowPrice = tmpl.price;
        int price = 0;
        if (tmpl.isIncreasing == 1)
        {
            int count = 0;
            if (mallInfo != null)  
            {
                count = mallInfo.incrementBuyCount;
            }
            for (int i = 0; i < num; ++i)
            {
                price += (nowPrice + ((count+i) / tmpl.increasingParameter) * tmpl.increasingPrice);
            }
        }
        else
        { 
            price = nowPrice * num;
        }

        // The discount is in ten-thousandths with integer truncation: 380 at 8000 gives 304. The
        // product price × discount is computed as int.
        if (mallInfo != null)
        {
            if (mallInfo.isDiscount == 1)
            {
                price = price * mallInfo.discount / 10000;
            }
        }
        return price;
    }

    public bool IsCanQuickBuy()
    {
        if(tmpl.isFast == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns -1 for shopModel 1; otherwise it returns the remaining count num.
    /// </summary>
    public int GetCanBuyNum()
    {
        if(tmpl.shopModel == 1)
        {
            return -1;
        }
        return num;
    }

    //剩余可购买数量
    public int GetLimitBuyNum()
    {
        if(tmpl.shopModel == 1)
        {
            return -1;
        }
        return GetVipLimitNum();
    }

    /*
    * 返回VIP限购最大
    */
    public int GetVipLimitNum()
    {
        int vipLev = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        return GetPointVipLimitNum(vipLev);
    }

    /*
     * 返回VIP限购最大
     */
    public int GetPointVipLimitNum(int vipLev)
    {
        if (tmpl.shopModel == 1)
        {
            return -1;
        }
        int ret = 0;
        switch (vipLev)
        {
            case 0:
                ret = tmpl.purchaseQuantity;
                break;
            case 1:
                ret = tmpl.v1;
                break;
            case 2:
                ret = tmpl.v2;
                break;
            case 3:
                ret = tmpl.v3;
                break;
            case 4:
                ret = tmpl.v4;
                break;
            case 5:
                ret = tmpl.v5;
                break;
            case 6:
                ret = tmpl.v6;
                break;
            case 7:
                ret = tmpl.v7;
                break;
            case 8:
                ret = tmpl.v8;
                break;
            case 9:
                ret = tmpl.v9;
                break;
            case 10:
                ret = tmpl.v10;
                break;
            case 11:
                ret = tmpl.v11;
                break;
            case 12:
                ret = tmpl.v12;
                break;
            case 13:
                ret = tmpl.v13;
                break;
            case 14:
                ret = tmpl.v14;
                break;
            case 15:
                ret = tmpl.v15;
                break;
        }
        return ret;
    }

    /// <summary>
    /// Checks run in this order: non-positive amount, then stock (skipped for shopModel 1), then
    /// per-shop-type currency and requirement checks, and only then the purchase request. The price
    /// is computed before the stock check, so GetPrice's rules apply even on refused purchases.
    /// </summary>
    public void Buy(int sellNum)
    {
        if(sellNum <= 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("SHOP_ITEM_REACH_LIMIT"), null, null, null);
            return;
        }

        int totalPrice = GetPrice(sellNum);
        if (num <= 0 && tmpl.shopModel != 1)
        {
            MUtils.ShowNotice(StormLocalization.Get("SHOP_ITEM_REACH_LIMIT"), null, null, null);
            return;
        }

        //比赛商店
        if (tmpl.shopType == 2)
        {
            // For shopType 2 the player's PvP rank must be at most the template's ranking value,
            // and currency is checked first.
            int mRank = RankingDataCenter.selfPvpRank;

            if (totalPrice > ShopUtil.GetCostOwnNum((EItemType)tmpl.coinType))
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, ((EItemType)tmpl.coinType));
            }
            else if (mRank <= tmpl.ranking)
            {
                MallCGMessage.CG_Buy_Mall(tmpl.shopType, tmpl.ID, sellNum, true);
            }
            else
            {
                MUtils.ShowNotice(StormLocalization.Get("RankLess"), null, null, null);
            }
        }
        else if (tmpl.shopType == 8 || tmpl.shopType == 7)
        {
            // For shop types 7 and 8 the club level must reach the template's ranking value. The
            // club level is read before the currency check, so ClubDataCenter.clubInfo must be
            // set.
            int mClubGrade = ClubDataCenter.clubInfo.lv;

            if (totalPrice > ShopUtil.GetCostOwnNum((EItemType)tmpl.coinType))
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, ((EItemType)tmpl.coinType));
            }
            else if (mClubGrade >= tmpl.ranking)
            {
                MallCGMessage.CG_Buy_Mall(tmpl.shopType, tmpl.ID, sellNum, true);
            }
            else
            {
                MUtils.ShowNotice(StormLocalization.Get("Club_Level_less"), null, null, null);
            }
        }else if(tmpl.shopType == ShopDataCenter.GRABMINE_SHOP)
        {
            // This branch and the final else behave the same: too little currency opens
            // MaterialOriginPanel for that coin type, and otherwise the request is sent.
            if (totalPrice > ShopUtil.GetCostOwnNum((EItemType)tmpl.coinType))
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, ((EItemType)tmpl.coinType));
            }
            else
            {
                MallCGMessage.CG_Buy_Mall(tmpl.shopType, tmpl.ID, sellNum, true);
            }
        }
        else
        {
            if (totalPrice > ShopUtil.GetCostOwnNum((EItemType)tmpl.coinType))
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, ((EItemType)tmpl.coinType));
            }
            else
            {
                MallCGMessage.CG_Buy_Mall(tmpl.shopType, tmpl.ID, sellNum, true);
            }
        }
    }

    #region IComparable接口实现
    /// <summary>
    /// A non-ShopData argument returns 1. Buyable entries come before unbuyable ones and are
    /// ordered by sort. Among unbuyable entries, those whose VIP requirement is above the player's
    /// level come first: true.CompareTo(false) is 1 and is negated to -1. Ties fall back to
    /// template vip, then sort.
    /// </summary>
    public int CompareTo(object other)
    {
        ShopData otherData = other as ShopData;
        int vipLev = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        if (otherData == null)
        {
            return 1;
        }
        bool isCanBuy = this.isCanBuy();
        bool otherCanBuy = otherData.isCanBuy();
        if (isCanBuy == otherCanBuy)
        {
            if (isCanBuy)
            {
                return this.tmpl.sort.CompareTo(otherData.tmpl.sort);
            }
            else
            {
                bool vipNotEnough = this.tmpl.vip > vipLev;
                bool otherVipNotEnough = otherData.tmpl.vip > vipLev;
                if (vipNotEnough == otherVipNotEnough)
                {
                    if (this.tmpl.vip == otherData.tmpl.vip)
                    {
                        return this.tmpl.sort.CompareTo(otherData.tmpl.sort);
                    }
                    else
                    {
                        return this.tmpl.vip.CompareTo(otherData.tmpl.vip);
                    }
                }
                else
                {
                    return -vipNotEnough.CompareTo(otherVipNotEnough);
                }
            }
        }
        else if (isCanBuy)
        {
            return -1;
        }
        else
        {
            return 1;
        }
    }
    #endregion

    /// <summary>
    /// Buyable means shopModel 1, stock left or isGrowth &gt; 0, and also a VIP level at or above
    /// the template's vip.
    /// </summary>
    public bool isCanBuy()
    {
        int vipLev = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        bool isCanBuy = (tmpl.shopModel == 1 || num > 0 || tmpl.isGrowth > 0) && vipLev >= tmpl.vip;
        return isCanBuy;
    }
}

/// <summary>
/// 商店数据类
/// </summary>
public class ShopDataCenter
{
    /// <summary>
    /// Keyed by template ID; Dictionary.Add throws if two templates share an ID.
    /// </summary>
    private static Dictionary<int, ShopData> shopDic = new Dictionary<int, ShopData>();

    public static List<ShopData> matchShopList = new List<ShopData>();

    public static List<ShopData> rewardShopList = new List<ShopData>();

    public static List<ShopData> goldShopList = new List<ShopData>();
    
    public static List<ShopData> treasureShopList = new List<ShopData>();

    public static List<ShopData> clubNormalShopList = new List<ShopData>();
    public static List<ShopData> clubRewardShopList = new List<ShopData>();
    public static List<ShopData> giftShopList = new List<ShopData>();

    public static List<ShopData> shakeDiceShopList = new List<ShopData>();

    //荣耀竞技商店
    public static List<ShopData> competitionShopList = new List<ShopData>();

    public static List<ShopData> rouletteShopList = new List<ShopData>();

    public static List<ShopData> grabMineShopList = new List<ShopData>();

    public const int MATCH_SHOP = 1; //竞技商店
    public const int REWARD_SHOP= 2; //xx商店
    public const int GOLD_SHOP = 3;  //元宝商店
    public const int TEARSURE_SHOP = 6; //寻宝商店
    public const int CLUB_NORMAL_SHOP = 7;  //帮会普通
    public const int CLUB_REWARD_SHOP = 8;  //帮会贡献
    public const int GIFT_SHOP = 9; //翻牌商店
    public const int SHAKE_DICE_SHOP = 10;  //摇骰子商店
    public const int COMPETITION_SHOP = 11;     //荣耀竞技商店
    public const int PLAYTURN_SHOP = 12;        //大富翁商店
    public const int GRABMINE_SHOP = 13;        //争霸玄铁商店

    /// <summary>
    /// Rebuilds every entry from the template table, with num starting at the current VIP cap. Shop
    /// types without a branch here, such as 4 or 5, are only reachable through shopDic.
    /// </summary>
    public static void InitShopDic()
    {
        shopDic.Clear();
        matchShopList.Clear();
        rewardShopList.Clear();
        goldShopList.Clear();
        treasureShopList.Clear();
        clubNormalShopList.Clear();
        clubRewardShopList.Clear();
        giftShopList.Clear();
        shakeDiceShopList.Clear();
        competitionShopList.Clear();
        rouletteShopList.Clear();
        grabMineShopList.Clear();

        PvPshopTemplateVO[] templateList = PvPshopTemplateVODataCenter.instance.array;
        foreach (PvPshopTemplateVO template in templateList)
        {
            if (template == null)
            {
                Debug.LogError("PvPshopTemplateVODataCenter contain null");
                continue;
            }
            ShopData shopData = new ShopData();
            shopData.tmpl = template;
            shopData.num = shopData.GetVipLimitNum();
            shopData.id = template.ID;
            shopDic.Add(template.ID, shopData);
            if (template.shopType == MATCH_SHOP)
            {
                InsertItem(matchShopList, shopData);
            }
            else if (template.shopType == REWARD_SHOP)
            {
                InsertItem(rewardShopList, shopData);
            }
            else if (template.shopType == GOLD_SHOP)
            {
                InsertItem(goldShopList, shopData);
            }
            else if(template.shopType == TEARSURE_SHOP)
            {
                InsertItem(treasureShopList, shopData);
            }
            else if (template.shopType == CLUB_NORMAL_SHOP)
            {
                InsertItem(clubNormalShopList, shopData);
            }
            else if (template.shopType == CLUB_REWARD_SHOP)
            {
                InsertItem(clubRewardShopList, shopData);
            }
            else if (template.shopType == GIFT_SHOP)
            {
                InsertItem(giftShopList, shopData);
            }
            else if(template.shopType == SHAKE_DICE_SHOP)
            {
                InsertItem(shakeDiceShopList, shopData);
            }
            else if (template.shopType == COMPETITION_SHOP)
            {
                InsertItem(competitionShopList, shopData);
            } else if(template.shopType == PLAYTURN_SHOP)
            {
                InsertItem(rouletteShopList, shopData);
            } else if (template.shopType == GRABMINE_SHOP)
            {
                InsertItem(grabMineShopList, shopData);
            }
        }
    }

    /// <summary>
    /// Inserts after the last element whose sort is less than or equal to the item's, which keeps
    /// the list ascending with equal sorts in template order. Example: [1, 3, 3, 5] plus 3 gives
    /// index 2, insertion at 3 and [1, 3, 3, 3, 5].
    /// </summary>
    private static void InsertItem(List<ShopData> list, ShopData item)
    {
        if ((list == null) || (item == null))
        {
            return;
        }
        int index = -1;
        for (int i = 0; i < list.Count; i++)
        {
            if (item.tmpl.sort >= list[i].tmpl.sort)
            {
                index = i;
            }
        }
        list.Insert(index + 1, item);
    }

    //服务器显示各个商店的信息
    public static void ShowMallList(GC_Show_Mall_List_Msg msg)
    {
        //重新激活当前商店列表项到正常状态
        InitShopDic();

        //记录各商店当前剩余购买次数
        foreach (MallInfo item in msg.mallInfoList)
        {
            RefreshOneShopData(item);
        }
        DynamicDataCenter.ReceiveData(EmDataType.SHOP_SHOW_LIST, new object[] { msg });
    }

    //服务器购买商店东西之后下传当前信息
    public static void BuyMall(GC_Buy_Mall_Msg msg)
    {
        // Updates only the bought entry from the server's mall info before the success popup and
        // broadcast.
        RefreshOneShopData(msg.mallInfo);
        UIPopTipsManager.PopText(StormLocalization.Get("ShopBuySuccess"), true);
        DynamicDataCenter.ReceiveData(EmDataType.SHOP_BUY, new object[] { msg });
    }

    /// <summary>
    /// Unknown shop ids are ignored. num becomes the VIP cap minus the server's buy count, floored
    /// at 0: cap 5 with 7 bought gives 0.
    /// </summary>
    public static void RefreshOneShopData(MallInfo item)
    {
        if(shopDic.ContainsKey(item.shopId) == true)
        {
            ShopData shopData = shopDic[item.shopId];
            shopData.num = shopData.GetVipLimitNum() - item.buyCount;
            shopData.mallInfo = item;
            if(shopData.num < 0)
            {
                shopData.num = 0;
            }
        }
    }

    /// <summary>
    /// Recomputes caps, for example after a VIP change, without the floor: cap 3 with 5 bought
    /// gives -2, which isCanBuy treats the same as 0.
    /// </summary>
    public static void RefreshAllShopData()
    {
        foreach (ShopData shopData in shopDic.Values)
        {
            if (shopData.mallInfo == null)
            {
                shopData.num = shopData.GetVipLimitNum();
            }
            else
            {
                shopData.num = shopData.GetVipLimitNum() - shopData.mallInfo.buyCount;   
            }
        }
    }

    /// <summary>
    /// 快速购买信息
    /// </summary>
    /// <param name="type"></param>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public static ShopData QuickShopBuyInfo(EItemType type, int itemId)
    {
        // Searches only the gold shop list and returns the first entry in sort order that matches
        // item type and id, or null.
        ShopData shopInfo = null;
        foreach(ShopData shopDataInfo in goldShopList)
        {
            if(shopDataInfo.tmpl.itmeType == (int)type && shopDataInfo.tmpl.itmeID == itemId)
            {
                shopInfo = shopDataInfo;
                return shopInfo;
            }
        }
        return null;
    }

}

/// <summary>
/// 体力能量恢复相关数据
/// </summary>
public class StrengthRaiseDataCenter
{    
    //体力加倍状态，值为1时才表示正常
    public static int status = 0;

    /// <summary>
    /// Stores the doubled-stamina status from the message and reevaluates its red point.
    /// </summary>
    public static void RefreshStrengthRaiseData(PhysicalInfo info)
    {
        status = info.freeAddPhysicalStatus;
        RedPointManager.GetInstance().CanStrengthRaise();
    }

    /// <summary>
    /// Milliseconds since midnight of the server-adjusted local time: 01:02:03.004 gives 3,723,004.
    /// </summary>
    public static long GetCurDayTimeJavaLong()
    {
        DateTime now = SystemDataCenter.GetServerDateTime();
        long timeJavaLong = now.Hour * 60L * 60L * 1000L + now.Minute * 60L * 1000L + now.Second * 1000L + now.Millisecond;
        return timeJavaLong;
    }

    //服务器时间取得当前体力包模板
    public static strengthResumeTemplateVO GetCurStrengthResumeTmpl(long time)
    {
        // Returns the first template whose inclusive start-to-end window contains the time, or
        // null between windows.
        foreach (strengthResumeTemplateVO tmpl in strengthResumeTemplateVODataCenter.instance.array)
        {
            if(tmpl.resumeStartTime <= time && tmpl.resumeEndTime >= time)
            {
                return tmpl;
            }
        }
        return null;
    }

    //服务器时间取得下一个体力包模板
    public static strengthResumeTemplateVO GetNextStrengthResumeTmpl(long time)
    {
        // Returns the first template in array order that starts later than the time. This is the
        // nearest upcoming window only if the array is ordered by start time.
        foreach (strengthResumeTemplateVO tmpl in strengthResumeTemplateVODataCenter.instance.array)
        {
            if (tmpl.resumeStartTime > time)
            {
                return tmpl;
            }
        }
        return null;
    }
}

public class SystemDataCenter
{

    //当前抢红包请求时间
    public static DateTime worldRedPacketRequestTime;
    /// <summary>
    /// Converts the millisecond timestamp to a DateTime and notifies listeners of this data type.
    /// </summary>
    public static void SetworldRedPacketRequestTime(long timestamp)
    {
        worldRedPacketRequestTime = MUtils.GetDateTimeByJAVALong(timestamp);
        DynamicDataCenter.ReceiveData(EmDataType.worldRedPacketRequestTime);
    }


    //当前查看的红包信息
    public static WorldOut curPickingRedInfo = null;

    /// <summary>
    /// Chat history lists filled by WorldOutContent and trimmed to the lengths set in the constant
    /// data.
    /// </summary>
    public static List<WorldOut> worldChatList = new List<WorldOut>();

    public static List<WorldOut> clubChatList = new List<WorldOut>();

    public static int freeChatTimes = 0;

    //是否需要更新聊天提示
    public static bool hasNewClubMsg = false;

    //与服务器端的时间差
    public static long serverTimeDelay = 0;
    //每次界面更新最短间隔
	public static long minProcessTime = 300;

    //是否合服的服务器 0 不是 1 是
    public static int isCombineServer = 0;

    /// <summary>
    /// 对服务器的消息，本地进行处理
    /// </summary>
    /// <param name="msg"></param>
    public static void ServerTime(GC_System_Time_Msg msg)
    {
        // The offset is the client's UTC milliseconds minus the server's: a client reading of
        // 1,000,500 against a server value of 1,000,000 stores 500. GetServerTime then subtracts
        // it again.
        SystemDataCenter.serverTimeDelay = MUtils.GetUtcDateTimeJAVALong() - msg.time;

        // When optional data is present, its first int is the combined-server flag; without it,
        // the flag falls back to 0.
        if (msg.optionalSize > 0)
        {
            SystemDataCenter.isCombineServer = new MsgReader(msg.optionalData).readInt();
        }
        else
        {
            SystemDataCenter.isCombineServer = 0;
        }
    }

    /// <summary>
    /// 获取服务器时间
    /// </summary>
    /// <returns></returns>
    public static long GetServerTime()
    {
        return MUtils.GetUtcDateTimeJAVALong() - SystemDataCenter.serverTimeDelay;
    }

    /// <summary>
    /// Applies the same UTC-based offset to the local-clock milliseconds.
    /// </summary>
    public static long GetServerLocalTime()
    {
        return MUtils.GetLocalDateTimeJAVALong() - SystemDataCenter.serverTimeDelay;
    }

    /// <summary>
    /// Gives the same result as GetServerTime.
    /// </summary>
    public static long Now()
    {
        return MUtils.GetUtcDateTimeJAVALong() - SystemDataCenter.serverTimeDelay;
    }

    public static DateTime GetServerDateTime()
    {
        DateTime dt = DateTime.UtcNow;
        // The millisecond offset becomes ticks at 10,000 per millisecond. The new DateTime has
        // unspecified kind, and ToLocalTime treats that as UTC.
        long ticks = dt.Ticks - SystemDataCenter.serverTimeDelay * TimeSpan.TicksPerMillisecond;
        return (new DateTime(ticks)).ToLocalTime();
    }

    /// <summary>
    /// 对服务器的消息，本地进行处理
    /// </summary>
    /// <param name="msg"></param>
    public static void WorldOutContent(GC_WorldOut_Content_Msg msg)
    {
        // Messages are appended by type: 0 goes to world chat, 1 to club chat, and any other type
        // is dropped.
        SystemDataCenter.freeChatTimes = msg.freeTime;
        //分类
        for (int i = 0; i < msg.worldOutList.Count; i++)
        {
            WorldOut item = msg.worldOutList[i];
            //发送广播
            if (item.msgtype == 0)
            {
                worldChatList.Add(item);
            }
            else if (item.msgtype == 1)
            {
                clubChatList.Add(item);
            }
        }

        //只保存固定数目的聊天记录
        int chatRecordNum = StaticDataCenter.GetConstVO().useHornCount;
		int clubChatRecordNum = StaticDataCenter.GetConstVO().clubHornCount;
        if (SystemDataCenter.worldChatList.Count > chatRecordNum)
        {
            // Keeps only the newest entries by removing from the front: 55 entries against a limit
            // of 50 removes the first 5.
            SystemDataCenter.worldChatList.RemoveRange(0, SystemDataCenter.worldChatList.Count - chatRecordNum);
        }
        if (SystemDataCenter.clubChatList.Count > clubChatRecordNum)
        {
            SystemDataCenter.clubChatList.RemoveRange(0, SystemDataCenter.clubChatList.Count - clubChatRecordNum);
        }

        // The club chat flag is not raised while loading right after login. Otherwise it is set
        // whenever the club list is non-empty, even if this message added no club entries.
        bool loginEventCome = (Main.prevState == GameState.GS_LOGIN && LoadingManager.IsLoading());
        if (SystemDataCenter.clubChatList.Count > 0 && !loginEventCome)
        {
            SystemDataCenter.hasNewClubMsg = true;
        }
    }

    /// <summary>
    /// Clears chat history and red packet state and drops that data type's callbacks; freeChatTimes
    /// and serverTimeDelay are left as they are.
    /// </summary>
    public static void RemoveAllDatas()
    {
        SystemDataCenter.worldChatList.Clear();
        SystemDataCenter.clubChatList.Clear();
        SystemDataCenter.hasNewClubMsg = false;
        curPickingRedInfo = null;
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.worldRedPacketRequestTime);
    }

    /// <summary>
    /// An empty club name returns the nickname unchanged. On a combined server the tag goes after
    /// the first '.', so "s1.abc" with club "X" becomes "s1.[X]abc". A nickname without a dot, or
    /// any name on a normal server, gets "[X]" as a prefix.
    /// </summary>
    public static string combineClubAndName(string nickname, string clubName)
    {
        if (string.IsNullOrEmpty(clubName)) { return nickname; }

        if (isCombineServer > 0)
        {
            string[] strs = nickname.Split(new char[] { '.' }, 2);
            if (strs.Length > 1)
            {
                return string.Format("{0}.[{1}]{2}", strs[0], clubName, strs[1]);
            }
            else
            {
                return string.Format("[{0}]{1}", clubName, nickname);
            }
        }
        else
        {
            return string.Format("[{0}]{1}", clubName, nickname);
        }
    }
}
