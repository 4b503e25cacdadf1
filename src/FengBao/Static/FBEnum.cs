/*
 * Enumerations for dialogue flow, server error and pay-order return codes, function identifiers,
 * path and polygon-area kinds, order arrival and pathfinding results. They carry no logic or
 * state; what matters is each member's underlying integer. A member without an explicit value
 * takes the previous member's value plus one, so inserting a line in the middle renumbers
 * everything after it. Several enums give two names to one value, and some have no member for 0
 * even though 0 is the default of any enum field.
 */
namespace FengBao.Static
{
    /// <summary>
    /// No member is 0, so an unassigned field or default(EmDialogueChoiceType) holds a value with
    /// no name here, and a switch over this enum reaches only its default branch for it.
    /// </summary>
    public enum EmDialogueChoiceType
    {
        otherDlg = 1,
        enterWave = 2,
        finishCurDlg = 3,
    }

    //语法上为了考虑一些未知的需要，需要赋值。
    public enum EmDialogueType
    {
        /// <summary>
        /// 通知开启军团战Boss的对话界面
        /// </summary>
        waveOpenDlg=1,
        /// <summary>
        /// 波次待战时的对话界面
        /// </summary>
        startBattleDlg = 2,
        /// <summary>
        /// 波次战斗中的对话界面
        /// </summary>
        battlingDlg = 3,
        /// <summary>
        /// 波次战斗胜利时的对话界面
        /// </summary>
        battleWinDlg = 4,
        /// <summary>
        /// 进入军团战界面的对话界面
        /// </summary>
        enterBattleDlg = 5,

    }

    /// <summary>
    /// left is 0, so an unset alignment reads as left; right gets 1 implicitly.
    /// </summary>
    public enum EmDialogueShowAlignment
    {
        left=0,
        right,
    }

    /// <summary>
    /// Every member has an explicit value, so declaration order does not affect the numbers. Most
    /// flows take a block of a hundred: REGISTERFETCHIDENTIFYCODE in the 2100s, PHONEREGISTERED in
    /// the 2200s, FINDPASSWORDFETCHIDENTIFYCODE in the 2300s and FINDPASSWORD in the 2400s, each
    /// with success at x00. SDK logins take 5000 to 5900 and 8700 to 9100.
    /// </summary>
    public enum EmErrorNotice : int
    {
        /// <summary>
        /// Plain login success is 0, while its password error is 11 and its null-field checks run
        /// 1203 to 1207, outside the x00-success block pattern.
        /// </summary>
        LOGIN_SUCC = 0,
        LOGIN_PASSWORD_ERROR = 11,
        LOGIN_USERNAME_CANNOT_NULL = 1203,
        LOGIN_PASSWORD_CANNOT_NULL = 1204,
        LOGIN_GAMECODE_CANNOT_NULL = 1205,
        LOGIN_SAFEMD5_CANNOT_NULL = 1206,
        LOGIN_SAFEMD5_ERROE = 1207,
        /// <summary>
        /// QUICKER codes use 1101 to 1104 and have no success member of their own.
        /// </summary>
        QUICKER_DEVICEUNIQUEID_CANNOT_NULL = 1101,
        QUICKER_GAMECODE_CANNOT_NULL = 1102,
        QUICKER_SAFEMD5_CANNOT_NULL = 1103,
        QUICKER_SAFEMD5_ERROE = 1104,
        /// <summary>
        /// REGISTER_USENAME_USED is 16, apart from the other register codes, which run 1002 to
        /// 1014.
        /// </summary>
        REGISTER_USENAME_USED = 16,
        REGISTER_FAILED = 1002,
        REGISTER_USERNAME_CANNOT_NULL = 1003,
        REGISTER_PASSWORD_CANNOT_NULL = 1004,
        REGISTER_CONFIRMPASSWORD_CANNOT_NULL = 1005,
        REGISTER_GAMECODE_CANNOT_NULL = 1006,
        REGISTER_SAFEMD5_CANNOT_NULL = 1007,
        REGISTER_USERNAME_TOO_SHORT = 1008,
        REGISTER_USERNAME_TOO_LONG = 1009,
        REGISTER_PASSWORD_TOO_SHORT = 1010,
        REGISTER_PASSWORD_TOO_LONG = 1011,
        REGISTER_CONFIRMPASSWORD_DIFFERENT = 1012,
        REGISTER_SAFEMD5_ERROE = 1013,
        REGISTER_BINDPHONE_NONUMBER = 1014,
        FINDPASSWORD_SUCC = 2400,
        FINDPASSWORD_USERNAME_CANNOT_NULL = 2401,
        FINDPASSWORD_BINDPHONE_CANNOT_NULL = 2402,
        FINDPASSWORD_BINDPHONE_NONUMBER = 2403,
        FINDPASSWORD_IDENTIFYCODE_CANNOT_NULL = 2404,
        FINDPASSWORD_GAMECODE_CANNOT_NULL = 2405,
        FINDPASSWORD_SAFEMD5_CANNOT_NULL = 2406,
        FINDPASSWORD_SAFEMD5_ERROE = 2407,
        FINDPASSWORD_USER_ISNULL = 2408,
        FINDPASSWORD_IDENTIFYCODE_ERROR = 2409,
        FINDPASSWORD_FAILED = 2410,
        FINDPASSWORD_HASBIND_OTHERPHONE = 2411,
        FINDPASSWORDFETCHIDENTIFYCODE_SUCC = 2300,
        FINDPASSWORDFETCHIDENTIFYCODE_USERNAME_CANNOT_NULL = 2301,
        FINDPASSWORDFETCHIDENTIFYCODE_BINDPHONE_CANNOT_NULL = 2302,
        FINDPASSWORDFETCHIDENTIFYCODE_BINDPHONE_NONUMBER = 2303,
        FINDPASSWORDFETCHIDENTIFYCODE_GAMECODE_CANNOT_NULL = 2304,
        FINDPASSWORDFETCHIDENTIFYCODE_SAFEMD5_CANNOT_NULL = 2305,
        FINDPASSWORDFETCHIDENTIFYCODE_SAFEMD5_ERROE = 2306,
        FINDPASSWORDFETCHIDENTIFYCODE_USER_ISNULL = 2307,
        FINDPASSWORDFETCHIDENTIFYCODE_HASBIND_OTHERPHONE = 2308,
        PHONEREGISTERED_SUCC = 2200,
        PHONEREGISTERED_BINDPHONE_CANNOT_NULL = 2201,
        PHONEREGISTERED_BINDPHONE_NONUMBER = 2202,
        PHONEREGISTERED_IDENTIFYCODE_CANNOT_NULL = 2203,
        PHONEREGISTERED_GAMECODE_CANNOT_NULL = 2204,
        PHONEREGISTERED_SAFEMD5_CANNOT_NULL = 2205,
        PHONEREGISTERED_SAFEMD5_ERROE = 2206,
        PHONEREGISTERED_BINDPHONE_USE = 2207,
        PHONEREGISTERED_IDENTIFYCODE_ERROR = 2208,
        PHONEREGISTERED_FAILED = 2209,
        REGISTERFETCHIDENTIFYCODE_SUCC = 2100,
        REGISTERFETCHIDENTIFYCODE_BINDPHONE_CANNOT_NULL = 2101,
        REGISTERFETCHIDENTIFYCODE_BINDPHONE_NONUMBER = 2102,
        REGISTERFETCHIDENTIFYCODE_GAMECODE_CANNOT_NULL = 2103,
        REGISTERFETCHIDENTIFYCODE_SAFEMD5_CANNOT_NULL = 2104,
        REGISTERFETCHIDENTIFYCODE_SAFEMD5_ERROE = 2105,
        REGISTERFETCHIDENTIFYCODE_BINDPHONE_USE = 2106,
        NEWPHONEREGISTERED_SUCC = 2600,
        NEWPHONEREGISTERED_BINDPHONE_CANNOT_NULL = 2601,
        NEWPHONEREGISTERED_BINDPHONE_NONUMBER = 2602,
        NEWPHONEREGISTERED_PASSWORD_CANNOT_NULL = 2603,
        NEWPHONEREGISTERED_IDENTIFYCODE_CANNOT_NULL = 2604,
        NEWPHONEREGISTERED_GAMECODE_CANNOT_NULL = 2605,
        NEWPHONEREGISTERED_SAFEMD5_CANNOT_NULL = 2606,
        NEWPHONEREGISTERED_SAFEMD5_ERROE = 2607,
        NEWPHONEREGISTERED_BINDPHONE_USE = 2608,
        NEWPHONEREGISTERED_IDENTIFYCODE_ERROR = 2609,
        NEWPHONEREGISTERED_FAILED = 2610,
        /// <summary>
        /// The YTX block runs 2000 to 2012: 2000 is the unknown error, then each statusCode member
        /// is one above the previous, so the suffix in a name and its value are paired only by this
        /// table.
        /// </summary>
        YTX_UNKOWN_ERROR = 2000,
        YTX_statusCode_112300 = 2001,
        YTX_statusCode_112301 = 2002,
        YTX_statusCode_112302 = 2003,
        YTX_statusCode_112303 = 2004,
        YTX_statusCode_112304 = 2005,
        YTX_statusCode_112305 = 2006,
        YTX_statusCode_112306 = 2007,
        YTX_statusCode_112307 = 2008,
        YTX_statusCode_112308 = 2009,
        YTX_statusCode_112309 = 2010,
        YTX_statusCode_112310 = 2011,
        YTX_statusCode_112311 = 2012,
        /// <summary>
        /// Each SDK login block below has one shape: x00 success, x01 fail, null-field checks, then
        /// the SAFEMD5 mismatch last. Channels that also check SDKUIN get one extra code, so their
        /// SAFEMD5_ERROE lands on x06 (LOGINMI 5106) instead of x05 (LOGINUC 5005).
        /// </summary>
        LOGINUC_SUCC = 5000,
        LOGINUC_FAIL = 5001,
        LOGINUC_SDKTOKEN_CANNOT_NULL = 5002,
        LOGINUC_GAMECODE_CANNOT_NULL = 5003,
        LOGINUC_SAFEMD5_CANNOT_NULL = 5004,
        LOGINUC_SAFEMD5_ERROE = 5005,
        LOGINMI_SUCC = 5100,
        LOGINMI_FAIL = 5101,
        LOGINMI_SDKUIN_CANNOT_NULL = 5102,
        LOGINMI_SDKTOKEN_CANNOT_NULL = 5103,
        LOGINMI_GAMECODE_CANNOT_NULL = 5104,
        LOGINMI_SAFEMD5_CANNOT_NULL = 5105,
        LOGINMI_SAFEMD5_ERROE = 5106,
        LOGINHUAWEI_SUCC = 5200,
        LOGINHUAWEI_FAIL = 5201,
        LOGINHUAWEI_SDKTOKEN_CANNOT_NULL = 5202,
        LOGINHUAWEI_GAMECODE_CANNOT_NULL = 5203,
        LOGINHUAWEI_SAFEMD5_CANNOT_NULL = 5204,
        LOGINHUAWEI_SAFEMD5_ERROE = 5205,
        LOGIN360_SUCC = 5300,
        LOGIN360_FAIL = 5301,
        LOGIN360_SDKTOKEN_CANNOT_NULL = 5302,
        LOGIN360_GAMECODE_CANNOT_NULL = 5303,
        LOGIN360_SAFEMD5_CANNOT_NULL = 5304,
        LOGIN360_SAFEMD5_ERROE = 5305,
        LOGINWDJ_SUCC = 5400,
        LOGINWDJ_FAIL = 5401,
        LOGINWDJ_SDKUIN_CANNOT_NULL = 5402,
        LOGINWDJ_SDKTOKEN_CANNOT_NULL = 5403,
        LOGINWDJ_GAMECODE_CANNOT_NULL = 5404,
        LOGINWDJ_SAFEMD5_CANNOT_NULL = 5405,
        LOGINWDJ_SAFEMD5_ERROE = 5406,
        LOGINLENOVO_SUCC = 5500,
        LOGINLENOVO_FAIL = 5501,
        LOGINLENOVO_SDKTOKEN_CANNOT_NULL = 5502,
        LOGINLENOVO_GAMECODE_CANNOT_NULL = 5503,
        LOGINLENOVO_SAFEMD5_CANNOT_NULL = 5504,
        LOGINLENOVO_SAFEMD5_ERROE = 5505,
        LOGINBAIDU_SUCC = 5600,
        LOGINBAIDU_FAIL = 5601,
        LOGINBAIDU_SDKUIN_CANNOT_NULL = 5602,
        LOGINBAIDU_SDKTOKEN_CANNOT_NULL = 5603,
        LOGINBAIDU_GAMECODE_CANNOT_NULL = 5604,
        LOGINBAIDU_SAFEMD5_CANNOT_NULL = 5605,
        LOGINBAIDU_SAFEMD5_ERROE = 5606,
        LOGINTENCENT_SUCC = 5700,
        LOGINTENCENT_FAIL = 5701,
        LOGINTENCENT_SDKUIN_CANNOT_NULL = 5702,
        LOGINTENCENT_SDKTOKEN_CANNOT_NULL = 5703,
        LOGINTENCENT_GAMECODE_CANNOT_NULL = 5704,
        LOGINTENCENT_SAFEMD5_CANNOT_NULL = 5705,
        LOGINTENCENT_SAFEMD5_ERROE = 5706,
        LOGINWECHAT_SUCC = 5800,
        LOGINWECHAT_FAIL = 5801,
        LOGINWECHAT_SDKUIN_CANNOT_NULL = 5802,
        LOGINWECHAT_SDKTOKEN_CANNOT_NULL = 5803,
        LOGINWECHAT_GAMECODE_CANNOT_NULL = 5804,
        LOGINWECHAT_SAFEMD5_CANNOT_NULL = 5805,
        LOGINWECHAT_SAFEMD5_ERROE = 5806,
        /// <summary>
        /// CHARGEQQ breaks the shape: 6101 is a previous-success code, so failure moves to 6102 and
        /// every later check sits one higher, ending at 6116.
        /// </summary>
        CHARGEQQ_SUCC = 6100,
        CHARGEQQ_PREV_SUCC = 6101,
        CHARGEQQ_FAIL = 6102,
        CHARGEQQ_SDKUIN_CANNOT_NULL = 6103,
        CHARGEQQ_SDKTOKEN_CANNOT_NULL = 6104,
        CHARGEQQ_PAYTOKEN_CANNOT_NULL = 6105,
        CHARGEQQ_PAYPF_CANNOT_NULL = 6106,
        CHARGEQQ_PF_CANNOT_NULL = 6107,
        CHARGEQQ_PFKEY_CANNOT_NULL = 6108,
        CHARGEQQ_ORDERID_CANNOT_NULL = 6109,
        CHARGEQQ_AMOUNT_CANNOT_NULL = 6110,
        CHARGEQQ_SEQUENCE_CANNOT_NULL = 6111,
        CHARGEQQ_GAMECODE_CANNOT_NULL = 6112,
        CHARGEQQ_SAFEMD5_CANNOT_NULL = 6113,
        CHARGEQQ_SAFEMD5_ERROE = 6114,
        CHARGEQQ_CHARGEORDERBEAN_ISNULL = 6115,
        CHARGEQQ_QUERYBALANCE_FAIL = 6116,
        APPSTORECHARGE_SUCC = 6200,
        APPSTORECHARGE_FAIL = 6201,
        APPSTORECHARGE_ORDERID_CANNOT_NULL = 6202,
        APPSTORECHARGE_CHARGEDATA_CANNOT_NULL = 6203,
        APPSTORECHARGE_AMOUNT_CANNOT_NULL = 6204,
        APPSTORECHARGE_CHARGEORDERBEAN_ISNULL = 6205,
        APPSTORECHARGE_CHARGEDATA_USED = 6206,
        /// <summary>
        /// VIVO codes start at 5810, inside the hundred that LOGINWECHAT uses for 5800 to 5806, and
        /// 5816 and 5817 are push results rather than login results, so the hundreds digit alone
        /// does not identify the flow.
        /// </summary>
        LOGINVIVO_SUCC = 5810,
        LOGINVIVO_FAIL = 5811,
        LOGINVIVO_SDKTOKEN_CANNOT_NULL = 5812,
        LOGINVIVO_GAMECODE_CANNOT_NULL = 5813,
        LOGINVIVO_SAFEMD5_CANNOT_NULL = 5814,
        LOGINVIVO_SAFEMD5_ERROE = 5815,
        PUSHVIVO_SUCC = 5816,
        PUSHVIVO_FAIL = 5817,
        /// <summary>
        /// The Android signature codes use the 6500s and the iOS ones the 7400s; both end with
        /// SAFEMD5_ERROE at x05.
        /// </summary>
        JUHEANDROIDSIGNATURE_SUCC = 6500,
        JUHEANDROIDSIGNATURE_FAIL = 6501,
        JUHEANDROIDSIGNATURE_SIGNATURECONTEXT_CANNOT_NULL = 6502,
        JUHEANDROIDSIGNATURE_GAMECODE_CANNOT_NULL = 6503,
        JUHEANDROIDSIGNATURE_SAFEMD5_CANNOT_NULL = 6504,
        JUHEANDROIDSIGNATURE_SAFEMD5_ERROE = 6505,
        JUHEIOSSIGNATURE_SUCC = 7400,
        JUHEIOSSIGNATURE_FAIL = 7401,
        JUHEIOSSIGNATURE_APPID_CANNOT_NULL = 7402,
        JUHEIOSSIGNATURE_GAMECODE_CANNOT_NULL = 7403,
        JUHEIOSSIGNATURE_SAFEMD5_CANNOT_NULL = 7404,
        JUHEIOSSIGNATURE_SAFEMD5_ERROE = 7405,
        LOGINZQ_SUCC = 5900,
        LOGINZQ_FAIL = 5901,
        LOGINZQ_SDKTOKEN_CANNOT_NULL = 5902,
        LOGINZQ_GAMECODE_CANNOT_NULL = 5903,
        LOGINZQ_SAFEMD5_CANNOT_NULL = 5904,
        LOGINZQ_SAFEMD5_ERROE = 5905,
        LOGINJQ_SUCC = 8700,
        LOGINJQ_FAIL = 8701,
        LOGINJQ_SDKUIN_CANNOT_NULL = 8702,
        LOGINJQ_SDKTOKEN_CANNOT_NULL = 8703,
        LOGINJQ_GAMECODE_CANNOT_NULL = 8704,
        LOGINJQ_SAFEMD5_CANNOT_NULL = 8705,
        LOGINJQ_SAFEMD5_ERROE = 8706,
        LOGINEFUN_SUCC = 9000,
        LOGINEFUN_FAIL = 9001,
        LOGINEFUN_SDKUIN_CANNOT_NULL = 9002,
        LOGINEFUN_SDKTOKEN_CANNOT_NULL = 9003,
        LOGINEFUN_GAMECODE_CANNOT_NULL = 9004,
        LOGINEFUN_SAFEMD5_CANNOT_NULL = 9005,
        LOGINEFUN_SAFEMD5_ERROE = 9006,
        LOGINQUICK_SUCC = 9100,
        LOGINQUICK_FAIL = 9101,
        LOGINQUICK_SDKTOKEN_CANNOT_NULL = 9102,
        LOGINQUICK_GAMECODE_CANNOT_NULL = 9103,
        LOGINQUICK_SAFEMD5_CANNOT_NULL = 9104,
        LOGINQUICK_SAFEMD5_ERROE = 9105,
        /// <summary>
        /// PLATFORM codes sit at 20001 to 20003, above every other member, with no member at 20000.
        /// </summary>
        PLATFORM_FAIL = 20001,
        PLATFORM_BLACK = 20002,
        PLATFORM_WHITE = 20003,
    }

    /// <summary>
    /// Values up to PvpInPve are implicit: Hero is 1 and each following member adds one, giving
    /// Task 4, VIP 9, EquipmentStrengthen 11 and PvpInPve 39; 40 and 43 have no member. ClubFuBen
    /// is set to 4 and ClubBoss to 11, the same numbers as Task and EquipmentStrengthen, so an int
    /// 4 cast to this enum compares equal to both Task and ClubFuBen.
    /// </summary>
    public enum EmFunctionID : int
    {
        /// <summary>
        /// None is 0, the value an unset function field holds.
        /// </summary>
        None = 0,
        //英雄
        Hero = 1,
        //背包
        Bag,
        //爬塔
        GodClub,
        //任务
        Task,
        //签到
        SignIn,
        //首充
        FisrtRecharge,
        //充值
        Recharge,
        //月卡
        MonthCard,
        // vip
        VIP,
        // 装备背包
        EquipmentBag,
        //装备强化
        EquipmentStrengthen,
        // 竞技场
        Arena,
        // 夺宝
        OrnamentGrab,
        // 饰品背包
        OrnamentBag,
        //饰品五抽
        OrnamentPentaGrab,
        //扫荡副本
        SweepInstance,
        //设置
        Settings,
        // 排行榜
        Ranking,
        // 邮箱
        Email,
        // 传承
        Impress,
        // 众神之王命格
        GodLikeBeast,
        // 战神副本
        DailyInstance,
        // 寻神
        LookForGod,
        //竞猜
        Betting,
        // 成长基金
        GrowthFund,
        // 精彩活动
        Activity,
        // 神秘商店
        MysteriousShop,
        // 商城
        Store,
        // 无尽爬塔
        InfiniteTower,
        // 世界BOSS
        WorldBoss,
        // 装备分解
        EquipmentBreakingUp,
        // 战斗暂停
        BattlingPause,
        // 倍速游戏
        SpeedDouble,
        // 三倍速游戏
        SpeedThree,
        // 装备精炼
        EquipmentRefine,
        // cdk领取
        CDK,
        // 一键强化
        EquipAutoStrength,
        //每日任务
        DAILY_TASK,
        //pvp至少胜利一次 - 插入副本关卡
        PvpInPve,

        //英雄碎片引导
        HeroFragmentGuide = 41,
        //精英副本
        JingYingFuBen,

        // 世界战力提升功能开启
        FirstPurpleHero1 = 44,
        /// <summary>
        /// OperationActivity has no value of its own and takes 46 from this line, so changing 45
        /// also moves it; Club is fixed at 47 right after.
        /// </summary>
        FirstPurpleHero2 = 45,
        //精彩活动插入Id（暂时）
        OperationActivity,

        /// <summary>
        /// From here the explicit values are scattered rather than sequential; a member added after
        /// one of them without a value would take that value plus one, for example 48 after Club,
        /// which UseHorn already holds.
        /// </summary>
        Club = 47,//接收服务器发的军团开启id

        UseHorn = 48, //接收使用喇叭的id

        EMengFuBen = 71,//噩梦副本插入Id

        LimitRecuritHero = 72, //限时神将开启

        Share = 90,//开启分享

        /// <summary>
        /// 军团副本 因为这是个特殊的案例，它使用的是功能开启表中的数据“军团”，但通常军团入口开启时并不意味着军团副本开启
        /// 所以将其单独列出
        /// </summary>
        ClubFuBen = 4,//军团副本的ID为4

        /// <summary>
        /// 军团BOSS 因为这是个特殊的案例，它使用的是功能开启表中的数据“军团”，但通常军团入口开启时并不意味着军团副本开启
        /// 所以将其单独列出
        /// </summary>
        ClubBoss = 11,//军团BOSS的ID为11

        /// <summary>
        /// Warhighest through Exchange take 92 to 97; GetCopperjar 98 and ShengCaiStore 99 are
        /// declared further down but continue this run.
        /// </summary>
        Warhighest = 92 ,//战火涅槃开启

        LeiTaiSai = 93,//沙场开启
        artifact = 94, //神兵开启
        Roulette = 95, //转盘开启

        GrabMine = 96,//抢矿

        Exchange = 97,//兑换

        //在Json表中没数据，但要做运行时检测需要一个key，给他个枚举值
        /// <summary>
        /// 首次进入军团
        /// </summary>
        FirstTimeEnterClub = 501,
        /// <summary>
        /// 首次被击败
        /// </summary>
        FirstTimeBeLoser = 502,
        /// <summary>
        /// 首次被严重击败
        /// </summary>
        FirstFoolMelee = 503,
        /// <summary>
        /// 首次购买神兵
        /// </summary>
        FirstBuyArtifact = 504,

        /// <summary>
        /// 601 stands alone in the 600s, above the 501 to 504 first-time keys.
        /// </summary>
        CompetiveEntrance = 601, // 竞技活动入口的id

        /// <summary>
        /// The 10001 to 10005 and 20000 members are kept far above the gameplay IDs, which stay
        /// below 1000.
        /// </summary>
        JUHE_IOS_CHARGE = 10001,//接入苹果充值
        JUHE_PANEL_OPEN = 10002,//在引导期不显示聚合面板的按钮
        JUHE_IOS_TEMPCHARGE = 20000,
        /// <summary>
        /// Vip is a second name for VIP and equals 9; comparing against either matches, and turning
        /// 9 into text may yield either name.
        /// </summary>
        Vip = VIP,
        GetCopperjar = 98,
        ShengCaiStore = 99,
        GM_2NDPARTYCHECKOUT = 10003,
        GM_DEVELOPER_2NDPARTYCHECKOUT = 10004,
        GM_RECHARGERECOMEND = 10005,
    }
    /// <summary>
    /// 复制的Enum类，请大家严格遵守开闭原则，在
    /// 该文件中添加自己编写的Enum，Json表中接受EnumId的位置需要加转换方法将int=》enum
    /// </summary>
    public enum EmPayOrderReturnCode:int
    {
        /// <summary>
        /// CHARGEORDER codes use the 6000 to 6009 block, which no EmErrorNotice member uses, so a
        /// 60xx code is distinct from the 61xx and 62xx charge results. The block follows x00
        /// success, x01 fail, with SAFEMD5_ERROE last.
        /// </summary>
        CHARGEORDER_SUCC = 6000,
        CHARGEORDER_FAIL = 6001,
        CHARGEORDER_PASSPORTID_CANNOT_NULL = 6002,
        CHARGEORDER_HUMANID_CANNOT_NULL = 6003,
        CHARGEORDER_SDKUIN_CANNOT_NULL = 6004,
        CHARGEORDER_PRODUCTID_CANNOT_NULL = 6005,
        CHARGEORDER_SERVERID_CANNOT_NULL = 6006,
        CHARGEORDER_GAMECODE_CANNOT_NULL = 6007,
        CHARGEORDER_SAFEMD5_CANNOT_NULL = 6008,
        CHARGEORDER_SAFEMD5_ERROE = 6009,
    }

    /// <summary>
    /// oneway is 0, so an unset path type reads as oneway rather than none, which is 2.
    /// </summary>
    public enum EmPathType
    {
        oneway=0,//单程
        loop,//循环
        none,//不确定
    }

    /// <summary>
    /// 阵型线段类型，（空，不可达，移动，墙）
    /// </summary>
    public enum EmPolygonAreaType
    {
        /// <summary>
        /// enemyPath is 0 and the default; road 1, moveable 2 and inaccessible 3 follow implicitly.
        /// </summary>
        enemyPath = 0,
        road,
        moveable,
        inaccessible
    }

    /// <summary>
    /// ACCOUNT_NOT_ARRIVE is 0, so a newly created status reads as not arrived until it is set to
    /// 1.
    /// </summary>
    public enum EmOrderStatus
    {
        ACCOUNT_NOT_ARRIVE = 0,
        ACCOUNT_ARRIVE,
    }
    /// <summary>
    /// success, Successful and emPathfindingError_OK all equal 0, so a check against any one of
    /// them accepts the other two; the failures run 1 to 4 in declaration order, and formatting 0
    /// as text may give any of the three names.
    /// </summary>
    public enum EmPathfindingError
    {
        success=0,
        failed_inaccessible,
        failed_justwalkable,
        failed_unsupported,
        failed_outOfRoad,
        /// <summary>
        /// These aliases come after the failures but do not continue their count, because each is
        /// assigned success explicitly.
        /// </summary>
        Successful = success,
        emPathfindingError_OK = success,
    }
}
